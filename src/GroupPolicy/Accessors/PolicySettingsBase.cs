using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Obrotro.Cds.BrokerAgent.Pal.Registry;
using System.ComponentModel;
using System.Security.Permissions;

namespace Obrotro.GroupPolicy.Accessors
{
    /// <summary>
    /// Provides settings access with locking and caching. May monitor multiple policy roots
    /// </summary>
    public abstract partial class PolicySettingsBase : INotifyPropertyChanged, IPolicySettingsBase, IDisposable
    {
        /// <summary>
        /// Specifies a registry phase. Different phases can be associated with different registry roots.
        /// </summary>
        protected internal enum Phase
        {
            None,
            Machine,
            Session,
            User,
        }

        /// <summary>
        /// Identifies the phase and defaults used for reading settings
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        protected internal sealed class PolicySettingAttribute : Attribute
        {
            string _path;
            string _value;
            string _basePath = "Software\\Policies\\Obrotro\\";

            public PolicySettingAttribute()
            {
                SuppressErrors = true;
            }

            /// <summary>The phase that is used when reading the registry watch roots</summary>
            // Each phase has a different root, e.g.:
            // Root
            // Root\<sessionId>\User
            // Root\<sessionId>\Connection
            public Phase Phase { get; set; }

            /// <summary>Path below the root.</summary>
            public String Path
            {
                get => _path;
                set
                {
                    if (value == null)
                        value = string.Empty;
                    if (value.Length > MaxPathLength)
                        throw new ArgumentException(string.Format("Maximum length for a registry key is {0} characters", MaxPathLength));
                    _path = value;
                }
            }

            /// <summary>Value at the path</summary>
            public String Value
            {
                get => _value;
                set
                {
                    if (string.IsNullOrEmpty(value))
                        throw new ArgumentNullException("value");
                    if (value.Length >= MaxValueLength)
                        throw new ArgumentException(string.Format("Maximum length for a registry value is {0}k characters", MaxValueLength / 1024));
                    _value = value;
                }
            }

            /// <summary>Suppress any errors accessing the key, returning default</summary>
            public bool SuppressErrors { get; set; }

            /// <summary>Suppress fallback to default in SOFTWARE\Obrotro\GroupPolicy\Defaults</summary>
            public bool SuppressLocalDefault { get; set; }

            public object Default { get; set; }

            public String BasePath
            {
                get => _basePath;
                set
                {
                    _basePath = value;
                    if (!_basePath.EndsWith("\\", StringComparison.OrdinalIgnoreCase))
                        _basePath += "\\";
                }
            }

            // Passing in the defaultValue avoids having to ask the attribute for the proper type
            // because knowing the type is more convenient at the callsite (and it's not our code running there)
            internal T ReadFromRegistry<T>(T defaultValue, int sessionId, out PolicyResult policyResult)
            {
                Tracer.Accessors.Entry(Accessibility.Public, "PolicySettingAttribute", "ReadFromRegistry");
                Tracer.Accessors.Info("PolicySettingAttribute::ReadFromRegistry: defaultValue = {0}, SessionID= {1}",
                    defaultValue, sessionId);

                policyResult = PolicyResult.EnabledGpo;
                var key = new Registry().LocalMachine.OpenSubkey(FullPath(sessionId));
                if (key != null)
                {
                    var value = key.GetValue(Value);
                    key.Close();
                    if (value != null)
                        return (T)value;
                }
                else
                    Tracer.Accessors.Error("PolicySettingAttribute::ReadFromRegistry: Failed to open registry key {0}", FullPath(sessionId));

                policyResult = PolicyResult.Default;
                return defaultValue;
            }


            internal String FullPath()
            {
                return FullPath(_currentSessionId);
            }

            internal String FullPath(int sessionId)
            {
                switch (Phase)
                {
                    case Phase.Machine:
                        return BasePath + Path;
                    case Phase.Session:
                        return $"{BasePath}{sessionId}\\Connection\\{Path}";
                    case Phase.User:
                        return $"{BasePath}{sessionId}\\User\\{Path}";
                    default:
                        throw new InvalidOperationException();
                }
            }

            internal String LocalDefaultPath => "Software\\Obrotro\\GroupPolicy\\Defaults\\" + Path;

            static object Convert(Microsoft.Win32.RegistryValueKind type, byte[] data)
            {
                switch (type)
                {
                    case Microsoft.Win32.RegistryValueKind.String:
                    case Microsoft.Win32.RegistryValueKind.ExpandString:
                        return Encoding.Unicode.GetString(data).TrimEnd('\0');
                    case Microsoft.Win32.RegistryValueKind.DWord:
                        return BitConverter.ToInt32(data, 0);
                    case Microsoft.Win32.RegistryValueKind.QWord:
                        return BitConverter.ToInt64(data, 0);
                    case Microsoft.Win32.RegistryValueKind.MultiString:
                        return Encoding.Unicode.GetString(data, 0, data.Length - 4).Split('\0', StringSplitOptions.None);
                    default:
                        return data;
                }
            }

            static void CheckResult(int result)
            {
                // 5 is ERROR_ACCESS_DENIED
                if (result == 5)
                    throw new UnauthorizedAccessException();
            }

            /// <summary>
            /// Gets the system session id - note this does not change over the lifetime of the process so it can be cached
            /// By putting the cache here, should someone like to add more attributes, the value does not need to be computed more than once.
            /// </summary>
            static readonly int _currentSessionId = Process.GetCurrentProcess().SessionId;
        }

        /// <summary>
        /// Handles locking and unlocking around registry read operations
        /// </summary>
        internal partial class PolicyLock : IDisposable
        {
            readonly IntPtr _userHandle = IntPtr.Zero;
            readonly IntPtr _machineHandle = IntPtr.Zero;

            public PolicyLock(params Phase[] phases)
            {
                Tracer.Accessors.Entry(Accessibility.Public, "PolicySettingsBase", "PolicyLock");
                if (phases.Any(p => p == Phase.User))
                {
                    Tracer.Accessors.Info("PolicySettingsBase::PolicyLock Phase.User, acquring lock");
                    Tracer.Accessors.Info("PolicySettingsBase::PolicyLock Phase.User, got lock");
                    if (_userHandle == IntPtr.Zero)
                    {
                        Tracer.Accessors.Error("Failed to acquire user policy lock", Marshal.GetLastWin32Error());
                        throw new COMException("Failed to acquire user policy lock", Marshal.GetLastWin32Error());
                    }
                }
                if (phases.Any(p => p == Phase.Machine))
                {
                    Tracer.Accessors.Info("PolicySettingsBase::PolicyLock Phase.Machine, acquring lock");
                    Tracer.Accessors.Info("PolicySettingsBase::PolicyLock Phase.Machine, got lock");
                    if (_machineHandle == IntPtr.Zero)
                    {
                        Tracer.Accessors.Error("Failed to acquire machine policy lock", Marshal.GetLastWin32Error());
                        throw new COMException("Failed to acquire machine policy lock", Marshal.GetLastWin32Error());
                    }
                }
                Tracer.Accessors.Exit(Accessibility.Public, "PolicySettingsBase", "PolicyLock");
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            ~PolicyLock()
            {
                Dispose(false);
            }
        }

        /*************************************************************************************************/

        // 255 is the max path length in the registry when using API calls.
        const int MaxPathLength = 255;
        // When reading a key you provide the length of the value.
        // This can be discovered, but still requires a second (registry) call. We're not doing that.
        const int MaxValueLength = 16 * 1024;

        // A dictionary of PolicySettingAttribute(s) added during Default reads on startup. The key is the property name.
        readonly Dictionary<string, PolicySettingAttribute> _attributes = new Dictionary<string, PolicySettingAttribute>();

        readonly HashSet<Phase> _phases = new HashSet<Phase>();

        readonly List<string> _changedProperties = new List<string>();

        EventWaitHandle _exitHandle;

        Thread _updateThread;

        Guid _explicitSessionKey;
        bool _disposed;

        // The values of these properties determine if its safe to both cache and lock
        // for all other keys. The values can be changed based on settings' Phase.
        // Settings in the Init method in a derived class overwrite these values
        protected int? ExplicitSession { get; set; }

        protected Guid ExplicitSessionKey
        {
            get => _explicitSessionKey;
            set
            {
                _explicitSessionKey = value;
                ExplicitSession = ConvertToSessionId(value);
            }
        }

        protected LockSetting Locking { get; set; }
        protected CacheSetting Caching { get; set; }

        protected PolicySettingsBase()
        {
            ActualSettings = new PropertyBag(this);
            DefaultSettings = new PropertyBag(this);
            ReadDefaults();
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected void Init()
        {
            // By default if no phase is provided the phase is None.
            // If ANY setting's base path lies below Software\Policies this becomes a machine scope setting.
            bool hasMachineScope = !ExplicitSession.HasValue &&
                                   _attributes.Values.Any(a => a.BasePath.StartsWith("Software\\Policies", StringComparison.OrdinalIgnoreCase));

            if (Locking == LockSetting.Default)
                Locking = hasMachineScope ? LockSetting.User : LockSetting.None;

            if (Caching == CacheSetting.Default)
                Caching = hasMachineScope && !ExplicitSession.HasValue ? CacheSetting.Cache : CacheSetting.NoCache;

            PreloadSettings();

            if (Caching == CacheSetting.Cache)
                PropertyChanged += (s, args) => _changedProperties.Add(args.PropertyName);
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add => ActualSettings.PropertyChanged += value;
            remove => ActualSettings.PropertyChanged -= value;
        }

        // called when an event (or set) finishes
        public event EventHandler<PropertyChangeCompletedEventArgs> PropertyChangeCompleted;

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected T FindSetting<T>(string name)
        {
            PolicyResult ignoreResult;
            return FindSettingWithResult<T>(name, out ignoreResult);
        }

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected T FindSettingWithResultUnchecked<T>(string name, out PolicyResult policyResult) 
        {
            if (Caching == CacheSetting.Cache && ActualSettings.ContainsKey(name))
            {
                policyResult = PolicyResult.Cache;
                return ActualSettings.Get<T>(name);
            }

            var attr = _attributes[name];

            PolicyLock policyLock = null;
            try
            {
                if (Locking == LockSetting.User)
                    policyLock = new PolicyLock(attr.Phase);

                // This registry read will contain the data in the correct Phase (and watch path)
                var value = ReadFromRegistry<T>(name, attr, out policyResult);
                
                if (Caching == CacheSetting.Cache)
                    ActualSettings.Set(name, value, emitChangeEvent: false);

                return value;
            }
            catch (Exception ex)
            {
                Tracer.Accessors.Error("GroupPolicy.Accessors: Error reading: {0} {1}", name, ex.ToString());

                if (!attr.SuppressErrors)
                    throw;

                // swallow the exception and return the default
                policyResult = PolicyResult.Default;
                return DefaultSettings.Get<T>(name);
            }
            finally
            {
                policyLock?.Dispose();
            }
        }

        // This variation allows us to get information on the configuration state of the setting
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public T FindSettingWithResult<T>(string name, out PolicyResult policyResult)
        {
            T toReturn = FindSettingWithResultUnchecked<T>(name, out policyResult);

            // When an explicit session is provided check to make sure it's the
            // same session, if not the connection may have reconnected or
            // disconnected, in either case the session is no longer valid
            if (ExplicitSessionKey != Guid.Empty)
            {
                if (ExplicitSession.HasValue)
                {
                    var currentSessionKey = ReadSessionKeyFromSessionId(ExplicitSession.Value);
                    if (currentSessionKey != ExplicitSessionKey)
                        throw new InvalidOperationException("The Session is no longer valid");
                }
            }

            return toReturn;
        }

        protected PropertyBag DefaultSettings { get; set; }
        protected PropertyBag ActualSettings { get; set; }

        // Compute the default values using reflection and the PolicySettingAttribute
        void ReadDefaults()
        {
            // All the derived properties are publicly readable
            // Static properties are excluded
            var properties = GetType().GetProperties(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);

            foreach (var property in properties)
            {
                var attr = FindAttribute(property);
                if (attr == null)
                    continue; // not a policy setting

                // Store properties so they can be quickly read based on their property name
                _attributes[property.Name] = attr;
                _phases.Add(attr.Phase);

                // boolean on/off needs to be stored as an int
                if (property.PropertyType != typeof(bool))
                    DefaultSettings.Set(property.Name, attr.Default);
                else
                    DefaultSettings.Set(property.Name, (bool)(attr.Default ?? false) ? 1 : 0); // bool --> int need a conversion
            }
        }

        // Make this a static method so it can be used in tests if needed
        static PolicySettingAttribute FindAttribute(PropertyInfo prop)
        {
            // Look for our attribute on the SettingName property (If present we concider this a real setting)
            var array = prop.GetCustomAttributes(typeof(PolicySettingAttribute), false);

            // no attribute or duplicates
            if (array.Length != 1)
                return null;

            return (PolicySettingAttribute)array[0];
        }

        // Multi-Phase settings may monitor one or more registry location.
        // A PolicyLock may consist of multiple locks.
        void PreloadSettings()
        {
            PolicyLock policyLock = null;
            try
            {
                // Only cache the settings at construction time.
                if (Caching != CacheSetting.Preload)
                    return;

                if (Locking == LockSetting.User)
                    policyLock = new PolicyLock(_phases.ToArray());

                // Pre-load settings
                foreach (string prop in DefaultSettings.Keys)
                {
                    var attr = _attributes[prop];
                    PolicyResult ignoreResult; // don't care about the result ref from the preload, just about the settings
                    var val = ReadFromRegistry<object>(prop, attr, out ignoreResult);
                    ActualSettings.Set(prop, val, false);
                }

                // Post Condition: ActualSettings.KeyCount == DefaultSettings.KeyCount after this

                Caching = CacheSetting.Cache;
            }
            finally
            {
                try
                {
                    ListenForUpdates();
                }
                finally
                {
                    policyLock?.Dispose();
                }
            }
        }

        static int ConvertToSessionId(Guid sessionKey)
        {
            if (sessionKey == Guid.Empty)
                throw new ArgumentNullException("sessionKey");

            // The following is a quick but hack approach to mapping session key to session id
            var registryKey = new Registry().LocalMachine;

            if (registryKey == null)
            {
                throw new ArgumentException("Registry.LocalMachine is NULL");
            }

            var handle = registryKey.OpenSubkey(CtxSessionKey);
            if (handle == null)
                throw new ArgumentException(string.Format("Could not open key {0}", CtxSessionKey), nameof(CtxSessionKey));
            var keyName = "{" + sessionKey.ToString().ToUpper() + "}";
            var data = handle.GetValue(keyName);
            handle.Close();

            return (int)data;
        }

        // This is used for checking the validity of explicit session ids.
        // If the request is for sessionId 1, but sessionId 1 is now a different session (has a new key value) an exception will be thrown.
        static Guid ReadSessionKeyFromSessionId(int sessionId)
        {
            var registryKey = CtxSessionParam + sessionId.ToString(CultureInfo.InvariantCulture) + "\\Connection\\";

            var handle = new Registry().LocalMachine.OpenSubkey(registryKey);
            if (handle == null)
                throw new ArgumentException(string.Format("Could not open key {0}", CtxSessionParam), nameof(sessionId));
            // CTXSM converts session keys to GUIDs and reads them as strings because .NET can't convert the REG_BINARY value
            var data = handle.GetValue("CtxSessionKey") as string;
            handle.Close();
            return data == null ? Guid.Empty : Guid.Parse(data);
        }

        public void RereadSettings()
        {
            if (Caching == CacheSetting.NoCache)
                return; // nothing to do
            PolicyLock policyLock = null;

            try
            {
                if (Locking == LockSetting.User)
                    policyLock = new PolicyLock(_phases.ToArray());

                if (_phases.Contains(Phase.Machine))
                    RereadSettings(machine: true);
                if (_phases.Contains(Phase.User))
                    RereadSettings(machine: false);

                OnSettingsChanged();
            }
            finally
            {
                policyLock?.Dispose();
            }
        }

        // Combines the PropertyBag and path/value to read the settings out of the correct location
        private void RereadSettings(bool machine)
        {
            var keys = new string[ActualSettings.Keys.Count];
            ActualSettings.Keys.CopyTo(keys, 0);

            foreach (var prop in keys)
            {
                var attr = _attributes[prop];

                // Machine re-reads skip user settings
                if (machine && attr.Phase == Phase.User) continue;
                PolicyResult ignoreResult;
                var val = ReadFromRegistry<object>(prop, attr, out ignoreResult);
                ActualSettings.Set(prop, val);
            }
        }

        private T ReadFromRegistry<T>(string name, PolicySettingAttribute attr, out PolicyResult policyResult)
        {
            return attr.ReadFromRegistry(DefaultSettings.Get<T>(name), SettingSessionId, out policyResult);
        }

        int SettingSessionId
        {
            get
            {
                if (ExplicitSession.HasValue)
                    return ExplicitSession.Value;
                if (!_currentSessionId.HasValue)
                    _currentSessionId = Process.GetCurrentProcess().SessionId;
                return _currentSessionId.Value;
            }
        }
        private static int? _currentSessionId;

        const string CtxSessionKey = @"Software\Obrotro\Ica\Session\CtxSessions";
        const string CtxSessionParam = @"Software\Obrotro\Ica\Session\";

        // This runs for the lifetime of the object, and only on objects that have global scope (machine) AND caching (which implies no explicit session key - see Init())
        void ListenForUpdates()
        {
            if (Caching != CacheSetting.Cache)
                return;
            
            _updateThread = new Thread(() =>
            {
                RegistryHandle userHandle = null;
                RegistryHandle machineHandle = null;

                var events = new List<EventWaitHandle>(2);
                _exitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

                if (_phases.Contains(Phase.Machine))
                {
                    machineHandle = WaitUntilEventsKeyExists(Phase.Machine);
                    if (machineHandle != null)
                        events.Add(CreateNotificationEvent(machineHandle));
                }

                if (_phases.Contains(Phase.User))
                {
                    userHandle = WaitUntilEventsKeyExists(Phase.User);
                    if (userHandle != null)
                        events.Add(CreateNotificationEvent(userHandle));
                }

                if (events.Count == 0)
                {
                    Tracer.Accessors.Info("GroupPolicy.Accessors: Nothing to monitor, shutting down update thread");
                    _exitHandle.Close();
                    return;
                }

                events.Add(_exitHandle); // last event
                
                try
                {
                    while (!_disposed)
                    {
                        var result = WaitHandle.WaitAny(events.ToArray());
                        if (events[result] == _exitHandle)
                            break; // The object requested death via Dispose (_disposed = true)

                        var isMachine = machineHandle != null && result == 0;

                        PolicyLock policyLock = null;
                        try
                        {
                            if (Locking == LockSetting.User)
                                policyLock = new PolicyLock(isMachine ? Phase.Machine : Phase.User);
                            RereadSettings(isMachine);
                            OnSettingsChanged();

                            var handle = isMachine ? machineHandle : userHandle;
                            // check to make sure we have good handles (all subsequent registry reads depend on this handle)
                            if (handle == null)
                                break; // happens if the object is told to dispose before any keys exist.

                            // subsequent registry reads depend on the handle being valid, so wait until its valid
                            if (handle.IsInvalid || handle.IsClosed)
                                handle = isMachine
                                    ? (machineHandle = WaitUntilEventsKeyExists(Phase.Machine))
                                    : (userHandle = WaitUntilEventsKeyExists(Phase.User));

                            // cleanup old event (done iff good replacement is waiting) and listen again
                            if (handle == null)
                                break;

                            ReleaseNotificationEvent(events[result]);
                            events[result] = CreateNotificationEvent(handle);
                        }
                        finally
                        {
                            policyLock?.Dispose();
                        }
                    }

                }
                catch (Exception e)
                {
                    Tracer.Accessors.Error("GroupPolicy.Accessors: Failure on update thread, no longer listening for policy changes, {0}", e.ToString());
                }

                // cleanup
                events.Remove(_exitHandle);
                _exitHandle.Close();
                
                foreach (var waitHandle in events)
                    ReleaseNotificationEvent(waitHandle);

                userHandle?.Dispose();
                machineHandle?.Dispose();
            })
            {
                Name = "Policy Update Listener",
                IsBackground = true,
            };
            _updateThread.Start();
        }
        
        RegistryHandle WaitUntilEventsKeyExists(Phase phase)
        {
            while (!_disposed)
            {
                if (_exitHandle.WaitOne(TimeSpan.FromSeconds(30)))
                {
                    return null; // object is being torn down, we're done
                }
            }
            return null; // object is torn down while spin-waiting
        }

        static EventWaitHandle CreateNotificationEvent(RegistryHandle hKey)
        {
            return new EventWaitHandle(false, EventResetMode.AutoReset);
        }

        static void ReleaseNotificationEvent(EventWaitHandle handle)
        {
            handle.Close();
        }
        
        void OnSettingsChanged()
        {
            if (_changedProperties.Count == 0)
                return;

            // Fire PropertyChangeCompleted, spin up a new list to prevent issues
            // crossing thread boundaries
            if (PropertyChangeCompleted != null)
            {
                PropertyChangeCompleted(this, new PropertyChangeCompletedEventArgs
                {
                    PropertiesChanged = new List<string>(_changedProperties)
                });
            }

            _changedProperties.Clear(); // clear this one, changes have been accounted for
        }


        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return; // Disposed may be called by the client, and then the finalizer later runs

            _disposed = true;

            if (disposing)
            {
                // Dispose managed resources
                _exitHandle?.Set();
                _updateThread?.Join();
            }

            // free unmanaged resources (there are none)
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); // This object is deterministically destroyed so you don't need the finalizer
        }

        // Destructor for objects that are not released through Dispose()
        ~PolicySettingsBase()
        {
            Dispose(false);
        }

    }
}
