namespace Obrotro.Cds.ShortcutDiscovery
{
    /// <summary>Lists the start menu shortcuts of the machine.</summary>
    public interface IShortcutEnumerator
    {
    }

    /// <summary>Reads one shortcut.</summary>
    public interface IShortcutFactory
    {
    }

    public class LinuxShortcutEnumerator : IShortcutEnumerator
    {
    }

    public class LinuxShortcutFactory : IShortcutFactory
    {
    }
}
