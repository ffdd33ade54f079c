/*
 * Holds the current VDA parameters behind IObrotroVdaParameters as plain fields, each exposed by a
 * getter and setter that copy the value without checks. It carries the same fields as
 * LinuxObrotroPreviousVdaParameters under names without the Previous prefix, and nothing in either
 * class copies values between them. Unset strings read as null, numbers as 0 and flags as false.
 */
namespace Obrotro.Cds.BrokerAgent.WMI
{
    public class LinuxObrotroVdaParameters :
        IObrotroVdaParameters
    {
        /// <summary>
        /// Backs ObjectId; no format is required of it.
        /// </summary>
        private string id;
        /// <summary>
        /// Backs ProductEdition. The field names are shorter than the property names, so pair them
        /// by the accessor bodies.
        /// </summary>
        private string edition;
        private string desktopId;
        private string licenseName;
        private string licensingModel;
        /// <summary>
        /// Text only; a value that is not a valid date is stored unchanged.
        /// </summary>
        private string licenseBurninDate;
        private string licenseServerName;
        /// <summary>
        /// Exposed as LicenseServerport with no range check, so 0, negative values or values above
        /// 65535 are kept.
        /// </summary>
        private int licenseServerPort;
        private bool hasValidLicense;
        private string desktopKind;
        /// <summary>
        /// The setter keeps the caller's array reference rather than a copy, so later edits to that
        /// array change what DesktopTags returns.
        /// </summary>
        private string[] desktopTags;
        private string desktopGroupName;
        private string desktopGroupId;
        private string farmName;
        /// <summary>
        /// Held separately from farmName; changing one does not touch the other.
        /// </summary>
        private string farmId;
        private string brokerVersion;
        private string desktopCatalogId;
        private string desktopCatalogName;
        /// <summary>
        /// IsRegistered is an int, not a bool, and any int is stored, so -1 reads back as -1.
        /// </summary>
        private int isRegistered;
        /// <summary>
        /// Stored as a string with no time parsing or time zone handling.
        /// </summary>
        private string registeredTime;
        private string cbpVersion;
        private bool inHighAvailabilityMode;
        private string hypervisorConnectionName;
        /// <summary>
        /// Set independently of HypervisorConnectionName.
        /// </summary>
        private string hypervisorConnectionId;
        private string assignmentType;
        private string agentOperationMode;
        private string brokeredSessionMode;
        /// <summary>
        /// Any string is accepted; it is not resolved or checked as a host name.
        /// </summary>
        private string registeredDdcFqdn;
        private bool imageOutOfDate;
        private string siteDiscoveryMethod;
        /// <summary>
        /// Held as one string, not split into separate feature names.
        /// </summary>
        private string definedFeatures;
        private string enabledFeatures;

        public string ObjectId
        {
            get { return id; }
            set { id = value; }
        }


        public string ProductEdition
        {
            get { return edition; }
            set { edition = value; }
        }


        /// <summary>
        /// Note the lower-case id in Desktopid.
        /// </summary>
        public string Desktopid
        {
            get { return desktopId; }
            set { desktopId = value; }
        }


        public string ProductLicenseName
        {
            get { return licenseName; }
            set { licenseName = value; }
        }


        public string LicensingModel
        {
            get { return licensingModel; }
            set { licensingModel = value; }
        }


        public string LicenseBurninDate
        {
            get { return licenseBurninDate; }
            set { licenseBurninDate = value; }
        }


        public string LicenseServerName
        {
            get { return licenseServerName; }
            set { licenseServerName = value; }
        }


        public int LicenseServerport
        {
            get { return licenseServerPort; }
            set { licenseServerPort = value; }
        }


        /// <summary>
        /// Starts false, and assigning true triggers no validation.
        /// </summary>
        public bool HasValidLicense
        {
            get { return hasValidLicense; }
            set { hasValidLicense = value; }
        }


        public string DesktopKind
        {
            get { return desktopKind; }
            set { desktopKind = value; }
        }


        /// <summary>
        /// Null until assigned.
        /// </summary>
        public string[] DesktopTags
        {
            get { return desktopTags; }
            set { desktopTags = value; }
        }


        public string DesktopGroupName
        {
            get { return desktopGroupName; }
            set { desktopGroupName = value; }
        }


        public string DesktopGroupId
        {
            get { return desktopGroupId; }
            set { desktopGroupId = value; }
        }


        public string FarmName
        {
            get { return farmName; }
            set { farmName = value; }
        }


        public string FarmId
        {
            get { return farmId; }
            set { farmId = value; }
        }


        public string BrokerVersion
        {
            get { return brokerVersion; }
            set { brokerVersion = value; }
        }


        /// <summary>
        /// Catalog id and name are separate fields with no link between them.
        /// </summary>
        public string DesktopCatalogId
        {
            get { return desktopCatalogId; }
            set { desktopCatalogId = value; }
        }


        public string DesktopCatalogName
        {
            get { return desktopCatalogName; }
            set { desktopCatalogName = value; }
        }


        public int IsRegistered
        {
            get { return isRegistered; }
            set { isRegistered = value; }
        }


        public string RegisteredTime
        {
            get { return registeredTime; }
            set { registeredTime = value; }
        }


        public string CbpVersion
        {
            get { return cbpVersion; }
            set { cbpVersion = value; }
        }


        /// <summary>
        /// Not derived from any other field; only the setter changes it.
        /// </summary>
        public bool InHighAvailabilityMode
        {
            get { return inHighAvailabilityMode; }
            set { inHighAvailabilityMode = value; }
        }


        public string HypervisorConnectionName
        {
            get { return hypervisorConnectionName; }
            set { hypervisorConnectionName = value; }
        }


        public string HypervisorConnectionId
        {
            get { return hypervisorConnectionId; }
            set { hypervisorConnectionId = value; }
        }


        public string AssignmentType
        {
            get { return assignmentType; }
            set { assignmentType = value; }
        }


        public string AgentOperationMode
        {
            get { return agentOperationMode; }
            set { agentOperationMode = value; }
        }


        public string BrokeredSessionMode
        {
            get { return brokeredSessionMode; }
            set { brokeredSessionMode = value; }
        }


        public string RegisteredDdcFqdn
        {
            get { return registeredDdcFqdn; }
            set { registeredDdcFqdn = value; }
        }


        /// <summary>
        /// Starts false until set, so an unset value looks the same as an explicit false.
        /// </summary>
        public bool ImageOutOfDate
        {
            get { return imageOutOfDate; }
            set { imageOutOfDate = value; }
        }


        public string SiteDiscoveryMethod
        {
            get { return siteDiscoveryMethod; }
            set { siteDiscoveryMethod = value; }
        }


        public string DefinedFeatures
        {
            get { return definedFeatures; }
            set { definedFeatures = value; }
        }


        /// <summary>
        /// Independent of DefinedFeatures; setting one leaves the other as it was.
        /// </summary>
        public string EnabledFeatures
        {
            get { return enabledFeatures; }
            set { enabledFeatures = value; }
        }
    }
}
