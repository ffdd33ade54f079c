/*
 * Tests the lookup of this computer's SID end to end. A throwaway slapd is configured from
 * templates in tests/Ldap and loaded with a computer entry under either this machine's fully
 * qualified host name or another name. It is then started on a free loopback port and queried
 * through LinuxAgentADSupport. The provider finds the server through the OBROTRO_LDAP_SERVER
 * environment variable, which the finally block clears before killing slapd and deleting the
 * database folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Obrotro.Cds.ADSupport;
using Obrotro.Cds.Util;
using Xunit;

namespace Obrotro.BrokerAgent.Tests
{
    /// <summary>The machine SID lookup against a directory server (slapd) started on a loopback port with the data in tests/Ldap.</summary>
    public class ADSupportTests
    {
        [Theory]
        [InlineData(true, "S-1-5-21-1111-2222-3333-1104")]
        [InlineData(false, null)]
        public void ThisComputerSidIsTheSidOfTheComputerListedUnderThisHostName(bool listed, string expected)
        {
            // The test binary runs three folders below the test project, so going up three reaches
            // tests/Ldap.
            string data = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../Ldap"));
            string db = Directory.CreateTempSubdirectory("obrotro-ldap-").FullName;
            // When listed is true, the entry carries the name hostname -f prints, so the lookup
            // finds it. Any other name leaves the lookup with null.
            string host = listed ? AgentUtils.ExecScript("/bin/hostname", new[] { "-f" }) : "elsewhere.lab.local";
            File.WriteAllText(Path.Combine(db, "slapd.conf"), File.ReadAllText(Path.Combine(data, "slapd.conf")).Replace("{data}", data).Replace("{db}", db));
            File.WriteAllText(Path.Combine(db, "computers.ldif"), File.ReadAllText(Path.Combine(data, "computers.ldif")).Replace("{host}", host));
            // The database is filled offline before slapd starts, and WaitForExit makes sure
            // loading has ended first.
            Process.Start("/usr/sbin/slapadd", new[] { "-f", db + "/slapd.conf", "-l", db + "/computers.ldif" }).WaitForExit();

            // Binding port 0 lets the system pick a free port, which is then released so slapd can
            // take it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (var slapd = Process.Start("/usr/sbin/slapd", new[] { "-d", "0", "-f", db + "/slapd.conf", "-h", "ldap://127.0.0.1:" + port + "/" }))
            {
                try
                {
                    // Polls up to 100 times, 100 ms apart, until slapd accepts a connection. The
                    // hundred-and-first failure escapes the catch filter and fails the test.
                    for (int tries = 0; ; tries++)
                    {
                        try { new TcpClient("127.0.0.1", port).Dispose(); break; }
                        catch (SocketException) when (tries < 100) { System.Threading.Thread.Sleep(100); }
                    }
                    Environment.SetEnvironmentVariable("OBROTRO_LDAP_SERVER", "127.0.0.1:" + port);
                    Assert.Equal(expected, new LinuxAgentADSupport().CreateProvider().FindThisComputerSid());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("OBROTRO_LDAP_SERVER", null);
                    slapd.Kill();
                    slapd.WaitForExit();
                    Directory.Delete(db, true);
                }
            }
        }
    }
}
