/*
 * Defines the managed contract for session control as three interfaces, each extending the
 * previous one. IStackControl covers session enumeration, disconnect, logoff, messaging,
 * connection preparation, user info and stack settings, using Guid session keys and out
 * parameters. IStackControl2 and IStackControl3 add the later PrepareForConnection variants and
 * rendezvous setup. An implementer of IStackControl3 must therefore supply every method of all
 * three.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Obrotro.StackControlCallback;
using Obrotro.Cds.BrokerAgent;

namespace Obrotro.Cds.Isac
{
    public interface IStackControl
    {
        /// <summary>
        /// Returns session keys as strings, while the other members take a Guid, so callers convert
        /// between the two forms.
        /// </summary>
        string[] EnumerateSessionKeys();
        void Disconnect(Guid SessionKey);
        void SendMessageToSession(Guid SessionKey, string MessageTitle, string MessageText, uint Style, uint Timeout);
        ProtocolIPPortDetails PrepareForConnection(PROTOCOL_TYPE Protocol, Guid SessionKey, bool IsReconnect, uint Timeout, string ClientIpAddress, IP_ADDRESS_TYPE ClientIpAddressType);
        void QueryStackCapabilities(out UInt32 SupportedProtocols, out String StackVersion, out UInt32 StackCapabilities, out UInt32 StackMaxCredSecAlg);
        void LogoffUser(Guid SessionKey);
        void CancelPrepareForConnection(Guid SessionKey);
        UserInfo GetUserInfo(Guid SessionKey);
        void SetStackFeatures(uint StackFeatures, uint HashCrypMethod);
        void RestartVda();
        void ResetThreadNetworkResolverConf();
    }

    public interface IStackControl2 : IStackControl
    {
        /// <summary>
        /// Takes the same inputs as PrepareForConnection and also returns UDP endpoint details as
        /// an out value, matching the extra argument of IsacPrepareForConnection2.
        /// </summary>
        ProtocolIPPortDetails PrepareForConnection2(
            PROTOCOL_TYPE Protocol,
            System.Guid SessionKey,
            bool IsReconnect,
            uint Timeout,
            string ClientIpAddress,
            IP_ADDRESS_TYPE ClientIpAddressType,
            out ProtocolUdpPortDetails udpPortDetails);
    }

    public interface IStackControl3 : IStackControl2
    {
        /// <summary>
        /// Extends PrepareForConnection2 with a RendezvousEnabled out value, in the same shape as
        /// IsacPrepareForConnection3.
        /// </summary>
        ProtocolIPPortDetails PrepareForConnection3(
            PROTOCOL_TYPE Protocol,
            Guid SessionKey,
            bool IsReconnect,
            uint Timeout,
            string ClientIpAddress,
            IP_ADDRESS_TYPE ClientIpAddressType,
            out uint RendezvousEnabled,
            out ProtocolUdpPortDetails udpPortDetails);

        /// <summary>
        /// Takes protocol as an int rather than PROTOCOL_TYPE, matching
        /// IsacPrepareRendezvousConnection, and returns a uint alongside the out details.
        /// </summary>
        uint PrepareRendezvousConnection(
            int protocol,
            string token,
            string fqdn,
            ushort port,
            out RendezvousDetails rendezvousDetails);
    }
}
