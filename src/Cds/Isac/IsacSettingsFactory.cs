namespace Obrotro.Cds.Isac
{
    /// <summary>Gives the settings of the ICA stack control.</summary>
    public interface IIsacSettingsFactory
    {
    }

    public class IsacSettingsFactory : IIsacSettingsFactory
    {
    }
}
