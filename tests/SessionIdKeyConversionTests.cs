/*
 * Checks conversion between session ids and session keys against the two registry places it reads:
 * a per-session Connection key holding CtxSessionKey, and the CtxSessions list that maps braced
 * keys to ids. Store writes both places, so a test can make them agree or disagree.
 */
using System;
using Obrotro.Cds.BrokerAgent.Pal.Registry;
using Obrotro.Cds.BrokerAgent.Pal.SessionIdKeyConversion;
using Xunit;

namespace Obrotro.BrokerAgent.Tests
{
    public class SessionIdKeyConversionTests
    {
        private static void Store(int sessionId, Guid keyOfSession, Guid keyInList, int idInList)
        {
            var machine = new Registry().LocalMachine;
            machine.CreateSubkey(@"Software\Obrotro\Ica\Session\" + sessionId + @"\Connection\").SetValue("CtxSessionKey", keyOfSession.ToString());
            // The list names each key in the braced "B" format, with the session id as its value.
            machine.CreateSubkey(@"Software\Obrotro\Ica\Session\CtxSessions").SetValue(keyInList.ToString("B"), idInList);
        }

        [Fact]
        public void SessionIdConvertsToItsKeyAndBack()
        {
            Guid key = Guid.NewGuid();
            Store(41, key, key, 41);
            var conversion = new SessionIdKeyConversion();
            Assert.Equal(key, conversion.SessionIdToSessionKey(41));
            Assert.Equal(41, conversion.SessionKeyToSessionId(key));
        }

        [Fact]
        public void ConversionThatOnlyOneSideHoldsIsRefused()
        {
            Guid key = Guid.NewGuid();
            // The list maps the key to 43 while session 42 claims it, so converting 42 yields
            // Guid.Empty.
            Store(42, key, key, 43);
            var conversion = new SessionIdKeyConversion();
            Assert.Equal(Guid.Empty, conversion.SessionIdToSessionKey(42));
            // An id with no session entry throws instead of returning Guid.Empty.
            Assert.Throws<ArgumentException>(() => conversion.SessionIdToSessionKey(999));

            // A key the session list lacks, and a session whose connection key holds no session key, convert to nothing.
            Assert.Equal(-1, conversion.SessionKeyToSessionId(Guid.NewGuid()));
            new Registry().LocalMachine.CreateSubkey(@"Software\Obrotro\Ica\Session\44\Connection\");
            Assert.Equal(Guid.Empty, conversion.SessionIdToSessionKey(44));
        }
    }
}
