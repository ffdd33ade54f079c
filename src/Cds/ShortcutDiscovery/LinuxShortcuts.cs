using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Obrotro.Cds.Protocol.Cbp;

namespace Obrotro.Cds.ShortcutDiscovery
{
    /// <summary>Lists the start menu shortcuts of the machine.</summary>
    public interface IShortcutEnumerator
    {
        /// <summary>The paths of the machine's shortcuts.</summary>
        IEnumerable<string> EnumerateShortcuts();
    }

    /// <summary>Reads one shortcut.</summary>
    public interface IShortcutFactory
    {
        /// <summary>The shortcut at a path, or null when it is not shown in the start menu.</summary>
        StartMenuShortcut CreateShortcut(string shortcutPath);

        /// <summary>The bytes of the shortcut's icon file; empty when its icon is no file.</summary>
        byte[] GetIcon(string shortcutPath);
    }

    /// <summary>The start menu of Linux: the desktop entries of the applications folders of $XDG_DATA_DIRS (default /usr/share).</summary>
    public class LinuxShortcutEnumerator : IShortcutEnumerator
    {
        public IEnumerable<string> EnumerateShortcuts()
        {
            string dataDirs = Environment.GetEnvironmentVariable("XDG_DATA_DIRS");
            return (string.IsNullOrEmpty(dataDirs) ? "/usr/share" : dataDirs)
                .Split(':', StringSplitOptions.RemoveEmptyEntries)
                .Select(dir => Path.Combine(dir, "applications"))
                .Where(Directory.Exists)
                .SelectMany(dir => Directory.EnumerateFiles(dir, "*.desktop", SearchOption.AllDirectories));
        }
    }

    /// <summary>Reads a desktop entry's [Desktop Entry] group.</summary>
    public class LinuxShortcutFactory : IShortcutFactory
    {
        private static Dictionary<string, string> Read(string shortcutPath)
        {
            var entry = new Dictionary<string, string>();
            string group = null;
            foreach (string line in File.ReadLines(shortcutPath).Select(l => l.Trim()))
            {
                int equals = line.IndexOf('=');
                if (line.StartsWith("["))
                {
                    group = line;
                }
                else if (group == "[Desktop Entry]" && equals > 0 && !line.StartsWith("#"))
                {
                    entry[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return entry;
        }

        public StartMenuShortcut CreateShortcut(string shortcutPath)
        {
            Dictionary<string, string> entry = Read(shortcutPath);
            if (entry.GetValueOrDefault("NoDisplay") == "true" || entry.GetValueOrDefault("Hidden") == "true")
            {
                return null;
            }
            // The executable is the first word of Exec, quoted or not; the field codes of the arguments stand for files, of which there are none.
            Match exec = Regex.Match(entry.GetValueOrDefault("Exec", ""), "^(\"(?<exe>[^\"]*)\"|(?<exe>\\S*))\\s*(?<args>.*)$");
            return new StartMenuShortcut
            {
                DisplayName = entry.GetValueOrDefault("Name"),
                Description = entry.GetValueOrDefault("Comment"),
                CommandLineExecutable = exec.Groups["exe"].Value,
                CommandLineArguments = Regex.Replace(exec.Groups["args"].Value, @"\s*%[fFuUdDnNickvm]", ""),
                WorkingDirectory = entry.GetValueOrDefault("Path"),
                ShortcutPath = shortcutPath
            };
        }

        public byte[] GetIcon(string shortcutPath)
        {
            string icon = Read(shortcutPath).GetValueOrDefault("Icon");
            return icon != null && Path.IsPathRooted(icon) && File.Exists(icon) ? File.ReadAllBytes(icon) : new byte[0];
        }
    }
}
