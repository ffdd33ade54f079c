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
            return DataPaths("applications")
                .Where(Directory.Exists)
                .SelectMany(dir => Directory.EnumerateFiles(dir, "*.desktop", SearchOption.AllDirectories));
        }

        /// <summary>A path under each folder of $XDG_DATA_DIRS, in their order.</summary>
        internal static IEnumerable<string> DataPaths(string path)
        {
            string dataDirs = Environment.GetEnvironmentVariable("XDG_DATA_DIRS");
            return (string.IsNullOrEmpty(dataDirs) ? "/usr/share" : dataDirs)
                .Split(':', StringSplitOptions.RemoveEmptyEntries)
                .Select(dir => Path.Combine(dir, path));
        }
    }

    /// <summary>Reads a desktop entry's [Desktop Entry] group.</summary>
    public class LinuxShortcutFactory : IShortcutFactory
    {
        /// <summary>The executable, the first word of Exec, quoted or not, and the arguments after it.</summary>
        internal static readonly Regex ExecWords = new Regex("^(\"(?<exe>[^\"]*)\"|(?<exe>\\S*))\\s*(?<args>.*)$");

        internal static Dictionary<string, string> Read(string shortcutPath)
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
            // The field codes of the arguments stand for files, of which there are none.
            Match exec = ExecWords.Match(entry.GetValueOrDefault("Exec", ""));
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

    /// <summary>
    /// The file type associations of Linux: the extension patterns (*.ext) that the shared MIME database
    /// ($XDG_DATA_DIRS/*/mime/globs2, lines weight:type:pattern) gives the MIME types of the desktop entries'
    /// MimeType= lists, each opened by those entries; Hidden entries are left out, NoDisplay ones still count.
    /// </summary>
    public static class LinuxFileTypes
    {
        public static List<FtaExtension> QueryAll(IEnumerable<string> desktopEntries)
        {
            var handlers = new Dictionary<string, List<FtaFileType>>();
            foreach (string path in desktopEntries)
            {
                Dictionary<string, string> entry = LinuxShortcutFactory.Read(path);
                if (entry.GetValueOrDefault("Hidden") == "true")
                {
                    continue;
                }
                Match exec = LinuxShortcutFactory.ExecWords.Match(entry.GetValueOrDefault("Exec", ""));
                var fileType = new FtaFileType
                {
                    Name = Path.GetFileName(path),
                    Description = entry.GetValueOrDefault("Name"),
                    Open = entry.GetValueOrDefault("Exec"),
                    OpenExecutable = exec.Groups["exe"].Value,
                    OpenArgs = exec.Groups["args"].Value
                };
                foreach (string type in entry.GetValueOrDefault("MimeType", "").Split(';', StringSplitOptions.RemoveEmptyEntries))
                {
                    (handlers.TryGetValue(type, out var fileTypes) ? fileTypes : handlers[type] = new List<FtaFileType>()).Add(fileType);
                }
            }
            // An extension goes with the first of its types that an entry opens, in the order of globs2 (heaviest first).
            var extensions = new Dictionary<string, FtaExtension>();
            foreach (string[] glob in LinuxShortcutEnumerator.DataPaths("mime/globs2").Where(File.Exists).SelectMany(File.ReadLines)
                .Where(line => !line.StartsWith("#")).Select(line => line.Split(':')).Where(glob => glob.Length > 2))
            {
                string type = glob[1], name = glob[2].TrimStart('*');
                if (handlers.ContainsKey(type) && Regex.IsMatch(glob[2], @"^\*\.[^*?\[]+$") && !extensions.ContainsKey(name))
                {
                    extensions[name] = new FtaExtension { ExtensionName = name, ContentType = type, PerceivedType = type.Split('/')[0], FileTypes = handlers[type] };
                }
            }
            return extensions.Values.ToList();
        }
    }
}
