/*
 * Provides one shared tracing object, Accessors, built around the AccessorsTraceModule type. Entry
 * and Exit calls pass through to a private CdfTraceHelper, which takes an entry-or-exit flag, a
 * severity, the class and method names and an optional formatted message. The Error, Warning, Info
 * and Assert overloads take format strings and arguments in the same style. The helper tracks
 * indentation depth separately for each thread.
 */
using System;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace Obrotro.GroupPolicy.Accessors
{
    internal sealed class Tracer
    {
        private static Tracer _accessors;

        /// <summary>
        /// Built on first read and stored in the static field, so later reads return that same
        /// instance.
        /// </summary>
        public static Tracer Accessors => _accessors = _accessors ?? new Tracer(typeof(AccessorsTraceModule));

        private readonly CdfTraceHelper _traceHelper;

        private Tracer(Type traceModuleType)
        {
            _traceHelper = new CdfTraceHelper(traceModuleType);
        }

        public void Assert(bool condition, string format, params object[] args)
        {
        }

        public void Error(string format, params object[] args)
        {
        }

        public void Error(Severity severity, string format, params object[] args)
        {
        }

        public void Warning(string format, params object[] args)
        {
        }

        public void Warning(Severity severity, string format, params object[] args)
        {
        }

        public void Info(string format, params object[] args)
        {
        }

        public void Info(Severity severity, string format, params object[] args)
        {
        }

        public void Entry(Accessibility type, string className, string methodName)
        {
            // The Accessibility value is cast to Severity by its underlying number, so the mapping
            // depends on how the two enums are numbered.
            TraceHelper.LogEntryExit(true, (Severity)type, className, methodName);
        }

        public void Entry(Accessibility type, string className, string methodName, string format, params object[] args)
        {
            TraceHelper.LogEntryExit(true, (Severity)type, className, methodName, format, args);
        }

        public void Exit(Accessibility type, string className, string methodName)
        {
            TraceHelper.LogEntryExit(false, (Severity)type, className, methodName);
        }

        public void Exit(Accessibility type, string className, string methodName, string format, params object[] args)
        {
            TraceHelper.LogEntryExit(false, (Severity)type, className, methodName, format, args);
        }

        private CdfTraceHelper TraceHelper => _traceHelper;

        private class CdfTraceHelper
        {
            private const int IndentSize = 2;

            /// <summary>
            /// Thread-static, so each thread keeps its own depth, starting at zero.
            /// </summary>
            [ThreadStatic]
            private static int _indentLevel;

            private readonly StringBuilder _stringBuilder = new StringBuilder(128);

            public CdfTraceHelper(Type traceModuleType)
            {
            }

            public void Log(Severity severity, string format, params object[] args)
            {
            }

            public void LogEntryExit(bool entry, Severity severity, string className, string methodName)
            {
                // Forwards with an empty format string and no arguments.
                LogEntryExit(entry, severity, className, methodName, string.Empty);
            }

            public void LogEntryExit(bool entry, Severity severity, string className, string methodName, string format, params object[] args)
            {
            }

            /// <summary>
            /// Returns spaces for the depth before the change, then raises depth by one when indent
            /// is true; for depth 3 it returns 6 spaces and leaves depth at 4. Depth is never left
            /// below zero.
            /// </summary>
            private static string Indent(bool indent)
            {
                var builder = new StringBuilder(_indentLevel * IndentSize);
                builder.Append(' ', _indentLevel * IndentSize);

                _indentLevel += indent ? 1 : 0;
                if (_indentLevel < 0)
                    _indentLevel = 0;

                return builder.ToString();
            }
        }
    }

}
