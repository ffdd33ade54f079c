/*
 * Exposes VDA-level parameters through IVdaParametersAccessors by wrapping one
 * VdaParametersAccessors instance and forwarding each property read to it. The inner instance is
 * created in the constructor from a session id, a session key, or lock and cache settings, with
 * the argument passed through untouched. Current values and their Previous counterparts are
 * separate members of the inner object, each read independently, and nothing is cached or compared
 * here. Dispose and RereadSettings have empty bodies and never touch the inner object.
 */
using Obrotro.GroupPolicy.Accessors;
using System;
using System.Collections.Generic;
using uint8_t = System.Byte;

namespace Obrotro.Cds.BrokerAgent.Accessors
{
    /// <summary>
    /// Implements the interface purely by delegation; no member validates, defaults or converts a
    /// value, so nulls and empty sequences from the inner object reach callers unchanged.
    /// </summary>
    public class LinuxVdaParametersAccessors : IVdaParametersAccessors
    {
        /// <summary>
        /// Assigned exactly once in each constructor and never changed afterwards; every getter
        /// dereferences it, and because new never yields null it is set once construction
        /// completes.
        /// </summary>
        private VdaParametersAccessors m_VdaParametersAccessors;
        /// <summary>
        /// Any int, including zero or a negative id, is passed to VdaParametersAccessors without a
        /// check here.
        /// </summary>
        public LinuxVdaParametersAccessors(int sessionId)
        {
            m_VdaParametersAccessors = new VdaParametersAccessors(sessionId);
        }

        /// <summary>
        /// Keyed variant; the Guid is forwarded without inspection.
        /// </summary>
        public LinuxVdaParametersAccessors(Guid sessionKey)
        {
            m_VdaParametersAccessors = new VdaParametersAccessors(sessionKey);
        }

        /// <summary>
        /// Builds the inner accessor from the two settings alone, without any session identifier.
        /// </summary>
        public LinuxVdaParametersAccessors(LockSetting locking, CacheSetting caching)
        {
            m_VdaParametersAccessors = new VdaParametersAccessors(locking, caching);
        }

        /// <summary>
        /// No-op: the wrapped accessor is not disposed or released and the field stays set, so
        /// getters still forward after this has been called.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// No-op that triggers nothing on the inner object, so any refresh of values can only come
        /// from the inner accessor's own behaviour.
        /// </summary>
        public void RereadSettings()
        {
        }
        /// <summary>
        /// Each getter re-reads the inner member on every access rather than holding a value, so
        /// consecutive reads reflect the inner object's current state.
        /// </summary>
        public string BrokerVersion { get { return m_VdaParametersAccessors.BrokerVersion; } }
        public string DesktopCatalogId { get { return m_VdaParametersAccessors.DesktopCatalogId; } }
        public string DesktopCatalogName { get { return m_VdaParametersAccessors.DesktopCatalogName; } }
        public string FarmId { get { return m_VdaParametersAccessors.FarmId; } }
        public string FarmName { get { return m_VdaParametersAccessors.FarmName; } }
        public string DesktopGroupId { get { return m_VdaParametersAccessors.DesktopGroupId; } }
        public string DesktopGroupName { get { return m_VdaParametersAccessors.DesktopGroupName; } }
        public string DesktopKind { get { return m_VdaParametersAccessors.DesktopKind; } }
        public bool HasValidLicense { get { return m_VdaParametersAccessors.HasValidLicense; } }
        public int LicenseServerPort { get { return m_VdaParametersAccessors.LicenseServerPort; } }
        public string LicenseServerName { get { return m_VdaParametersAccessors.LicenseServerName; } }
        public string LicenseBurnInDate { get { return m_VdaParametersAccessors.LicenseBurnInDate; } }
        public string LicensingModel { get { return m_VdaParametersAccessors.LicensingModel; } }
        public string ProductLicenseName { get { return m_VdaParametersAccessors.ProductLicenseName; } }
        public string DesktopId { get { return m_VdaParametersAccessors.DesktopId; } }
        public string ProductEdition { get { return m_VdaParametersAccessors.ProductEdition; } }
        /// <summary>
        /// Registered and SiteDiscoveryMethod return the inner values unmapped, so their types here
        /// must match the inner members exactly.
        /// </summary>
        public RegisteredValues Registered { get { return m_VdaParametersAccessors.Registered; } }
        public SiteDiscoveryValues SiteDiscoveryMethod { get { return m_VdaParametersAccessors.SiteDiscoveryMethod; } }
        public string RegisteredTime { get { return m_VdaParametersAccessors.RegisteredTime; } }
        public IEnumerable<string> DesktopTags { get { return m_VdaParametersAccessors.DesktopTags; } }
        public string RegisteredDdcFqdn { get { return m_VdaParametersAccessors.RegisteredDdcFqdn; } }
        public bool InHighAvailabilityMode { get { return m_VdaParametersAccessors.InHighAvailabilityMode; } }
        public string IdentityLocation { get { return m_VdaParametersAccessors.IdentityLocation; } }
        public string AgentInstallFolder { get { return m_VdaParametersAccessors.AgentInstallFolder; } }
        public bool RemoteFxEnable { get { return m_VdaParametersAccessors.RemoteFxEnable; } }
        public CbpVersionEnum CbpVersion { get { return m_VdaParametersAccessors.CbpVersion; } }
        /// <summary>
        /// BrokeredSessionMode and the later SessionMode share the type BrokeredSessionMode but
        /// read two different inner members, so one cannot stand in for the other.
        /// </summary>
        public BrokeredSessionMode BrokeredSessionMode { get { return m_VdaParametersAccessors.BrokeredSessionMode; } }
        public AgentOperationalMode AgentOperationalMode { get { return m_VdaParametersAccessors.AgentOperationalMode; } }
        public string HypervisorConnectionName { get { return m_VdaParametersAccessors.HypervisorConnectionName; } }
        public string HypervisorConnectionId { get { return m_VdaParametersAccessors.HypervisorConnectionId; } }
        public string AssignmentType { get { return m_VdaParametersAccessors.AssignmentType; } }
        public bool ImageOutOfDate { get { return m_VdaParametersAccessors.ImageOutOfDate; } }
        /// <summary>
        /// The Previous block mirrors many current members one for one, each forwarding to its own
        /// Previous member of the inner object; the pairs are not linked here, so for example
        /// FarmId and PreviousFarmId can be equal or differ depending only on what the inner
        /// accessor reports.
        /// </summary>
        public string PreviousBrokerVersion { get { return m_VdaParametersAccessors.PreviousBrokerVersion; } }
        public string PreviousDesktopCatalogId { get { return m_VdaParametersAccessors.PreviousDesktopCatalogId; } }
        public string PreviousDesktopCatalogName { get { return m_VdaParametersAccessors.PreviousDesktopCatalogName; } }
        public string PreviousFarmId { get { return m_VdaParametersAccessors.PreviousFarmId; } }
        public string PreviousFarmName { get { return m_VdaParametersAccessors.PreviousFarmName; } }
        public string PreviousDesktopGroupId { get { return m_VdaParametersAccessors.PreviousDesktopGroupId; } }
        public string PreviousDesktopGroupName { get { return m_VdaParametersAccessors.PreviousDesktopGroupName; } }
        public string PreviousDesktopKind { get { return m_VdaParametersAccessors.PreviousDesktopKind; } }
        public bool PreviousHasValidLicense { get { return m_VdaParametersAccessors.PreviousHasValidLicense; } }
        public int PreviousLicenseServerPort { get { return m_VdaParametersAccessors.PreviousLicenseServerPort; } }
        public string PreviousLicenseServerName { get { return m_VdaParametersAccessors.PreviousLicenseServerName; } }
        public string PreviousLicenseBurnInDate { get { return m_VdaParametersAccessors.PreviousLicenseBurnInDate; } }
        public string PreviousLicensingModel { get { return m_VdaParametersAccessors.PreviousLicensingModel; } }
        public string PreviousProductLicenseName { get { return m_VdaParametersAccessors.PreviousProductLicenseName; } }
        public string PreviousDesktopId { get { return m_VdaParametersAccessors.PreviousDesktopId; } }
        public string PreviousProductEdition { get { return m_VdaParametersAccessors.PreviousProductEdition; } }
        public CbpVersionEnum PreviousCbpVersion { get { return m_VdaParametersAccessors.PreviousCbpVersion; } }
        public BrokeredSessionMode PreviousBrokeredSessionMode { get { return m_VdaParametersAccessors.PreviousBrokeredSessionMode; } }
        public string PreviousRegisteredTime { get { return m_VdaParametersAccessors.PreviousRegisteredTime; } }
        /// <summary>
        /// PreviousDesktopTags hands back the inner sequence reference with no snapshot taken here,
        /// the same way DesktopTags does.
        /// </summary>
        public IEnumerable<string> PreviousDesktopTags { get { return m_VdaParametersAccessors.PreviousDesktopTags; } }
        public string PreviousHypervisorConnectionName { get { return m_VdaParametersAccessors.PreviousHypervisorConnectionName; } }
        public string PreviousHypervisorConnectionId { get { return m_VdaParametersAccessors.PreviousHypervisorConnectionId; } }
        public string PreviousAssignmentType { get { return m_VdaParametersAccessors.PreviousAssignmentType; } }
        public bool PreviousImageOutOfDate { get { return m_VdaParametersAccessors.PreviousImageOutOfDate; } }
        public string PreviousRegisteredDdcFqdn { get { return m_VdaParametersAccessors.PreviousRegisteredDdcFqdn; } }
        /// <summary>
        /// The Pvd status, percent, error text and estimated-time members are each read by a
        /// separate call, so a caller reading several of them gets values that were not taken
        /// together in one step.
        /// </summary>
        public PvdStatus PvdStatus { get { return m_VdaParametersAccessors.PvdStatus; } }
        public int PvdPercentDone { get { return m_VdaParametersAccessors.PvdPercentDone; } }
        public string PvdErrorText { get { return m_VdaParametersAccessors.PvdErrorText; } }
        public int PvdEstimatedTimeToCompletion { get { return m_VdaParametersAccessors.PvdEstimatedTimeToCompletion; } }
        public BrokeredSessionMode SessionMode { get { return m_VdaParametersAccessors.SessionMode; } }
        public int MaxCredSecAlg { get { return m_VdaParametersAccessors.MaxCredSecAlg; } }
        public int NegCredSecAlg { get { return m_VdaParametersAccessors.NegCredSecAlg; } }
        /// <summary>
        /// Feature lists, current and previous, are returned as the inner sequences; Defined and
        /// Enabled are distinct members and nothing here checks one against the other.
        /// </summary>
        public IEnumerable<string> DefinedFeatures { get { return m_VdaParametersAccessors.DefinedFeatures; } }
        public IEnumerable<string> EnabledFeatures { get { return m_VdaParametersAccessors.EnabledFeatures; } }
        public IEnumerable<string> PreviousDefinedFeatures { get { return m_VdaParametersAccessors.PreviousDefinedFeatures; } }
        public IEnumerable<string> PreviousEnabledFeatures { get { return m_VdaParametersAccessors.PreviousEnabledFeatures; } }
    }
}
