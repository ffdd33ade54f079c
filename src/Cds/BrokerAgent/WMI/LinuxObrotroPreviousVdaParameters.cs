/*
 * Holds the previous set of VDA parameters as plain mutable fields behind
 * IObrotroPreviousVdaParameters, with one getter and setter pair per field and no validation,
 * conversion or change tracking. Strings default to null, numbers to 0 and flags to false until
 * assigned, and nothing here reads from or writes to any outside store.
 */
namespace Obrotro.Cds.BrokerAgent.WMI
{
    public class LinuxObrotroPreviousVdaParameters :
        IObrotroPreviousVdaParameters
    {
        /// <summary>
        /// Backs ObjectId, the only property without the Previous prefix.
        /// </summary>
        private string id;
        /// <summary>
        /// Backs PreviousProductEdition. Several properties, like this one, differ in name from
        /// their fields, so match them by the getter and setter bodies.
        /// </summary>
        private string edition;
        private string desktopId;
        private string licenseName;
        private string licensingModel;
        /// <summary>
        /// Kept as an unparsed string, so any text, including an invalid date, is stored as given.
        /// </summary>
        private string licenseBurninDate;
        private string licenseServerName;
        /// <summary>
        /// Any int is accepted, including negative values or values above 65535; it is exposed as
        /// PreviousLicenseServerport.
        /// </summary>
        private int licenseServerPort;
        private bool hasValidLicense;
        private string desktopKind;
        /// <summary>
        /// Arrays are reference types, so the setter stores the caller's array itself, and later
        /// changes to its elements show through the getter.
        /// </summary>
        private string[] desktopTags;
        private string desktopGroupName;
        private string desktopGroupId;
        private string farmName;
        /// <summary>
        /// Stored independently of farmName; nothing ties the two together.
        /// </summary>
        private string farmId;
        private string brokerVersion;
        private string desktopCatalogId;
        private string desktopCatalogName;
        /// <summary>
        /// This is an int rather than a bool, so values other than 0 and 1 are kept as given.
        /// </summary>
        private int isRegistered;
        /// <summary>
        /// Stored as text with no parsing, like the burn-in date.
        /// </summary>
        private string registeredTime;
        private string cbpVersion;
        private bool inHighAvailabilityMode;
        /// <summary>
        /// Name and id are independent fields; setting one does not update the other.
        /// </summary>
        private string hypervisorConnectionName;
        private string hypervisorConnectionId;
        private string assignmentType;
        private string agentOperationMode;
        private string brokeredSessionMode;
        private string registeredDdcFqdn;
        private bool imageOutOfDate;
        private string siteDiscoveryMethod;
        private string definedFeatures;
        /// <summary>
        /// Features are held as single strings and are not split into lists here.
        /// </summary>
        private string enabledFeatures;

        public string PreviousProductEdition
        {
            get { return edition; }
            set { edition = value; }
        }


        public string ObjectId
        {
            get { return id; }
            set { id = value; }
        }


        /// <summary>
        /// The property name uses a lower-case id, and it is backed by desktopId.
        /// </summary>
        public string PreviousDesktopid
        {
            get { return desktopId; }
            set { desktopId = value; }
        }


        public string PreviousProductLicenseName
        {
            get { return licenseName; }
            set { licenseName = value; }
        }


        public string PreviousLicensingModel
        {
            get { return licensingModel; }
            set { licensingModel = value; }
        }


        public string PreviousLicenseBurninDate
        {
            get { return licenseBurninDate; }
            set { licenseBurninDate = value; }
        }


        public string PreviousLicenseServerName
        {
            get { return licenseServerName; }
            set { licenseServerName = value; }
        }


        public int PreviousLicenseServerport
        {
            get { return licenseServerPort; }
            set { licenseServerPort = value; }
        }


        /// <summary>
        /// Defaults to false until set, and nothing here validates it.
        /// </summary>
        public bool PreviousHasValidLicense
        {
            get { return hasValidLicense; }
            set { hasValidLicense = value; }
        }


        public string PreviousDesktopKind
        {
            get { return desktopKind; }
            set { desktopKind = value; }
        }


        /// <summary>
        /// Returns the same array reference the setter stored, or null if it was never set.
        /// </summary>
        public string[] PreviousDesktopTags
        {
            get { return desktopTags; }
            set { desktopTags = value; }
        }


        public string PreviousDesktopGroupName
        {
            get { return desktopGroupName; }
            set { desktopGroupName = value; }
        }


        public string PreviousDesktopGroupId
        {
            get { return desktopGroupId; }
            set { desktopGroupId = value; }
        }


        public string PreviousFarmName
        {
            get { return farmName; }
            set { farmName = value; }
        }


        public string PreviousFarmId
        {
            get { return farmId; }
            set { farmId = value; }
        }


        public string PreviousBrokerVersion
        {
            get { return brokerVersion; }
            set { brokerVersion = value; }
        }


        public string PreviousDesktopCatalogId
        {
            get { return desktopCatalogId; }
            set { desktopCatalogId = value; }
        }


        public string PreviousDesktopCatalogName
        {
            get { return desktopCatalogName; }
            set { desktopCatalogName = value; }
        }


        /// <summary>
        /// Reads back exactly the int stored, so 2 stays 2.
        /// </summary>
        public int PreviousIsRegistered
        {
            get { return isRegistered; }
            set { isRegistered = value; }
        }


        public string PreviousRegisteredTime
        {
            get { return registeredTime; }
            set { registeredTime = value; }
        }


        public string PreviousCbpVersion
        {
            get { return cbpVersion; }
            set { cbpVersion = value; }
        }


        /// <summary>
        /// Like every bool field here it starts false, so an unset value cannot be told apart from
        /// an explicit false.
        /// </summary>
        public bool PreviousInHighAvailabilityMode
        {
            get { return inHighAvailabilityMode; }
            set { inHighAvailabilityMode = value; }
        }


        public string PreviousHypervisorConnectionName
        {
            get { return hypervisorConnectionName; }
            set { hypervisorConnectionName = value; }
        }


        public string PreviousHypervisorConnectionId
        {
            get { return hypervisorConnectionId; }
            set { hypervisorConnectionId = value; }
        }


        public string PreviousAssignmentType
        {
            get { return assignmentType; }
            set { assignmentType = value; }
        }


        public string PreviousAgentOperationMode
        {
            get { return agentOperationMode; }
            set { agentOperationMode = value; }
        }


        public string PreviousBrokeredSessionMode
        {
            get { return brokeredSessionMode; }
            set { brokeredSessionMode = value; }
        }


        public string PreviousRegisteredDdcFqdn
        {
            get { return registeredDdcFqdn; }
            set { registeredDdcFqdn = value; }
        }


        /// <summary>
        /// A plain flag; setting it has no other effect.
        /// </summary>
        public bool PreviousImageOutOfDate
        {
            get { return imageOutOfDate; }
            set { imageOutOfDate = value; }
        }


        public string PreviousSiteDiscoveryMethod
        {
            get { return siteDiscoveryMethod; }
            set { siteDiscoveryMethod = value; }
        }


        public string PreviousDefinedFeatures
        {
            get { return definedFeatures; }
            set { definedFeatures = value; }
        }


        /// <summary>
        /// Set independently of PreviousDefinedFeatures.
        /// </summary>
        public string PreviousEnabledFeatures
        {
            get { return enabledFeatures; }
            set { enabledFeatures = value; }
        }
    }
}
