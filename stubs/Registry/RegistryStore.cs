// Stand-in for the registry service of the Linux desktop machine, which is outside this project.
// Keys and values live in one text file (path from OBROTRO_REGISTRY_FILE, default
// /tmp/obrotro-registry.txt), one line per value: key path, value name, kind (DWord, QWord,
// String, MultiString), value. Key and value names are case-insensitive, as in the registry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Obrotro.Stubs.Registry
{
    public class RegistryStore
    {
        private static readonly object s_Lock = new object();
        private static RegistryStore s_Instance;
        private readonly string m_File;
        private readonly Dictionary<string, Dictionary<string, object>> m_Keys =
            new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase);

        public static RegistryStore Instance
        {
            get
            {
                lock (s_Lock)
                {
                    string file = Environment.GetEnvironmentVariable("OBROTRO_REGISTRY_FILE") ?? "/tmp/obrotro-registry.txt";
                    if (s_Instance == null || s_Instance.m_File != file)
                    {
                        s_Instance = new RegistryStore(file);
                    }
                    return s_Instance;
                }
            }
        }

        private RegistryStore(string file)
        {
            m_File = file;
            if (!File.Exists(file))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 1 && parts[0].Length > 0)
                {
                    CreateKey(parts[0]);
                }
                else if (parts.Length >= 4)
                {
                    Values(parts[0])[parts[1]] = Parse(parts[2], parts[3]);
                }
            }
        }

        private static object Parse(string kind, string text)
        {
            switch (kind)
            {
                case "DWord": return int.Parse(text, CultureInfo.InvariantCulture);
                case "QWord": return long.Parse(text, CultureInfo.InvariantCulture);
                case "MultiString": return text.Length == 0 ? new string[0] : text.Split('|');
                default: return text;
            }
        }

        private static string Format(object value, out string kind)
        {
            switch (value)
            {
                case int i: kind = "DWord"; return i.ToString(CultureInfo.InvariantCulture);
                case bool b: kind = "DWord"; return b ? "1" : "0";
                case Enum e: kind = "DWord"; return Convert.ToInt32(e, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                case long l: kind = "QWord"; return l.ToString(CultureInfo.InvariantCulture);
                case string[] list: kind = "MultiString"; return string.Join("|", list);
                default: kind = "String"; return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private Dictionary<string, object> Values(string path)
        {
            CreateKey(path);
            return m_Keys[path];
        }

        public bool KeyExists(string path)
        {
            lock (s_Lock) { return path.Length == 0 || m_Keys.ContainsKey(path); }
        }

        public void CreateKey(string path)
        {
            lock (s_Lock)
            {
                string part = "";
                foreach (string name in path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    part = part.Length == 0 ? name : part + "\\" + name;
                    if (!m_Keys.ContainsKey(part))
                    {
                        m_Keys[part] = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    }
                }
            }
        }

        public object GetValue(string path, string name)
        {
            lock (s_Lock)
            {
                return m_Keys.TryGetValue(path, out var values) && values.TryGetValue(name ?? "", out var value) ? value : null;
            }
        }

        public void SetValue(string path, string name, object value)
        {
            lock (s_Lock)
            {
                Format(value, out string kind);
                Values(path)[name ?? ""] = Parse(kind, Format(value, out kind));
                Save();
            }
        }

        public void DeleteValue(string path, string name)
        {
            lock (s_Lock)
            {
                if (m_Keys.TryGetValue(path, out var values) && values.Remove(name ?? ""))
                {
                    Save();
                }
            }
        }

        public void DeleteKeyTree(string path)
        {
            lock (s_Lock)
            {
                foreach (string key in m_Keys.Keys.Where(k => k.Equals(path, StringComparison.OrdinalIgnoreCase)
                    || k.StartsWith(path + "\\", StringComparison.OrdinalIgnoreCase)).ToList())
                {
                    m_Keys.Remove(key);
                }
                Save();
            }
        }

        private void Save()
        {
            var lines = new List<string>();
            foreach (var key in m_Keys)
            {
                lines.Add(key.Key);
                foreach (var value in key.Value)
                {
                    string text = Format(value.Value, out string kind);
                    lines.Add(key.Key + "\t" + value.Key + "\t" + kind + "\t" + text);
                }
            }
            File.WriteAllLines(m_File, lines);
        }
    }
}
