using System;
using System.IO;
using System.Runtime.CompilerServices;

// Some tests make the controller stand-in refuse or point the agent elsewhere for a moment.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Obrotro.BrokerAgent.Tests
{
    internal static class TestSettings
    {
        /// <summary>Points the agent's registry store and CBP sockets at files of this test run.</summary>
        [ModuleInitializer]
        internal static void Init()
        {
            string prefix = Path.Combine(Path.GetTempPath(), "obrotro-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("OBROTRO_REGISTRY_FILE", prefix + ".registry");
            Environment.SetEnvironmentVariable("OBROTRO_CBP_WORKER_SOCKET", prefix + ".worker");
            Environment.SetEnvironmentVariable("OBROTRO_CBP_CONTROLLER_SOCKET", prefix + ".controller");
        }
    }
}
