using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Security.Principal;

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
                        var rootDse = (SearchResponse)connection.SendRequest(new SearchRequest(null, "(objectclass=*)", SearchScope.Base, "defaultNamingContext"));
                        searchBase = (string)rootDse.Entries[0].Attributes["defaultNamingContext"][0];
                    }
                    var response = (SearchResponse)connection.SendRequest(new SearchRequest(searchBase, filter, SearchScope.Subtree, attribute));
                    foreach (SearchResultEntry entry in response.Entries)
                    {
                        DirectoryAttribute values = entry.Attributes[attribute];
                        for (int i = 0; values != null && i < values.Count; i++)
                        {
                            result.Add(values[i] is byte[] bytes && attribute.Equals("objectSid", StringComparison.OrdinalIgnoreCase)
                                ? new SecurityIdentifier(bytes, 0).Value : values[i].ToString());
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
    }
}
