/*
 * Converts values between .NET types and the generated CBPTypes protobuf messages in both
 * directions, and holds shared constants for the broker sockets and message size, where MSG_LEN is
 * 1024 * 1024 * 5 = 5,242,880 bytes. Convert2Protobuf methods go outward and Convert2CBP methods
 * come back. Most of them turn a null collection into an empty one, and a null string travels as
 * the STRING_NULL marker that Convert2CBPString turns back into null. GUIDs, IP addresses and GUID
 * map keys travel as strings, DateTime as ticks plus kind, and TimeSpan as whole milliseconds.
 * ProtobufMessage is a plain holder for a length and a byte array.
 */
using Google.Protobuf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.BrokerAgent.Log;
using CBPTypes = Obrotro.Cds.LegacyCbp.CBPTypes;
using Obrotro.Cds.Protocol.Cbp;

namespace Obrotro.Cds.LegacyCbp
{
    public class ProtobufCommon
    {

        /// <summary>
        /// MsgLen and Data are set independently; nothing here ties the length to the array's size.
        /// </summary>
        public class ProtobufMessage
        {
            private int msgLen;
            private byte[] data;

            public ProtobufMessage()
            {
            }

            public ProtobufMessage(int msgLen, byte[] data)
            {
                this.msgLen = msgLen;
                this.data = data;
            }

            public int MsgLen
            {
                get { return msgLen; }
                set { msgLen = value; }
            }

            public byte[] Data
            {
                get { return data; }
                set { data = value; }
            }
        }

        public static int INT_NULL = -12345;
        /// <summary>
        /// Marker sent in place of a null string, since a protobuf string field cannot hold null. A
        /// real string equal to this marker also comes back as null.
        /// </summary>
        public static string STRING_NULL = "STRING_NULL";
        /// <summary>
        /// Both socket paths are read from the environment once, when the class is first used, so
        /// later changes to the variables have no effect. Unset variables fall back to the fixed
        /// paths.
        /// </summary>
        public static string controllerSocketFile = Environment.GetEnvironmentVariable("OBROTRO_CBP_CONTROLLER_SOCKET") ?? @"/var/xdl/.cbpcontroller";
        public static string workerSocketFile = Environment.GetEnvironmentVariable("OBROTRO_CBP_WORKER_SOCKET") ?? @"/var/xdl/.cbpworker";
        // 5 Mb
        public static int MSG_LEN = 1024 * 1024 * 5;

        public static ByteString CopyToProtobufByteString(byte[] bytes)
        {
            // Copies the bytes. A null array and an empty array both become ByteString.Empty, so
            // the receiver cannot tell them apart.
            return bytes != null ? ByteString.CopyFrom(bytes) : ByteString.Empty;
        }

        public static string Convert2ProtobufString(string str)
        {
            return str != null ? str : STRING_NULL;
        }

        public static CBPTypes.Guid Convert2ProtobufGuid(Guid guid)
        {
            // Uses the default Guid format, 32 hex digits in hyphenated groups without braces,
            // which Convert2CBPGuid parses back.
            return new CBPTypes.Guid()
            {
                Value = guid.ToString()
            };
        }

        public static IList<CBPTypes.Guid> Convert2ProtobufListOfGuid(IList<Guid> guids)
        {
            IList<CBPTypes.Guid> result = new List<CBPTypes.Guid>();
            if (guids == null)
            {
                return result;
            }

            foreach (Guid guid in guids)
            {
                result.Add(Convert2ProtobufGuid(guid));
            }

            return result;
        }

        public static IDictionary<int, Google.Protobuf.ByteString> Convert2ProtobufMapOfIntBytes(IDictionary<int, byte[]> dict)
        {
            IDictionary<int, Google.Protobuf.ByteString> result = new Dictionary<int, Google.Protobuf.ByteString>();
            if (dict == null)
            {
                return result;
            }

            foreach (KeyValuePair<int, byte[]> keyValuePair in dict)
            {
                // Keys carry over unchanged, so the source dictionary's distinct keys never
                // collide in Add. Each byte array is copied.
                result.Add(keyValuePair.Key, CopyToProtobufByteString(keyValuePair.Value));
            }

            return result;
        }

        private static CBPTypes.DateTimeKind Convert2ProtobufDateTimeKind(DateTimeKind kind)
        {
            // Starts at Unspecified, so a kind value outside the three listed members also maps to
            // Unspecified.
            CBPTypes.DateTimeKind result = CBPTypes.DateTimeKind.Unspecified;

            switch (kind)
            {
                case DateTimeKind.Local:
                    result = CBPTypes.DateTimeKind.Local;
                    break;
                case DateTimeKind.Utc:
                    result = CBPTypes.DateTimeKind.Utc;
                    break;
                case DateTimeKind.Unspecified:
                    result = CBPTypes.DateTimeKind.Unspecified;
                    break;
            }

            return result;
        }

        public static CBPTypes.TimeSpan Convert2ProtobufTimeSpan(TimeSpan time)
        {
            // The cast drops the fractional part toward zero: 1.9 ms becomes 1 and -1.9 ms becomes
            // -1.
            return new CBPTypes.TimeSpan()
            {
                TotalMilliseconds = (long)time.TotalMilliseconds
            };
        }

        public static CBPTypes.DateTime Convert2ProtobufDateTime(DateTime time)
        {
            // Keeps the full tick count, in 100-nanosecond units, together with the kind, rather
            // than a formatted string.
            return new CBPTypes.DateTime()
            {
                Ticks = time.Ticks,
                Kind = Convert2ProtobufDateTimeKind(time.Kind)
            };
        }

        public static CBPTypes.IPAddress Convert2ProtobufIPAddress(IPAddress address)
        {
            return new CBPTypes.IPAddress()
            {
                Address = address.ToString()
            };
        }

        public static IDictionary<string, int> Convert2ProtobufMapOfGuidInt(IDictionary<Guid, int> dict)
        {
            IDictionary<string, int> result = new Dictionary<string, int>();
            if (dict == null)
            {
                return result;
            }

            foreach (KeyValuePair<Guid, int> keyValuePair in dict)
            {
                // Distinct Guid keys give distinct strings, so Add cannot hit a duplicate key.
                result.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
            }

            return result;
        }

        public static IList<CBPTypes.KeyValuePair> Convert2ProtobufListOfPairOfStringString(IList<KeyValuePair<String, String>> list)
        {
            IList<CBPTypes.KeyValuePair> result = new List<CBPTypes.KeyValuePair>();
            if(list == null)
            {
                return result;
            }

            foreach(KeyValuePair<String, String> keyValuePair in list)
            {
                result.Add(new CBPTypes.KeyValuePair{ Key = keyValuePair.Key, Value = keyValuePair.Value});
            }

            return result;
        }

        public static IDictionary<string, string> Convert2ProtobufMapOfGuidString(IDictionary<Guid, string> dict)
        {
            IDictionary<string, string> result = new Dictionary<string, string>();
            if (dict == null)
            {
                return result;
            }

            foreach (KeyValuePair<Guid, string> keyValuePair in dict)
            {
                result.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
            }

            return result;
        }

		public static string Convert2CBPString(string str)
        {
            // Reverses Convert2ProtobufString: both null and the STRING_NULL marker give null.
            return str != null && ! (str.Equals(STRING_NULL)) ? str : null; 
        }

        public static Guid Convert2CBPGuid(CBPTypes.Guid guid)
        {
            try
            {
                // Only a FormatException is caught, which turns unparsable text into Guid.Empty.
                return new Guid(guid.Value);
            }
            catch (System.FormatException)
            {
                return Guid.Empty;
            }
        }
        public static IList<Guid> Convert2CBPListOfGuid(IList<CBPTypes.Guid> guids)
        {
            IList<Guid> result = new List<Guid>();
            if (guids == null)
            {
                return result;
            }

            foreach (CBPTypes.Guid guid in guids)
            {
                result.Add(Convert2CBPGuid(guid));
            }

            return result;
        }

        public static Guid[] Convert2CBPArrayOfGuid(IList<CBPTypes.Guid> guids)
        {
            // Goes through the list conversion, so a null input yields an empty array and a bad
            // entry yields Guid.Empty.
            return Convert2CBPListOfGuid(guids).ToArray();
        }

        public static IList<IList<String>> Convert2CBPListOfListOfString(IList<CBPTypes.StringList> stringLists)
        {
            IList<IList<String>> result = new List<IList<String>>();
            if (stringLists == null)
            {
                return result;
            }

            foreach (CBPTypes.StringList stringList in stringLists)
            {
                // Adds the message's repeated field itself, not a copy.
                result.Add(stringList.Value);
            }

            return result;
        }

        public static System.Version Convert2CBPVersion(CBPTypes.Version pbVersion)
        {
            // Each of the four parts is passed as is, and System.Version rejects a negative part
            // with ArgumentOutOfRangeException.
            return new System.Version(pbVersion.Major, pbVersion.Minor, pbVersion.Build, pbVersion.Revision);
        }

        public static IDictionary<int, byte[]> Convert2CBPMapOfIntBytes(IDictionary<int, Google.Protobuf.ByteString> map)
        {
            IDictionary<int, byte[]> result = new Dictionary<int, byte[]>();
            if (map == null)
            {
                return result;
            }

            foreach (KeyValuePair<int, Google.Protobuf.ByteString> pair in map)
            {
                // ToByteArray returns a new copy of each payload.
                result.Add(pair.Key, pair.Value.ToByteArray());
            }

            return result;
        }

        public static IList<KeyValuePair<string, string>> Convert2CBPListOfPairOfStringString(IList<CBPTypes.KeyValuePair> pairList)
        {
            IList<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            if (pairList == null)
            {
                // Unlike the other list converters here, a null input gives null rather than an
                // empty list.
                return null;
            }

            foreach(CBPTypes.KeyValuePair pbPair in pairList)
            {
                result.Add(new KeyValuePair<string, string>(pbPair.Key, pbPair.Value));
            }

            return result;
        }
    }
}
