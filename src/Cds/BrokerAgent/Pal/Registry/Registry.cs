/*
 * Presents the registry store behind the IRegistry interfaces, with each key being nothing more
 * than a backslash-separated path. Navigation builds paths with Combine, while value reads, writes
 * and deletes go to the store with the key's own path. LocalMachine is the root, whose path is
 * empty.
 */
using Obrotro.Stubs.Registry;

namespace Obrotro.Cds.BrokerAgent.Pal.Registry
{
    public interface IRegistryKey
    {
        IRegistryKey OpenSubkey(string name);
        IRegistryKey CreateSubkey(string name);
        object GetValue(string name);
        void SetValue(string name, object value);
        void DeleteValue(string name);
        void DeleteSubkeyTree(string name);
        void Close();
    }

    public interface IRegistry
    {
        IRegistryKey LocalMachine { get; }
    }

    public interface IRegistryFactory
    {
        IRegistry NewInstance();
    }

    /// <summary>The machine's registry, as the Linux agent reads it from the registry store.</summary>
    public class Registry : IRegistry
    {
        /// <summary>
        /// Returns a new root key on every read; all of them share the one store.
        /// </summary>
        public IRegistryKey LocalMachine { get { return new RegistryKey(""); } }
    }

    public class RegistryFactory : IRegistryFactory
    {
        public IRegistry NewInstance()
        {
            return new Registry();
        }
    }

    internal class RegistryKey : IRegistryKey
    {
        private readonly string m_Path;

        internal RegistryKey(string path)
        {
            m_Path = path;
        }

        private string Combine(string name)
        {
            name = (name ?? "").Trim('\\');
            // Examples: the root plus "\Obrotro\" gives "Obrotro"; "Software" plus "Obrotro" gives
            // "Software\Obrotro"; a null or empty name gives this key's own path.
            return m_Path.Length == 0 ? name : name.Length == 0 ? m_Path : m_Path + "\\" + name;
        }

        public IRegistryKey OpenSubkey(string name)
        {
            string path = Combine(name);
            // Returns null, not an empty key, when the store has no key at that path.
            return RegistryStore.Instance.KeyExists(path) ? new RegistryKey(path) : null;
        }

        public IRegistryKey CreateSubkey(string name)
        {
            string path = Combine(name);
            RegistryStore.Instance.CreateKey(path);
            return new RegistryKey(path);
        }

        public object GetValue(string name)
        {
            return RegistryStore.Instance.GetValue(m_Path, name);
        }

        public void SetValue(string name, object value)
        {
            RegistryStore.Instance.SetValue(m_Path, name, value);
        }

        public void DeleteValue(string name)
        {
            RegistryStore.Instance.DeleteValue(m_Path, name);
        }

        public void DeleteSubkeyTree(string name)
        {
            RegistryStore.Instance.DeleteKeyTree(Combine(name));
        }

        /// <summary>
        /// There is nothing to release, since a key holds only its path.
        /// </summary>
        public void Close()
        {
        }
    }
}
