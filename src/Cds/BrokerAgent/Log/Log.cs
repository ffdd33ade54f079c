/*
 * Provides static trace classes. Trace<TModule> formats a message with the invariant culture and
 * writes one line to AoTracing.Output. The line holds a local round-trip timestamp, the module's
 * type name, the level and the text. Each module class derives from Trace of itself, so its lines
 * carry its own name. The BrokerAgent.Log versions of CBP and CBPDebug derive from the Obrotro.Log
 * ones and so share their module. Output starts as synchronized standard output until InitAoCdfLog
 * is called.
 */
using System;
using System.Globalization;

namespace Obrotro.Log
{
    /// <summary>A trace module: each line goes to the agent's trace output with the module name and level.</summary>
    public class Trace<TModule>
    {
        /// <summary>
        /// Takes the short type name without its namespace, so both CBP classes trace as "CBP" and
        /// Log.BrokerAgent traces as "BrokerAgent".
        /// </summary>
        private static readonly string Module = typeof(TModule).Name;

        public static void TraceError(string format, params object[] args) { Write("ERROR", format, args); }

        public static void TraceWarning(string format, params object[] args) { Write("WARN", format, args); }

        public static void TraceInformation(string format, params object[] args) { Write("INFO", format, args); }

        public static void TraceEntry(string format = "", params object[] args) { Write("ENTRY", format, args); }

        public static void TraceExit(string format = "", params object[] args) { Write("EXIT", format, args); }

        private static void Write(string level, string format, object[] args)
        {
            // With no arguments the format is written as it is, so braces in it need no escaping;
            // TraceEntry() writes an empty message.
            string text = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
            Obrotro.Cds.BrokerAgent.AoTracing.Output.WriteLine("{0:O} {1} {2}: {3}", DateTime.Now, Module, level, text);
        }
    }

    public class CBP : Trace<CBP> { }

    public class CBPDebug : Trace<CBPDebug> { }
}

namespace Obrotro.Cds.BrokerAgent.Log
{
    public class BrokerAgent : Obrotro.Log.Trace<BrokerAgent> { }

    public class CBP : Obrotro.Log.CBP { }

    public class CBPDebug : Obrotro.Log.CBPDebug { }

    public static class AgentTraceSupportMethods
    {
        /// <summary>The browser name as a trace shows it; a desktop launch names none.</summary>
        public static string TraceBrowserName(string browserName)
        {
            return string.IsNullOrEmpty(browserName) ? "(desktop)" : browserName;
        }
    }
}

namespace Obrotro.Cds.BrokerAgent
{
    public static class AoTracing
    {
        /// <summary>
        /// Synchronized so that lines from concurrent threads are not interleaved.
        /// </summary>
        public static System.IO.TextWriter Output { get; private set; } = System.IO.TextWriter.Synchronized(Console.Out);

        /// <summary>Sends the trace to the file named by OBROTRO_TRACE_FILE, or to standard output.</summary>
        public static void InitAoCdfLog()
        {
            string path = Environment.GetEnvironmentVariable("OBROTRO_TRACE_FILE");
            if (!string.IsNullOrEmpty(path))
            {
                // The file is opened for appending with AutoFlush, so each trace line is written
                // through as it is traced. Lines traced before this call stay on standard output.
                Output = System.IO.TextWriter.Synchronized(new System.IO.StreamWriter(path, true) { AutoFlush = true });
            }
        }
    }
}
