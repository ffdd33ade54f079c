/*
 * Declares the contracts for reading and writing group policy settings. Two enums carry the
 * locking and caching choices. A base settings interface can reread its values. A writer sets
 * values and local defaults and cleans the registry for a settings class. A factory creates four
 * kinds of parameter accessor. The writer names its target settings class in several ways, and
 * every factory method takes a session id, a session key Guid, or a LockSetting together with a
 * CacheSetting.
 */
using System;
using Obrotro.Cds.BrokerAgent.Accessors;

namespace Obrotro.GroupPolicy.Accessors
{
    /// <summary>Whether reading a policy setting of a user phase holds the policy lock.</summary>
    public enum LockSetting
    {
        Default,
        None,
        User
    }

    /// <summary>When the settings are read from the registry and kept.</summary>
    public enum CacheSetting
    {
        Default,
        NoCache,
        Cache,
        Preload
    }

    public interface IPolicySettingsBase
    {
        void RereadSettings();
    }

    public interface IPolicyWriter
    {
        /// <summary>
        /// The settings class is named by instance, by generic type argument or by Type. The same
        /// three forms recur for local defaults and registry cleanup, while rereading takes an
        /// instance only.
        /// </summary>
        void SetSetting(IPolicySettingsBase policySettings, string name, object value);
        void SetSetting<T>(string name, object value) where T : IPolicySettingsBase;
        void SetSetting(Type policySettings, string name, object value);
        /// <summary>
        /// Only SetSetting and CleanRegistry have a form that also takes a session id.
        /// </summary>
        void SetSetting(Type policySettings, int sessionId, string name, object value);
        void SetSettingLocalDefault(IPolicySettingsBase policySettings, string name, object value);
        void SetSettingLocalDefault<T>(string name, object value) where T : IPolicySettingsBase;
        void SetSettingLocalDefault(Type policySettings, string name, object value);
        void CleanRegistry(IPolicySettingsBase policySettings);
        void CleanRegistry<T>() where T : IPolicySettingsBase;
        void CleanRegistry(Type policySettings);
        void CleanRegistry(Type policySettings, int sessionId);
        void RereadSettings(IPolicySettingsBase policySettings);
        void WriteSessionKey(Guid sessionKey, int sessionId);
        void DeleteSessionKey(Guid sessionKey);
    }

    public interface IPolicySettingsFactory
    {
        /// <summary>
        /// Each of the four accessor kinds has the same three creation overloads: by session id, by
        /// session key, or by a lock and cache choice with neither session form.
        /// </summary>
        ISessionParametersAccessors CreateSessionParametersAccessor(int sessionId);
        ISessionParametersAccessors CreateSessionParametersAccessor(Guid sessionKey);
        ISessionParametersAccessors CreateSessionParametersAccessor(LockSetting locking, CacheSetting caching);
        IVdaParametersAccessors CreateVdaParametersAccessors(int sessionId);
        IVdaParametersAccessors CreateVdaParametersAccessors(Guid sessionKey);
        IVdaParametersAccessors CreateVdaParametersAccessors(LockSetting locking, CacheSetting caching);
        IAgentParametersAccessors CreateAgentParametersAccessors(int sessionId);
        IAgentParametersAccessors CreateAgentParametersAccessors(Guid sessionKey);
        IAgentParametersAccessors CreateAgentParametersAccessors(LockSetting locking, CacheSetting caching);
        IVirtualDesktopAgentAccessors CreateVirtualDesktopAgentAccessors(int sessionId);
        IVirtualDesktopAgentAccessors CreateVirtualDesktopAgentAccessors(Guid sessionKey);
        IVirtualDesktopAgentAccessors CreateVirtualDesktopAgentAccessors(LockSetting locking, CacheSetting caching);
    }
}
