/*
 * Wraps the stack control's operations as calls into the native stack library, always passing the
 * local-server handle. Most methods send their call through Check, which turns a non-success
 * CTX_STATUS into an ExternalException. The native side fills structs that the wrapper allocates
 * and passes by ref, and the wrapper then returns them or copies their fields out. Session keys
 * cross the boundary as Guid strings. ResetThreadNetworkResolverConf and
 * PrepareRendezvousConnection do not use Check: the first throws on any nonzero result without a
 * status code, and the second hands the raw status back to its caller.
 */
using System;
using System.Runtime.InteropServices;
using Obrotro.StackControlCallback;

namespace Obrotro.Cds.Isac
{
    /// <summary>
    /// The agent's calls into the ICA stack, through the stack library the stack control loaded. A call the
    /// stack refuses throws an ExternalException whose ErrorCode is the stack's CTX_STATUS.
    /// </summary>
    public class IsacStackControl : IStackControl3
    {
        /// <summary>The stack of this machine; the library is given no other server handle.</summary>
        private static readonly IntPtr LocalServer = IntPtr.Zero;

        /// <summary>
        /// On failure the message reads "call: status" and ErrorCode carries the status as an int,
        /// so callers can catch the exception and branch on the numeric CTX_STATUS. On success this
        /// returns silently.
        /// </summary>
        private static void Check(CTX_STATUS status, string call)
        {
            if (status != CTX_STATUS.CTXSTATUS_SUCCESS)
            {
                throw new ExternalException(call + ": " + status, (int)status);
            }
        }

        /// <summary>
        /// The native call returns a count and one block of fixed-width ANSI entries. With width w
        /// = GUID_LENGTH + 1 (one byte for the terminator), entry i starts i*w bytes in, so entry 2
        /// starts at 2*w. A count of 0 gives an empty array.
        /// </summary>
        public string[] EnumerateSessionKeys()
        {
            uint count = 0;
            // Both values start empty, and the native call writes them through ref before either
            // is read.
            IntPtr keys = IntPtr.Zero;
            Check(NativeMethods.IsacEnumerateSessions(LocalServer, ref count, ref keys), "IsacEnumerateSessions");
            try
            {
                var result = new string[count];
                for (int i = 0; i < count; i++)
                {
                    result[i] = Marshal.PtrToStringAnsi(keys + i * (Consts.GUID_LENGTH + 1));
                }
                return result;
            }
            finally
            {
                // The block is released in finally, so it is freed even when reading an entry
                // throws.
                Marshal.FreeHGlobal(keys);
            }
        }

        public void Disconnect(Guid SessionKey)
        {
            // Guid.ToString() gives the hyphenated lowercase form without braces, and that form is
            // the key the stack receives.
            Check(NativeMethods.IsacDisconnectSessionKey(LocalServer, SessionKey.ToString()), "IsacDisconnectSessionKey");
        }

        public void SendMessageToSession(Guid SessionKey, string MessageTitle, string MessageText, uint Style, uint Timeout)
        {
            POPUP_RESULT result = POPUP_RESULT.POPUP_RESULT_NONE;
            // The stack writes a popup result into the ref argument, but the result is discarded
            // and the method returns nothing to its caller.
            Check(NativeMethods.IsacMsgToSession(LocalServer, SessionKey.ToString(), MessageTitle, MessageText, Style, Timeout, false, ref result), "IsacMsgToSession");
        }

        public ProtocolIPPortDetails PrepareForConnection(PROTOCOL_TYPE Protocol, Guid SessionKey, bool IsReconnect, uint Timeout, string ClientIpAddress, IP_ADDRESS_TYPE ClientIpAddressType)
        {
            // error is written by the stack but never surfaced; only the returned CTX_STATUS
            // decides success.
            int error = 0;
            var endpoint = new ProtocolIPPortDetails();
            Check(NativeMethods.IsacPrepareForConnection(LocalServer, Protocol, SessionKey.ToString(), IsReconnect, Timeout, ClientIpAddress, ClientIpAddressType, ref error, ref endpoint), "IsacPrepareForConnection");
            return endpoint;
        }

        public ProtocolIPPortDetails PrepareForConnection2(PROTOCOL_TYPE Protocol, Guid SessionKey, bool IsReconnect, uint Timeout, string ClientIpAddress, IP_ADDRESS_TYPE ClientIpAddressType, out ProtocolUdpPortDetails udpPortDetails)
        {
            int error = 0;
            var endpoint = new ProtocolIPPortDetails();
            // The out parameter has to be definitely assigned before C# allows it to be passed by
            // ref to the native call.
            udpPortDetails = new ProtocolUdpPortDetails();
            Check(NativeMethods.IsacPrepareForConnection2(LocalServer, Protocol, SessionKey.ToString(), IsReconnect, Timeout, ClientIpAddress, ClientIpAddressType, ref error, ref endpoint, ref udpPortDetails), "IsacPrepareForConnection2");
            return endpoint;
        }

        public ProtocolIPPortDetails PrepareForConnection3(PROTOCOL_TYPE Protocol, Guid SessionKey, bool IsReconnect, uint Timeout, string ClientIpAddress, IP_ADDRESS_TYPE ClientIpAddressType, out uint RendezvousEnabled, out ProtocolUdpPortDetails udpPortDetails)
        {
            int error = 0;
            var endpoint = new ProtocolIPPortDetails();
            udpPortDetails = new ProtocolUdpPortDetails();
            // This assignment is needed for the same reason as udpPortDetails: an out parameter
            // cannot be passed by ref until it is assigned.
            RendezvousEnabled = 0;
            Check(NativeMethods.IsacPrepareForConnection3(LocalServer, Protocol, SessionKey.ToString(), IsReconnect, Timeout, ClientIpAddress, ClientIpAddressType, ref error, ref endpoint, ref udpPortDetails, ref RendezvousEnabled), "IsacPrepareForConnection3");
            return endpoint;
        }

        public void QueryStackCapabilities(out UInt32 SupportedProtocols, out String StackVersion, out UInt32 StackCapabilities, out UInt32 StackMaxCredSecAlg)
        {
            var caps = new ISAC_STACK_CAPS();
            // If Check throws here, none of the out parameters are meaningful to the caller.
            Check(NativeMethods.IsacQueryStackCapabilities(LocalServer, ref caps), "IsacQueryStackCapabilities");
            SupportedProtocols = caps.supported_protocols;
            StackVersion = caps.stack_version;
            StackCapabilities = caps.stack_capabilities;
            StackMaxCredSecAlg = caps.stack_max_cred_sec_alg;
        }

        public void LogoffUser(Guid SessionKey)
        {
            Check(NativeMethods.IsacLogoffSessionKey(LocalServer, SessionKey.ToString()), "IsacLogoffSessionKey");
        }

        public void CancelPrepareForConnection(Guid SessionKey)
        {
            Check(NativeMethods.IsacCancelPrepareForConnection(LocalServer, SessionKey.ToString()), "IsacCancelPrepareForConnection");
        }

        public UserInfo GetUserInfo(Guid SessionKey)
        {
            var info = new ISAC_USER_INFO();
            Check(NativeMethods.IsacGetUserInfo(LocalServer, SessionKey.ToString(), ref info), "IsacGetUserInfo");
            // Only UID and SID are copied from the native struct into the returned UserInfo.
            return new UserInfo { UID = info.UID, SID = info.SID };
        }

        public void SetStackFeatures(uint StackFeatures, uint HashCrypMethod)
        {
            Check(NativeMethods.IsacSetStackFeatures(LocalServer, StackFeatures, HashCrypMethod), "IsacSetStackFeatures");
        }

        public void RestartVda()
        {
            Check(NativeMethods.IsacRestartVda(LocalServer), "IsacRestartVda");
        }

        public void ResetThreadNetworkResolverConf()
        {
            // This call returns a plain integer rather than a CTX_STATUS, so the exception carries
            // no stack status.
            if (NativeMethods.IsacResetThreadNetworkResolverConf() != 0)
            {
                throw new ExternalException("IsacResetThreadNetworkResolverConf failed");
            }
        }

        /// <summary>Has the stack reach the client through a rendezvous gateway; gives the stack's status, 0 when it is ready.</summary>
        public uint PrepareRendezvousConnection(int protocol, string token, string fqdn, ushort port, out RendezvousDetails rendezvousDetails)
        {
            // The struct is assigned before it is passed by ref, and the status is returned
            // unchecked, so the caller must test it.
            rendezvousDetails = new RendezvousDetails();
            return (uint)NativeMethods.IsacPrepareRendezvousConnection(LocalServer, protocol, token, fqdn, port, ref rendezvousDetails);
        }
    }
}
