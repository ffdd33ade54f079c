/*
 * Runs one anonymous LDAP subtree search and returns the values of a single attribute from every
 * entry found, as strings. The server comes from an environment variable that is read on each
 * call. When the variable is unset or empty, or the search fails, the caller gets a trace message
 * and an empty or partial list instead of an exception. SID values are turned into their text form
 * by SidString.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;

namespace Obrotro.Cds.BrokerAgent.Pal.LdapSearch
{
    public interface ILdapSearch
    {
        IList<string> Search(string searchBase, string filter, string attribute);
    }

    /// <summary>
    /// Searches the directory server named by OBROTRO_LDAP_SERVER (host or host:port). A search base
    /// of "NONE" searches from the server's default naming context. Binary SIDs come back as SID strings.
    /// </summary>
    public class LdapProxy : ILdapSearch
    {
        public IList<string> Search(string searchBase, string filter, string attribute)
        {
            var result = new List<string>();
            string server = Environment.GetEnvironmentVariable("OBROTRO_LDAP_SERVER");
            if (string.IsNullOrEmpty(server))
            {
                Log.BrokerAgent.TraceWarning("LdapProxy.Search: no directory server is set, nothing found for {0}", filter);
                return result;
            }
            try
            {
                using (var connection = new LdapConnection(new LdapDirectoryIdentifier(server), null, AuthType.Anonymous))
                {
                    connection.SessionOptions.ProtocolVersion = 3;
                    if (searchBase == "NONE")
                    {
                        // Reads the root DSE: a base-scope search with no DN returns the entry
                        // whose defaultNamingContext names the directory's top. If no entry or no
                        // such attribute comes back, the line throws and the catch below handles
                        // it.
                        var rootDse = (SearchResponse)connection.SendRequest(new SearchRequest(null, "(objectclass=*)", SearchScope.Base, "defaultNamingContext"));
                        searchBase = (string)rootDse.Entries[0].Attributes["defaultNamingContext"][0];
                    }
                    var response = (SearchResponse)connection.SendRequest(new SearchRequest(searchBase, filter, SearchScope.Subtree, attribute));
                    bool sid = attribute.Equals("objectSid", StringComparison.OrdinalIgnoreCase);
                    foreach (SearchResultEntry entry in response.Entries)
                    {
                        DirectoryAttribute values = entry.Attributes[attribute];
                        // objectSid values arrive as binary, so they are fetched as byte arrays;
                        // an entry that lacks the attribute yields null and adds nothing.
                        object[] sids = sid && values != null ? values.GetValues(typeof(byte[])) : null;
                        for (int i = 0; values != null && i < values.Count; i++)
                        {
                            result.Add(sid ? SidString((byte[])sids[i]) : values[i].ToString());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.BrokerAgent.TraceError("LdapProxy.Search: search {0} on {1} failed: {2}", filter, server, e.Message);
            }
            return result;
        }

        /// <summary>
        /// A binary SID as S-revision-authority-subauthority-…: the authority is big-endian in bytes 2 to 7,
        /// the sub-authorities that byte 1 counts follow as 32-bit little-endian values.
        /// </summary>
        private static string SidString(byte[] sid)
        {
            long authority = 0;
            // Example: the bytes 1, 2, 0,0,0,0,0,5, 32,0,0,0, 33,2,0,0 give revision 1, authority
            // 5 and sub-authorities 32 and 545, so the result is S-1-5-32-545.
            for (int i = 2; i < 8; i++)
                authority = (authority << 8) | sid[i];
            var text = new System.Text.StringBuilder("S-" + sid[0] + "-" + authority);
            // Byte 1 sets how many 4-byte groups are read from byte 8 on; an array with fewer
            // bytes than that makes the read throw.
            for (int i = 0; i < sid[1]; i++)
                text.Append('-').Append(System.Buffers.Binary.BinaryPrimitives.ReadUInt32LittleEndian(sid.AsSpan(8 + 4 * i)));
            return text.ToString();
        }
    }
}
