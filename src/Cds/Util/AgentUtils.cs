/*
 * Starts the program directly, with no shell, passing each argument as its own list entry, so
 * spaces and quotes inside an argument need no escaping.
 */
using System.Diagnostics;

namespace Obrotro.Cds.Util
{
    public static class AgentUtils
    {
        /// <summary>Runs a program and returns what it printed, without the trailing line end.</summary>
        public static string ExecScript(string command, string[] arguments)
        {
            var startInfo = new ProcessStartInfo(command) { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (string argument in arguments)
            {
                startInfo.ArgumentList.Add(argument);
            }
            using (Process process = Process.Start(startInfo))
            {
                // Reading all of the output before waiting means a program that fills the output
                // pipe cannot leave both processes stuck waiting on each other.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.TrimEnd('\r', '\n');
            }
        }
    }
}
