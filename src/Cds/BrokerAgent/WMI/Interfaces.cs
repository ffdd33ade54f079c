/*
 * Declares the objects the agent exposes through WMI and the helper that publishes them. The
 * factory makes each object. IWmiHelper then publishes or revokes objects that carry an ObjectId,
 * and fires registration events, which are a separate type holding only an integer event type. The
 * current and previous VDA parameter sets are parallel property bags.
 */
namespace Obrotro.Cds.BrokerAgent.WMI
{
    public interface IObrotroWmiObject
    {
        /// <summary>
        /// Shared by every publishable object, which gives Publish and Revoke a common type to
        /// accept.
        /// </summary>
        string ObjectId { get; set; }
    }

    /// <summary>
    /// Mostly strings. The exceptions are LicenseServerport and IsRegistered as ints,
    /// HasValidLicense, InHighAvailabilityMode and ImageOutOfDate as bools, and DesktopTags as an
    /// array.
    /// </summary>
    public interface IObrotroVdaParameters : IObrotroWmiObject
    {
        string ProductEdition { get; set; }
        string Desktopid { get; set; }
        string ProductLicenseName { get; set; }
        string LicensingModel { get; set; }
        string LicenseBurninDate { get; set; }
        string LicenseServerName { get; set; }
        int LicenseServerport { get; set; }
        bool HasValidLicense { get; set; }
        string DesktopKind { get; set; }
        string[] DesktopTags { get; set; }
        string DesktopGroupName { get; set; }
        string DesktopGroupId { get; set; }
        string FarmName { get; set; }
        string FarmId { get; set; }
        string BrokerVersion { get; set; }
        string DesktopCatalogId { get; set; }
        string DesktopCatalogName { get; set; }
        int IsRegistered { get; set; }
        string RegisteredTime { get; set; }
        string CbpVersion { get; set; }
        bool InHighAvailabilityMode { get; set; }
        string HypervisorConnectionName { get; set; }
        string HypervisorConnectionId { get; set; }
        string AssignmentType { get; set; }
        string AgentOperationMode { get; set; }
        string BrokeredSessionMode { get; set; }
        string RegisteredDdcFqdn { get; set; }
        bool ImageOutOfDate { get; set; }
        string SiteDiscoveryMethod { get; set; }
        string DefinedFeatures { get; set; }
        string EnabledFeatures { get; set; }
    }

    /// <summary>
    /// Each member mirrors a member of IObrotroVdaParameters, with the same type and the same name
    /// prefixed by Previous, so a change to one interface needs the matching change here to keep
    /// them parallel.
    /// </summary>
    public interface IObrotroPreviousVdaParameters : IObrotroWmiObject
    {
        string PreviousProductEdition { get; set; }
        string PreviousDesktopid { get; set; }
        string PreviousProductLicenseName { get; set; }
        string PreviousLicensingModel { get; set; }
        string PreviousLicenseBurninDate { get; set; }
        string PreviousLicenseServerName { get; set; }
        int PreviousLicenseServerport { get; set; }
        bool PreviousHasValidLicense { get; set; }
        string PreviousDesktopKind { get; set; }
        string[] PreviousDesktopTags { get; set; }
        string PreviousDesktopGroupName { get; set; }
        string PreviousDesktopGroupId { get; set; }
        string PreviousFarmName { get; set; }
        string PreviousFarmId { get; set; }
        string PreviousBrokerVersion { get; set; }
        string PreviousDesktopCatalogId { get; set; }
        string PreviousDesktopCatalogName { get; set; }
        int PreviousIsRegistered { get; set; }
        string PreviousRegisteredTime { get; set; }
        string PreviousCbpVersion { get; set; }
        bool PreviousInHighAvailabilityMode { get; set; }
        string PreviousHypervisorConnectionName { get; set; }
        string PreviousHypervisorConnectionId { get; set; }
        string PreviousAssignmentType { get; set; }
        string PreviousAgentOperationMode { get; set; }
        string PreviousBrokeredSessionMode { get; set; }
        string PreviousRegisteredDdcFqdn { get; set; }
        bool PreviousImageOutOfDate { get; set; }
        string PreviousSiteDiscoveryMethod { get; set; }
        string PreviousDefinedFeatures { get; set; }
        string PreviousEnabledFeatures { get; set; }
    }

    public interface IObrotroVersionInformation : IObrotroWmiObject
    {
        /// <summary>
        /// Holds the version information as one XML string rather than as separate properties.
        /// </summary>
        string VdaVersionInformationXml { get; set; }
    }

    /// <summary>
    /// Does not extend IObrotroWmiObject, so it can only be fired, not published or revoked.
    /// </summary>
    public interface IObrotroVdaRegistrationEvent
    {
        int EventType { get; set; }
    }

    public interface IObrotroWmiObjectFactory
    {
        IObrotroVdaParameters CreateObrotroVdaParameters();
        IObrotroPreviousVdaParameters CreateObrotroPreviousVdaParameters();
        IObrotroVersionInformation CreateObrotroVersionInformation();
        /// <summary>
        /// The only factory method that takes an argument: the kind of registration the event
        /// describes.
        /// </summary>
        IObrotroVdaRegistrationEvent CreateObrotroVdaRegistrationEvent(VdaRegistrationType type);
    }

    public interface IWmiHelper
    {
        void Fire(IObrotroVdaRegistrationEvent evt);
        void Publish(IObrotroWmiObject obj);
        void Revoke(IObrotroWmiObject obj);
    }

    public enum VdaRegistrationType
    {
        /// <summary>
        /// Declaration order gives Registered the value 0 and Unregistered the value 1.
        /// </summary>
        Registered,
        Unregistered
    }
}
