namespace Obrotro.Cds.Isac
{
    /// <summary>Gives the settings of the ICA stack control.</summary>
    public interface IIsacSettingsFactory
    {
        /// <summary>The ICA stack library the stack control loads.</summary>
        string LibraryPath { get; }
    }

    public class IsacSettingsFactory : IIsacSettingsFactory
    {
        /// <summary>OBROTRO_ISAC_LIB, or the library's installed path.</summary>
        public string LibraryPath
        {
            get { return System.Environment.GetEnvironmentVariable("OBROTRO_ISAC_LIB") ?? NativeMethods.Isac_Lib; }
        }
    }
}
