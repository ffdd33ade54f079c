/*
 * Writes and removes policy setting values in the local-machine registry abstraction, locating
 * each one through the [PolicySetting] attribute on a property found by reflection. The public
 * overloads funnel into the forms that take a Type and, for per-session paths, a session id that
 * defaults to the current process's session. SetSetting maps the given type onto one of three
 * accessor classes before looking up the property, while SetSettingLocalDefault uses the type it
 * is given; both then write through WriteToRegistry. CleanRegistry deletes the values named by
 * every attributed property. The session-key methods add or remove a GUID-to-session-id value
 * under a fixed key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Obrotro.Cds.BrokerAgent;
using Obrotro.Cds.BrokerAgent.Pal.Registry;
using Obrotro.Cds.BrokerAgent.Accessors;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Obrotro.GroupPolicy.Accessors
{
    public class LinuxPolicyWriter : IPolicyWriter
    {
        private const string CtxSessionKey = @"Software\Obrotro\Ica\Session\CtxSessions";
        /// <summary>
        /// Read once when the class is first used; the overloads without a session id all use it.
        /// </summary>
        private static readonly int CurrentSessionId = Process.GetCurrentProcess().SessionId;

        public void SetSetting(IPolicySettingsBase policySettings, string name, object value)
        {
            this.SetSetting(policySettings.GetType(), name, value);
        }

        public void SetSetting<T>(string name, object value) where T : IPolicySettingsBase
        {
            this.SetSetting(typeof(T), name, value);
        }

        public void SetSetting(Type policySettings, string name, object value)
        {
            this.SetSetting(policySettings, CurrentSessionId, name, value);
        }

        public void SetSetting(Type policySettings, int sessionId, string name, object value)
        {
            //Just adopt the legacy solution for now
            Type policySettingAccessors;
            // The tests run in this order, so a type assignable to more than one accessor
            // interface is treated as the first one matched. A type matching none is ignored
            // without writing anything or raising an error.
            if (typeof(IVdaParametersAccessors).IsAssignableFrom(policySettings) || policySettings == typeof(VdaParametersAccessors))
            {
                policySettingAccessors = typeof(VdaParametersAccessors);
            }
            else if(typeof(ISessionParametersAccessors).IsAssignableFrom(policySettings) || policySettings == typeof(SessionParametersAccessors))
            {
                policySettingAccessors = typeof(SessionParametersAccessors);
            }
            else if(typeof(IAgentParametersAccessors).IsAssignableFrom(policySettings) || policySettings == typeof(AgentParametersAccessors))
            {
                policySettingAccessors = typeof(AgentParametersAccessors);
            }
            else
            {
                return;
            }

            // GetInfo throws ArgumentException when no property matches the name, so an unknown
            // name never gets past this line.
            PropertyInfo prop = GetInfo(policySettingAccessors, name);
            if (prop?.DeclaringType == null)
            {
                return;
            }

            // The attribute supplies both the key path, which depends on the session id, and the
            // value name.
            PolicySettingsBase.PolicySettingAttribute attr = GetAttribute(prop);
            if (attr == null)
            {
                throw new ArgumentException("Could not find [PolicySetting] on: " + prop.DeclaringType.Name + "." + prop.Name, "name");
            }

            WriteToRegistry(prop, attr.FullPath(sessionId), attr.Value, value);
        }

        public void SetSettingLocalDefault(IPolicySettingsBase policySettings, string name, object value)
        {
            this.SetSettingLocalDefault(policySettings.GetType(), name, value);
        }

        public void SetSettingLocalDefault<T>(string name, object value) where T : IPolicySettingsBase
        {
            this.SetSettingLocalDefault(typeof(T), name, value);
        }

        public void SetSettingLocalDefault(Type policySettings, string name, object value)
        {
            // No accessor mapping is done here; the property is looked up directly on the given
            // type.
            PropertyInfo prop = GetInfo(policySettings, name);
            if (prop == null)
            {
                return;
            }

            PolicySettingsBase.PolicySettingAttribute attr = GetAttribute(prop);
            if (attr == null)
            {
                Tracer.Accessors.Error("Could not find [PolicySetting] on: {0}", prop.Name);
                throw new ArgumentException("Could not find [PolicySetting] on: " + prop.Name, "name");
            }

            // Writes to the attribute's local-default path, which takes no session id.
            WriteToRegistry(prop, attr.LocalDefaultPath, attr.Value, value);
        }

        /// <summary>
        /// Cleans up registry settings by deleting all values defined by the specified policy settings
        /// </summary>
        /// <param name="policySettings">policy settings to clean up</param>
        public void CleanRegistry(IPolicySettingsBase policySettings)
        {
            CleanRegistry(policySettings.GetType());
        }

        public void CleanRegistry<T>() where T : IPolicySettingsBase
        {
            CleanRegistry(typeof(T));
        }

        public void CleanRegistry(Type policySettings)
        {
            CleanRegistry(policySettings, CurrentSessionId);
        }

        public void CleanRegistry(Type policySettings, int sessionId)
        {
            // Only public instance properties are scanned, and those without a [PolicySetting]
            // attribute are skipped.
            IEnumerable<PropertyInfo> properties = policySettings.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);

            foreach (PropertyInfo prop in properties)
            {
                PolicySettingsBase.PolicySettingAttribute attr = GetAttribute(prop);
                if (attr != null)
                {
                    DeleteValueAndEmptyKeys(attr.Value, attr.FullPath(sessionId));
                    // The local-default value is left in place when the attribute sets
                    // SuppressLocalDefault.
                    if (!attr.SuppressLocalDefault)
                    {
                        DeleteValueAndEmptyKeys(attr.Value, attr.LocalDefaultPath);
                    }
                }
            }
        }

        private void DeleteValueAndEmptyKeys(string valueName, string path)
        {
            // Deletes only the named value. A missing key is skipped, and the key itself stays
            // even when it ends up empty.
            IRegistryKey key = new Registry().LocalMachine.OpenSubkey(path);
            if (key != null)
            {
                key.DeleteValue(valueName);
                // Clear the handle
                key.Close();                
            }
        }

        public void RereadSettings(IPolicySettingsBase policySettings)
        {
            policySettings.RereadSettings();
        }

        public void WriteSessionKey(Guid sessionKey, int sessionId)
        {
            // An empty GUID is rejected as if it were null, before the registry is touched.
            if (sessionKey == Guid.Empty)
            {
                throw new ArgumentNullException("sessionKey");
            }

            IRegistryKey key = new Registry().LocalMachine.CreateSubkey(CtxSessionKey);
            if (key == null)
            {
                throw new IOException(String.Format("CreateSubkey error: sessionId = {0}", sessionId));
            }

            // The value name is the GUID in the "B" format, wrapped in braces with hyphenated
            // groups, and the stored data is the session id.
            key.SetValue(sessionKey.ToString("B"), sessionId);
            key.Close();
        }

        public void DeleteSessionKey(Guid sessionKey)
        {
            if (sessionKey == Guid.Empty)
            {
                throw new ArgumentNullException("sessionKey");
            }

            // A missing key means there is nothing to delete, and no error is raised.
            IRegistryKey key = new Registry().LocalMachine.OpenSubkey(CtxSessionKey);
            if (key != null)
            {
                key.DeleteValue(sessionKey.ToString("B"));
                // Clear the handle
                key.Close();
            }
        }

        private static PropertyInfo GetInfo(Type policySettings, string name)
        {
            // An exact-name match is tried first. Only then does the loop accept a
            // case-insensitive match, so "enablex" finds a property named "EnableX".
            PropertyInfo prop = policySettings.GetProperty(name);
            if (prop != null)
            {
                return prop;
            }

            IEnumerable<PropertyInfo> properties = policySettings.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);

            foreach (PropertyInfo property in properties)
            {
                if (property.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return property;
                }
            }

            // throw ArgumentException after traversal
            throw new ArgumentException("Could not find property: " + policySettings.Name + "." + name, "name");
        }

        private static PolicySettingsBase.PolicySettingAttribute GetAttribute(PropertyInfo prop)
        {
            // Only attributes declared directly on the property count, and the first one is used.
            var attributes = prop.GetCustomAttributes(typeof(PolicySettingsBase.PolicySettingAttribute), false);
            if (attributes.Length <= 0)
            {
                return null;
            }

            return (PolicySettingsBase.PolicySettingAttribute)attributes[0];
        }

        private static void WriteToRegistry(PropertyInfo prop, string keyPath, string valueName, object value)
        {
            IRegistryKey key = new Registry().LocalMachine.CreateSubkey(keyPath);
            if (key == null)
            {
                // The exception message includes the key path, the value name and the value being
                // written.
                throw new IOException(String.Format("CreateSubkey error: keyPath = {0}, valueName = {1}, value = {2}",
                                                    keyPath, valueName, value));
            }

            // The finally block closes the key even when SetValue throws.
            try
            {
                key.SetValue(valueName, value);
            }
            finally
            {
                // Clear the handle
                key.Close();
            }
        }
    }

}
