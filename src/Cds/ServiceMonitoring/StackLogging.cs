/*
 * Every public LogStack method passes its prefix and values to one private formatter, which adds
 * the calling method's name through CallerMemberName and writes the result as one line through the
 * inherited TraceInformation.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace Obrotro.ServiceMonitoring
{
    /// <summary>Where a logged stack call came from.</summary>
    public enum TracePrefix
    {
        Isac
    }

    /// <summary>Logs each stack control callback with its arguments and answer, one trace line a call.</summary>
    public class StackLogging : Obrotro.Log.Trace<StackLogging>
    {
        public static bool IsEnabled { get; set; } = true;

        /// <summary>
        /// The compiler fills call with the name of the direct caller, so each wrapper must call
        /// LogCall itself for its own name to show. Values are joined with " | ", byte arrays are
        /// shown as hex and nulls as empty text. For example,
        /// LogStackIsPublishedApp(TracePrefix.Isac, "calc", 1) writes "Isac LogStackIsPublishedApp:
        /// calc | 1".
        /// </summary>
        private static void LogCall(TracePrefix prefix, object[] values, [CallerMemberName] string call = "")
        {
            TraceInformation("{0} {1}: {2}", prefix, call, string.Join(" | ", values.Select(v => v is byte[] bytes ? System.Convert.ToHexString(bytes) : v)));
        }

        public static void LogStackValidateConnection(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackValidateConnection2(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackValidateConnection3(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackIsPublishedApp(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackNotifySessionEvent(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackGetAppLaunchInfo(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackGetAppLaunchInfo2(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackNotifyApp(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackNotifyListenerStateChange(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackNotifyConnectEvent(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }

        public static void LogStackReversePrepareForConnection(TracePrefix prefix, params object[] values) { LogCall(prefix, values); }
    }
}
