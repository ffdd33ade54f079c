namespace Obrotro.Cds.Util
{
    /// <summary>Tells how much memory the agent uses.</summary>
    public interface IMemoryUsage
    {
    }

    public class MemoryUsage : IMemoryUsage
    {
    }
}
