using System;
using System.IO;
using System.Runtime.CompilerServices;

// Some tests make the controller stand-in refuse or point the agent elsewhere for a moment.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Obrotro.BrokerAgent.Tests
{
    internal static class TestSettings
    {
        /// <summary>The stack library stand-in reads its tap path from the native environment.</summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int setenv(string name, string value, int overwrite);

        /// <summary>Points the agent's registry store, CBP sockets and stack tap at files of this test run, and at the stack library stand-in.</summary>
        [ModuleInitializer]
        internal static void Init()
        {
            string prefix = Path.Combine(Path.GetTempPath(), "obrotro-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("OBROTRO_REGISTRY_FILE", prefix + ".registry");
            Environment.SetEnvironmentVariable("OBROTRO_CBP_WORKER_SOCKET", prefix + ".worker");
            Environment.SetEnvironmentVariable("OBROTRO_CBP_CONTROLLER_SOCKET", prefix + ".controller");
            Environment.SetEnvironmentVariable("OBROTRO_ISAC_TAP", prefix + ".isac");
            setenv("OBROTRO_ISAC_TAP", prefix + ".isac", 1);
            Environment.SetEnvironmentVariable("OBROTRO_ISAC_LIB", Path.Combine(AppContext.BaseDirectory, "../../../../stubs/Isac/bin/libisacs.so"));
        }
    }
}
