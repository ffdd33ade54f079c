using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Obrotro.BrokerAgent.Tests
{
    internal static class TestRegistry
    {
        /// <summary>Points the agent's registry store at a file of this test run.</summary>
        [ModuleInitializer]
        internal static void Init()
        {
            Environment.SetEnvironmentVariable("OBROTRO_REGISTRY_FILE", Path.Combine(Path.GetTempPath(), "obrotro-test-registry-" + Guid.NewGuid().ToString("N")));
        }
    }
}
