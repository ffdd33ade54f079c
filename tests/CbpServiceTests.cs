/*
 * Drives the agent's broker-facing services end to end. Each test sends a request over the worker
 * socket through RunningAgent.Call and checks the parsed reply, and often checks the agent's
 * session list or the simulated stack as well. Prepare is shared with the other test classes: it
 * creates a session under a fresh random key and checks the success reply, so later steps can
 * refer to that key. Session reads the agent's view of a session back through QueryAllSessions.
 * All tests share one running agent, so they keep apart through fresh keys and fresh temp folders
 * rather than a reset state.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.LegacyCbp;
using Xunit;
using CBPTypes = Obrotro.Cds.LegacyCbp.CBPTypes;

namespace Obrotro.BrokerAgent.Tests
{
    /// <summary>The agent's CBP services, called over the worker socket as the broker calls them.</summary>
    public class CbpServiceTests
    {
        /// <summary>Prepares a session; the stack holds it, and the reply gives the stack's address, listener ports and HDX over UDP.</summary>
        internal static CBPTypes.Guid Prepare(string user, int timeout = 0)
        {
            // A new random key per call keeps sessions from different tests apart inside the one
            // shared agent.
            var key = new CBPTypes.Guid { Value = Guid.NewGuid().ToString() };
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.Ilaunch, CBPTypes.WorkerMethod.PrepareSession, new CBPTypes.PrepareRequest
            {
                SessionKey = key,
                TenantId = new CBPTypes.Guid { Value = Guid.Empty.ToString() },
                UserName = user,
                Domain = "CORP",
                UserId = user + "-id",
                LaunchToken = user + "-token",
                Protocol = "HDX",
                Timeout = timeout
            }, CBPTypes.PrepareReply.Parser);
            Assert.Equal(CBPTypes.PrepareResult.SuccessPrepareResult, reply.Result);
            // The address is expected to be this machine's host name, and 1494 the only listed
            // port. 1494 is also among the numbers in the listener line the simulated stack sends
            // when it starts.
            Assert.Equal(System.Net.Dns.GetHostName(), reply.Addresses[0].AddressValue);
            Assert.Equal(new[] { 1494 }, reply.Addresses[0].Ports);
            Assert.Equal("On", reply.HdxOverUdp);
            return key;
        }

        /// <summary>
        /// Returns the session with the matching key, or null once the agent no longer reports it.
        /// SingleOrDefault would throw if the key were reported twice.
        /// </summary>
        private static CBPTypes.SessionData Session(CBPTypes.Guid key)
        {
            var sessions = RunningAgent.Call(CBPTypes.WorkerInterface.IqueryAgent, CBPTypes.WorkerMethod.QueryAllSessions,
                new CBPTypes.QueryAllSessionsRequest(), CBPTypes.QueryAllSessionsReply.Parser);
            return sessions.SessionData.SingleOrDefault(s => s.SessionKey.Value == key.Value);
        }

        [Fact]
        public void PreparedSessionIsQueriedWithItsUserUntilItsLaunchIsCancelled()
        {
            var key = Prepare("alice");
            // Preparing puts the key into the stack's own session list as well as the agent's.
            Assert.Contains(key.Value, AgentSessions.Stack.EnumerateSessionKeys());
            Assert.Equal("alice-id", Session(key).UserId);
            var users = RunningAgent.Call(CBPTypes.WorkerInterface.IqueryAgent, CBPTypes.WorkerMethod.QueryUsers,
                new CBPTypes.QueryUsersRequest { SessionKeys = { key } }, CBPTypes.QueryUsersReply.Parser);
            // The answer is the Domain and UserName from the prepare request, joined by a
            // backslash.
            Assert.Equal(@"CORP\alice", users.QueryResult);

            // The launch is cancelled by its launch token, not by its session key. Afterwards the
            // session must be gone from both the agent and the stack.
            RunningAgent.Call(CBPTypes.WorkerInterface.Ilaunch, CBPTypes.WorkerMethod.CancelLaunch,
                new CBPTypes.CancelLaunchRequest { LaunchTokens = { "alice-token" } }, CBPTypes.CancelLaunchReply.Parser);
            Assert.Null(Session(key));
            Assert.DoesNotContain(key.Value, AgentSessions.Stack.EnumerateSessionKeys());
        }

        [Fact]
        public void SessionManagerDisconnectsKnownSessionsAndNamesTheUnknown()
        {
            var key = Prepare("bob");
            // This key was never prepared, so it must come back in Failed while the known key is
            // still disconnected.
            var unknown = new CBPTypes.Guid { Value = Guid.NewGuid().ToString() };
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.DisconnectWorker,
                new CBPTypes.SessionList { SessionKeys = { key, unknown } }, CBPTypes.SessionManagerReply.Parser);
            Assert.Equal(new[] { unknown.Value }, reply.Failed);
            // The known session stays listed with its connection state changed; it is not removed.
            Assert.Equal("Disconnected", Session(key).ConnectionState);
        }

        [Fact]
        public void ConfigurationSetIsReadBackThroughDynamicDataQuery()
        {
            // Set replaces the worker settings the agent reports, and FarmName is then read back
            // by name through the dynamic data query.
            var set = RunningAgent.Call(CBPTypes.WorkerInterface.Iconfiguration, CBPTypes.WorkerMethod.Set, new CBPTypes.SetRequest
            {
                WorkerSettings = new CBPTypes.WorkerSettings
                {
                    FarmName = "Second site",
                    DesktopGroupName = "Second group",
                    DesktopTypeUuid = new CBPTypes.Guid { Value = Guid.Empty.ToString() },
                    BrokerVersion = new CBPTypes.Version { Major = 1 }
                }
            }, CBPTypes.SetResultMsg.Parser);
            Assert.Equal(CBPTypes.SetResult.SuccessSetResult, set.Result);

            // An unknown property name is left out of the reply rather than making the whole query
            // fail.
            var get = RunningAgent.Call(CBPTypes.WorkerInterface.IdynamicDataQuery, CBPTypes.WorkerMethod.Get,
                new CBPTypes.GetRequest { Query = new CBPTypes.QueryExpression { Properties = { "FarmName", "NoSuchProperty" } } }, CBPTypes.GetReply.Parser);
            Assert.Equal("Second site", get.Properties.Single(p => p.Key == "FarmName").Value);
            Assert.DoesNotContain(get.Properties, p => p.Key == "NoSuchProperty");
        }

        [Fact]
        public void SetWithoutWorkerSettingsIsRefusedAsInvalidFormat()
        {
            // A SetRequest that carries only controller capabilities and no WorkerSettings must be
            // answered with InvalidFormat.
            var set = RunningAgent.Call(CBPTypes.WorkerInterface.Iconfiguration, CBPTypes.WorkerMethod.Set,
                new CBPTypes.SetRequest { ControllerCapabilities = { "NoWorkerSettings" } }, CBPTypes.SetResultMsg.Parser);
            Assert.Equal(CBPTypes.SetResult.InvalidFormat, set.Result);
        }

        [Fact]
        public void PeerThatClosesTheSocketLeavesTheAgentServing()
        {
            // Touching Agent starts the agent, so the worker socket exists before the raw connect
            // below.
            _ = RunningAgent.Agent;
            using (var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP))
            {
                socket.Connect(new UnixDomainSocketEndPoint(ProtobufCommon.workerSocketFile));
                // The peer closes without sending any request. The call that follows must still be
                // accepted and answered on a new connection.
                socket.Shutdown(SocketShutdown.Both);
            }
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IqueryAgent, CBPTypes.WorkerMethod.QueryAllStartMenuShortcuts,
                new CBPTypes.QueryAllStartMenuShortcutsRequest(), CBPTypes.QueryAllStartMenuShortcutsReply.Parser);
            Assert.NotNull(reply);
        }

        [Fact]
        public void RecordingIsReportedForTheSessionsBetweenItsStartAndStop()
        {
            var key = Prepare("heidi");
            var unknown = new CBPTypes.Guid { Value = Guid.NewGuid().ToString() };
            // Only the known key is used for the status checks and for stopping. The start request
            // also names an unknown key, which must be reported as failed.
            var sessions = new CBPTypes.SessionList { SessionKeys = { key } };
            var start = RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.StartRecording, new CBPTypes.StartRecordingRequest
            {
                SessionList = new CBPTypes.SessionList { SessionKeys = { key, unknown } },
                NotifyUser = true
            }, CBPTypes.SessionManagerReply.Parser);
            Assert.Equal(new[] { unknown.Value }, start.Failed);
            // Recording status for the listed session reads true once recording has been started.
            Assert.True(RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.GetRecordingStatus, sessions, CBPTypes.SessionManagerReply.Parser).RecordingStatus);

            RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.StopRecording, sessions, CBPTypes.SessionManagerReply.Parser);
            // After StopRecording, the same status query reads false.
            Assert.False(RunningAgent.Call(CBPTypes.WorkerInterface.IsessionManager, CBPTypes.WorkerMethod.GetRecordingStatus, sessions, CBPTypes.SessionManagerReply.Parser).RecordingStatus);
        }

        /// <summary>An applications folder, named by XDG_DATA_DIRS, of a shown entry with an icon file and a hidden one; gives the shown entry's path.</summary>
        private static string DesktopEntries()
        {
            string dir = Path.Combine(Path.GetTempPath(), "obrotro-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "applications"));
            string editor = Path.Combine(dir, "applications", "editor.desktop");
            File.WriteAllBytes(Path.Combine(dir, "editor.png"), new byte[] { 1, 2, 3 });
            // The editor entry has a quoted Exec with the field code %U, a working directory, an
            // icon path and an extra action section. The expected shortcut shows the executable
            // unquoted, only --new-window as its arguments, and Editor rather than the action's
            // Name.
            File.WriteAllText(editor, "[Desktop Entry]\nName=Editor\nComment=Edits text\nExec=\"/usr/bin/editor\" --new-window %U\nPath=/tmp\nIcon=" + Path.Combine(dir, "editor.png") + "\n[Desktop Action New]\nName=New\n");
            // NoDisplay=true marks this entry as one the shortcut list must leave out.
            File.WriteAllText(Path.Combine(dir, "applications", "helper.desktop"), "[Desktop Entry]\nName=Helper\nExec=helper\nNoDisplay=true\n");
            // XDG_DATA_DIRS is process-wide and is not restored, so whichever test set it last
            // decides which folder the agent reads.
            Environment.SetEnvironmentVariable("XDG_DATA_DIRS", dir);
            return editor;
        }

        [Fact]
        public void StartMenuShortcutsAreTheShownDesktopEntriesOfTheApplicationsFolders()
        {
            string editor = DesktopEntries();
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IqueryAgent, CBPTypes.WorkerMethod.QueryAllStartMenuShortcuts,
                new CBPTypes.QueryAllStartMenuShortcutsRequest(), CBPTypes.QueryAllStartMenuShortcutsReply.Parser);
            // Only the editor entry is expected, because the helper entry is marked NoDisplay.
            var shortcut = Assert.Single(reply.Shortcuts);
            // The expected arguments drop the %U field code. ShortcutPath is the .desktop file's
            // own path, which the icon query later takes as its input.
            Assert.Equal(("Editor", "Edits text", "/usr/bin/editor", "--new-window", "/tmp", editor),
                (shortcut.DisplayName, shortcut.Description, shortcut.CommandLineExecutable, shortcut.CommandLineArguments, shortcut.WorkingDirectory, shortcut.ShortcutPath));
        }

        [Fact]
        public void FileTypeAssociationsAreTheExtensionsOfTheTypesThatTheEntriesNotHiddenOpen()
        {
            string dir = Path.Combine(Path.GetTempPath(), "obrotro-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "applications"));
            Directory.CreateDirectory(Path.Combine(dir, "mime"));
            // Three entries open text/plain: this shown one, a NoDisplay viewer and a Hidden one.
            // Only the Hidden entry also opens image/png.
            File.WriteAllText(Path.Combine(dir, "applications", "editor.desktop"), "[Desktop Entry]\nName=Editor\nExec=\"/usr/bin/editor\" --new-window %U\nMimeType=text/plain;\n");
            File.WriteAllText(Path.Combine(dir, "applications", "viewer.desktop"), "[Desktop Entry]\nName=Viewer\nExec=viewer %f\nNoDisplay=true\nMimeType=text/plain;\n");
            File.WriteAllText(Path.Combine(dir, "applications", "old.desktop"), "[Desktop Entry]\nName=Old\nExec=old %f\nHidden=true\nMimeType=text/plain;image/png;\n");
            // globs2 lines have the form weight:type:pattern. The comment line is ignored, and
            // only *.txt is expected to become an extension.
            File.WriteAllText(Path.Combine(dir, "mime", "globs2"), "# made by hand\n50:text/plain:*.txt\n50:image/png:*.png\n10:text/plain:README*\n");
            Environment.SetEnvironmentVariable("XDG_DATA_DIRS", dir);

            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IqueryAgent, CBPTypes.WorkerMethod.QueryAllFtas, new CBPTypes.QueryAllFtasRequest(), CBPTypes.QueryAllFtasReply.Parser);
            // Only .txt is expected. image/png is opened only by the Hidden entry, which is
            // excluded, while the NoDisplay viewer still counts here, unlike in the shortcut list.
            var text = Assert.Single(reply.Extensions);
            Assert.Equal((".txt", "text/plain", "text"), (text.ExtensionName, text.ContentType, text.PerceivedType));
            // Each file type is flattened to name|description|open|executable|args|edit and
            // sorted, so the reply's order does not matter. Open keeps the raw Exec line with its
            // quotes and field code, while OpenExecutable and OpenArgs split it; the empty last
            // field is Edit.
            Assert.Equal(new[] { "editor.desktop|Editor|\"/usr/bin/editor\" --new-window %U|/usr/bin/editor|--new-window %U|", "viewer.desktop|Viewer|viewer %f|viewer|%f|" },
                text.FileTypes.Select(type => string.Join("|", type.Name, type.Description, type.Open, type.OpenExecutable, type.OpenArgs, ProtobufCommon.Convert2CBPString(type.Edit))).OrderBy(type => type));
        }

        [Fact]
        public void StartMenuShortcutIconIsTheIconFileOfItsEntry()
        {
            // The shortcut path from DesktopEntries identifies the entry, and the returned icon
            // must be the raw bytes of the file its Icon key names.
            var reply = RunningAgent.Call(CBPTypes.WorkerInterface.IqueryAgent, CBPTypes.WorkerMethod.QueryStartMenuShortcutIcon,
                new CBPTypes.QueryStartMenuShortcutIconRequest { ShortcutPath = DesktopEntries() }, CBPTypes.QueryStartMenuShortcutIconReply.Parser);
            Assert.Equal(new byte[] { 1, 2, 3 }, reply.Icon.ToByteArray());
        }
    }
}
