/*
 * Defines the enumerations that the registry-backed accessor properties return. Several have a
 * single zero member, so a stored value outside it has no named member.
 */
namespace Obrotro.Cds.BrokerAgent.Accessors
{
    // Values the agent and the ICA stack keep in the registry, read through the accessors.

    public enum RegisteredValues
    {
        Unregistered = 0,
        /// <summary>
        /// BrokerAgent.Register writes this as the integer 1 under the "Registered" setting after a
        /// controller accepts.
        /// </summary>
        Registered = 1
    }

    public enum SiteDiscoveryValues
    {
        None = 0,
        Registry = 1,
        ActiveDirectory = 2
    }

    public enum AgentOperationalMode
    {
        Normal = 0
    }

    public enum PvdStatus
    {
        None = 0
    }

    public enum CbpVersionEnum
    {
        CBPv1 = 0,
        CBPv1_5 = 1
    }

    public enum BrokeredSessionMode
    {
        Unknown = 0
    }

    public enum Encryption_Level
    {
        ENC_NONE = 0
    }

    public enum Ip_Address_Family
    {
        INVALID = 0
    }

    public enum Protocol
    {
        PROT_NONE = 0
    }

    public enum Enum_CTX_Shadow
    {
        SHADOW_DEFAULT = 0
    }

    public enum App_State
    {
        STATE_FAILED = 0
    }

    public enum Session_State
    {
        STATE_NONE = 0
    }

    public enum Connection_Mode
    {
        CONN_MODE_UNKNOWN = 0
    }
}
