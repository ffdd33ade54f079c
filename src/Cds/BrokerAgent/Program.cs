/*
 * Entry point: initialises tracing, then builds and starts the agent service. Any exception is
 * logged along with its full inner-exception chain, and the process exits with code 2 instead of
 * 0.
 */
using System;
using System.Globalization;

namespace Obrotro.Cds.BrokerAgent
{
    class Program
    {
        /// <summary>
        /// Walks the exception and each inner exception in turn. For a type-load failure it also
        /// logs every loader exception and every entry of Types, in which types that failed to load
        /// appear as null.
        /// </summary>
        private static void ProcessException(string msg, Exception ex)
        {
            int i = 0;
            while (ex != null)
            {
                Log.BrokerAgent.TraceError("{0}: {1}", msg, ex);
                var types = ex as System.Reflection.ReflectionTypeLoadException;
                if (types != null)
                {
                    foreach (var loaderException in types.LoaderExceptions)
                    {
                        Log.BrokerAgent.TraceError("LoaderException: {0}", loaderException);
                    }
                    foreach (var type in types.Types)
                    {
                        Log.BrokerAgent.TraceError("Type: {0}", type);
                    }
                }
                // Labels the next level: the top exception is logged with the caller's message,
                // its inner one as InnerException 1, the next as InnerException 2.
                msg = string.Format(CultureInfo.InvariantCulture, "InnerException {0}", ++i);
                ex = ex.InnerException;
            }
        }

        static int Main(string[] args)
        {
            // Stays 0 unless construction or Start throws.
            int exitCode = 0;
            try
            {
                AoTracing.InitAoCdfLog();
                AgentService agentService = new AgentService();
                agentService.Start();
            }
            catch (Exception e)
            {
                ProcessException("Program:Main() FAILED", e);
                exitCode = 2;
            }
            return exitCode;
        }
    }
}
