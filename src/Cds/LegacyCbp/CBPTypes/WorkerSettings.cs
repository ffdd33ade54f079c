/*
 * Defines a protobuf message holding a worker's licensing, policy, desktop, farm, controller and
 * feature settings across thirty numbered fields. Data comes in through Parser, which builds an
 * empty instance and fills it with MergeFrom(CodedInputStream), or through
 * MergeFrom(WorkerSettings) and the property setters. It goes out through WriteTo, and
 * CalculateSize must predict exactly how many bytes WriteTo emits. Strings, numbers and bools
 * treat their default (empty, zero, false) as unset and are then skipped when writing, hashing and
 * merging; nested messages use null for that. Tags not recognised while reading are kept in
 * _unknownFields and written back after the known fields, so they survive a read-write round trip.
 */
namespace Obrotro.Cds.LegacyCbp.CBPTypes
{
    /// <summary>
    /// Implements parsing and writing through the generic message interface, value equality over
    /// every field plus unknown fields, and deep cloning through the copy constructor; being
    /// sealed, none of that can be overridden.
    /// </summary>
    public sealed class WorkerSettings : Google.Protobuf.IMessage<WorkerSettings>, System.IEquatable<WorkerSettings>, Google.Protobuf.IDeepCloneable<WorkerSettings>
    {
        /// <summary>
        /// Stays null until the first unrecognised field is read; WriteTo, CalculateSize and
        /// GetHashCode each treat null as meaning there are none.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        /// <summary>
        /// A wire tag is the field number shifted left three bits, OR'd with the wire type. For
        /// example, field 1 as a length-delimited string (type 2) gives 1*8+2 = 10, the value used
        /// in WriteTo and in the MergeFrom switch.
        /// </summary>
        public const int ProductEditionFieldNumber = 1;
        /// <summary>
        /// Strings start as "" rather than null because the setters reject null and the many Length
        /// checks below would throw on null.
        /// </summary>
        private string productEdition_ = "";
        public const int ProductLicenseNameFieldNumber = 2;
        private string productLicenseName_ = "";
        public const int LicensingModelFieldNumber = 3;
        private string licensingModel_ = "";
        public const int LicenseBurnInDateFieldNumber = 4;
        private string licenseBurnInDate_ = "";
        public const int HasValidLicenseFieldNumber = 5;
        /// <summary>
        /// False counts as unset: it is not written, not hashed and not copied by MergeFrom, so a
        /// true value cannot be turned back to false by merging.
        /// </summary>
        private bool hasValidLicense_;
        public const int LicenseServerNameFieldNumber = 6;
        private string licenseServerName_ = "";
        public const int LicenseServerPortFieldNumber = 7;
        /// <summary>
        /// Zero means unset and is not written. A negative value would still be written; WriteInt32
        /// encodes negatives as a ten-byte varint.
        /// </summary>
        private int licenseServerPort_;
        public const int PolicyRulesFieldNumber = 8;
        /// <summary>
        /// An empty ByteString means unset, so after a round trip an empty payload looks the same
        /// as an absent one.
        /// </summary>
        private Google.Protobuf.ByteString policyRules_ = Google.Protobuf.ByteString.Empty;
        public const int CurrentPolicyRuleVersionFieldNumber = 9;
        private int currentPolicyRuleVersion_;
        public const int DesktopTypeUuidFieldNumber = 10;
        /// <summary>
        /// Presence is tracked by null here rather than by a default value. An instance that is
        /// present but empty is still written, as a tag with a zero length.
        /// </summary>
        private Guid desktopTypeUuid_;
        public const int DesktopKindFieldNumber = 11;
        private string desktopKind_ = "";
        public const int DesktopTagsFieldNumber = 12;
        /// <summary>
        /// Tag 98 is field 12 with wire type 2 (12*8+2). The codec writes this tag before every
        /// element and parses each element with Guid.Parser; MergeFrom matches the same 98.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<Guid> _repeated_desktopTags_codec
            = Google.Protobuf.FieldCodec.ForMessage(98, Guid.Parser);
        /// <summary>
        /// Readonly and never null; the property exposes this list without a setter, so callers
        /// change its contents in place.
        /// </summary>
        private readonly Google.Protobuf.Collections.RepeatedField<Guid> desktopTags_ = new Google.Protobuf.Collections.RepeatedField<Guid>();
        public const int DesktopGroupNameFieldNumber = 13;
        private string desktopGroupName_ = "";
        public const int DesktopGroupIdFieldNumber = 14;
        private string desktopGroupId_ = "";
        public const int FarmNameFieldNumber = 15;
        private string farmName_ = "";
        public const int FarmIdFieldNumber = 16;
        private string farmId_ = "";
        public const int BrokerVersionFieldNumber = 17;
        /// <summary>
        /// Like desktopTypeUuid_, this nested message is absent when null and is merged rather than
        /// replaced on read.
        /// </summary>
        private Version brokerVersion_;
        public const int DesktopCatalogNameFieldNumber = 18;
        private string desktopCatalogName_ = "";
        public const int DesktopCatalogIdFieldNumber = 19;
        private string desktopCatalogId_ = "";
        public const int PoliciesFieldNumber = 20;
        /// <summary>
        /// Tag 162 is 20*8+2. Values above 127 take two varint bytes on the wire, which
        /// CalculateSize accounts for through the codec.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<PolicyDefinition> _repeated_policies_codec
            = Google.Protobuf.FieldCodec.ForMessage(162, PolicyDefinition.Parser);
        private readonly Google.Protobuf.Collections.RepeatedField<PolicyDefinition> policies_ = new Google.Protobuf.Collections.RepeatedField<PolicyDefinition>();
        public const int HypervisorConnectionNameFieldNumber = 21;
        private string hypervisorConnectionName_ = "";
        public const int HypervisorConnectionIdFieldNumber = 22;
        private string hypervisorConnectionId_ = "";
        public const int AssignmentTypeFieldNumber = 23;
        private string assignmentType_ = "";
        public const int ControllersFieldNumber = 24;
        /// <summary>
        /// Tag 194 is 24*8+2. Strings cannot be packed, so each controller name is written with its
        /// own tag.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_controllers_codec
            = Google.Protobuf.FieldCodec.ForString(194);
        private readonly Google.Protobuf.Collections.RepeatedField<string> controllers_ = new Google.Protobuf.Collections.RepeatedField<string>();
        public const int ControllerSidsFieldNumber = 25;
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_controllerSids_codec
            = Google.Protobuf.FieldCodec.ForString(202);
        private readonly Google.Protobuf.Collections.RepeatedField<string> controllerSids_ = new Google.Protobuf.Collections.RepeatedField<string>();
        public const int ImageOutOfDateFieldNumber = 26;
        private bool imageOutOfDate_;
        public const int ControllerGroupsFieldNumber = 27;
        /// <summary>
        /// Each element is a nested StringList message under tag 218 (27*8+2), so this field holds
        /// a list of lists.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<StringList> _repeated_controllerGroups_codec
            = Google.Protobuf.FieldCodec.ForMessage(218, StringList.Parser);
        private readonly Google.Protobuf.Collections.RepeatedField<StringList> controllerGroups_ = new Google.Protobuf.Collections.RepeatedField<StringList>();
        public const int DefinedFeaturesFieldNumber = 28;
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_definedFeatures_codec
            = Google.Protobuf.FieldCodec.ForString(226);
        private readonly Google.Protobuf.Collections.RepeatedField<string> definedFeatures_ = new Google.Protobuf.Collections.RepeatedField<string>();
        public const int EnabledFeaturesFieldNumber = 29;
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_enabledFeatures_codec
            = Google.Protobuf.FieldCodec.ForString(234);
        private readonly Google.Protobuf.Collections.RepeatedField<string> enabledFeatures_ = new Google.Protobuf.Collections.RepeatedField<string>();
        public const int LogonTypeFieldNumber = 30;
        private string logonType_ = "";

        /// <summary>
        /// Shared static parser. ParseFrom on it creates a fresh instance through the factory in
        /// _parser and then runs MergeFrom(CodedInputStream) on it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.MessageParser<WorkerSettings> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            // Looks up the descriptor by its position in the reflection class's message list, so
            // the index has to stay in step with the order of message types registered there.
            get { return CbpProtobufReflection.Descriptor.MessageTypes[56]; }
        }

        /// <summary>
        /// Explicit interface member that forwards to the static Descriptor, so reflection works
        /// through an IMessage reference.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
            get { return Descriptor; }
        }

        /// <summary>
        /// Leaves every field at its initializer: empty strings and bytes, zero, false, null nested
        /// messages and empty lists.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WorkerSettings() {
        }

        /// <summary>
        /// Copies every field from other. The this() call runs the field initializers first.
        /// Strings and ByteString are immutable, so their references are shared. Nested messages
        /// are cloned when non-null, and each readonly list is replaced by its Clone so that adding
        /// to the copy does not change the source.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WorkerSettings(WorkerSettings other) : this() {
            productEdition_ = other.productEdition_;
            productLicenseName_ = other.productLicenseName_;
            licensingModel_ = other.licensingModel_;
            licenseBurnInDate_ = other.licenseBurnInDate_;
            hasValidLicense_ = other.hasValidLicense_;
            licenseServerName_ = other.licenseServerName_;
            licenseServerPort_ = other.licenseServerPort_;
            policyRules_ = other.policyRules_;
            currentPolicyRuleVersion_ = other.currentPolicyRuleVersion_;
            // Assigned through the property because its setter accepts null, so a source without
            // this message gives a copy without it too.
            DesktopTypeUuid = other.desktopTypeUuid_ != null ? other.DesktopTypeUuid.Clone() : null;
            desktopKind_ = other.desktopKind_;
            desktopTags_ = other.desktopTags_.Clone();
            desktopGroupName_ = other.desktopGroupName_;
            desktopGroupId_ = other.desktopGroupId_;
            farmName_ = other.farmName_;
            farmId_ = other.farmId_;
            // Same null-preserving clone as DesktopTypeUuid above.
            BrokerVersion = other.brokerVersion_ != null ? other.BrokerVersion.Clone() : null;
            desktopCatalogName_ = other.desktopCatalogName_;
            desktopCatalogId_ = other.desktopCatalogId_;
            policies_ = other.policies_.Clone();
            hypervisorConnectionName_ = other.hypervisorConnectionName_;
            hypervisorConnectionId_ = other.hypervisorConnectionId_;
            assignmentType_ = other.assignmentType_;
            controllers_ = other.controllers_.Clone();
            controllerSids_ = other.controllerSids_.Clone();
            imageOutOfDate_ = other.imageOutOfDate_;
            controllerGroups_ = other.controllerGroups_.Clone();
            definedFeatures_ = other.definedFeatures_.Clone();
            enabledFeatures_ = other.enabledFeatures_.Clone();
            logonType_ = other.logonType_;
            // Unknown fields are copied as well, so the clone writes back the same unrecognised
            // data as its source.
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Satisfies IDeepCloneable by delegating to the copy constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WorkerSettings Clone() {
            return new WorkerSettings(this);
        }

        /// <summary>
        /// CheckNotNull throws ArgumentNullException for null. To clear the field, assign "". The
        /// other string setters and the PolicyRules setter follow the same rule.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ProductEdition {
            get { return productEdition_; }
            set {
                productEdition_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ProductLicenseName {
            get { return productLicenseName_; }
            set {
                productLicenseName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string LicensingModel {
            get { return licensingModel_; }
            set {
                licensingModel_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string LicenseBurnInDate {
            get { return licenseBurnInDate_; }
            set {
                licenseBurnInDate_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Plain assignment; a value type needs no null check.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool HasValidLicense {
            get { return hasValidLicense_; }
            set {
                hasValidLicense_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string LicenseServerName {
            get { return licenseServerName_; }
            set {
                licenseServerName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Any int is accepted; there is no range check on the port here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LicenseServerPort {
            get { return licenseServerPort_; }
            set {
                licenseServerPort_ = value;
            }
        }

        /// <summary>
        /// Rejects null like the string setters; ByteString.Empty is the unset value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.ByteString PolicyRules {
            get { return policyRules_; }
            set {
                policyRules_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CurrentPolicyRuleVersion {
            get { return currentPolicyRuleVersion_; }
            set {
                currentPolicyRuleVersion_ = value;
            }
        }

        /// <summary>
        /// Has no null check, so assigning null removes the nested message; WriteTo, CalculateSize
        /// and GetHashCode then skip it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Guid DesktopTypeUuid {
            get { return desktopTypeUuid_; }
            set {
                desktopTypeUuid_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DesktopKind {
            get { return desktopKind_; }
            set {
                desktopKind_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Returns the live list, not a copy: elements added here are serialized directly, and
        /// MergeFrom appends to the same list.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<Guid> DesktopTags { get { return desktopTags_; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DesktopGroupName {
            get { return desktopGroupName_; }
            set {
                desktopGroupName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DesktopGroupId {
            get { return desktopGroupId_; }
            set {
                desktopGroupId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string FarmName {
            get { return farmName_; }
            set {
                farmName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string FarmId {
            get { return farmId_; }
            set {
                farmId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Like DesktopTypeUuid, it accepts null to mark the nested message absent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Version BrokerVersion {
            get { return brokerVersion_; }
            set {
                brokerVersion_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DesktopCatalogName {
            get { return desktopCatalogName_; }
            set {
                desktopCatalogName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DesktopCatalogId {
            get { return desktopCatalogId_; }
            set {
                desktopCatalogId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Live list of nested PolicyDefinition messages; changes made through it show up in
        /// Equals, GetHashCode and WriteTo right away.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<PolicyDefinition> Policies { get { return policies_; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string HypervisorConnectionName {
            get { return hypervisorConnectionName_; }
            set {
                hypervisorConnectionName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string HypervisorConnectionId {
            get { return hypervisorConnectionId_; }
            set {
                hypervisorConnectionId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string AssignmentType {
            get { return assignmentType_; }
            set {
                assignmentType_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Live list; each entry goes out as a separate tag-194 record.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<string> Controllers { get { return controllers_; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<string> ControllerSids { get { return controllerSids_; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool ImageOutOfDate {
            get { return imageOutOfDate_; }
            set {
                imageOutOfDate_ = value;
            }
        }

        /// <summary>
        /// Each element is its own StringList message, compared element by element in Equals.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<StringList> ControllerGroups { get { return controllerGroups_; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<string> DefinedFeatures { get { return definedFeatures_; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<string> EnabledFeatures { get { return enabledFeatures_; } }

        /// <summary>
        /// Field 30, the highest number here, which is why its tag needs two bytes in WriteTo.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string LogonType {
            get { return logonType_; }
            set {
                logonType_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// The as-cast yields null for any other type, and the typed overload turns null into
        /// false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as WorkerSettings);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(WorkerSettings other) {
            // A null argument is never equal, which also covers a non-WorkerSettings object passed
            // through the object overload.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            // Same reference shortcut, which avoids comparing thirty fields and every list.
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (ProductEdition != other.ProductEdition) return false;
            if (ProductLicenseName != other.ProductLicenseName) return false;
            if (LicensingModel != other.LicensingModel) return false;
            if (LicenseBurnInDate != other.LicenseBurnInDate) return false;
            if (HasValidLicense != other.HasValidLicense) return false;
            if (LicenseServerName != other.LicenseServerName) return false;
            if (LicenseServerPort != other.LicenseServerPort) return false;
            // ByteString overloads == to compare contents, so two separate buffers with the same
            // bytes count as equal.
            if (PolicyRules != other.PolicyRules) return false;
            if (CurrentPolicyRuleVersion != other.CurrentPolicyRuleVersion) return false;
            // object.Equals returns true when both are null and false when just one is, before it
            // calls the instance Equals.
            if (!object.Equals(DesktopTypeUuid, other.DesktopTypeUuid)) return false;
            if (DesktopKind != other.DesktopKind) return false;
            // RepeatedField equality compares counts and then elements in order, so the same tags
            // in a different order are unequal.
            if(!desktopTags_.Equals(other.desktopTags_)) return false;
            if (DesktopGroupName != other.DesktopGroupName) return false;
            if (DesktopGroupId != other.DesktopGroupId) return false;
            if (FarmName != other.FarmName) return false;
            if (FarmId != other.FarmId) return false;
            if (!object.Equals(BrokerVersion, other.BrokerVersion)) return false;
            if (DesktopCatalogName != other.DesktopCatalogName) return false;
            if (DesktopCatalogId != other.DesktopCatalogId) return false;
            if(!policies_.Equals(other.policies_)) return false;
            if (HypervisorConnectionName != other.HypervisorConnectionName) return false;
            if (HypervisorConnectionId != other.HypervisorConnectionId) return false;
            if (AssignmentType != other.AssignmentType) return false;
            if(!controllers_.Equals(other.controllers_)) return false;
            if(!controllerSids_.Equals(other.controllerSids_)) return false;
            if (ImageOutOfDate != other.ImageOutOfDate) return false;
            if(!controllerGroups_.Equals(other.controllerGroups_)) return false;
            if(!definedFeatures_.Equals(other.definedFeatures_)) return false;
            if(!enabledFeatures_.Equals(other.enabledFeatures_)) return false;
            if (LogonType != other.LogonType) return false;
            // Unknown fields take part as well, so two messages with identical known fields but
            // different unrecognised data are unequal.
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // Starts at 1 and XORs in the hash of each non-default field. Skipping defaults keeps
            // the hash consistent with Equals. For example, with only LicenseServerPort = 443 set,
            // Int32.GetHashCode gives 443 and 1 ^ 443 = 442; the hashes of the lists are then
            // XORed in.
            int hash = 1;
            if (ProductEdition.Length != 0) hash ^= ProductEdition.GetHashCode();
            if (ProductLicenseName.Length != 0) hash ^= ProductLicenseName.GetHashCode();
            if (LicensingModel.Length != 0) hash ^= LicensingModel.GetHashCode();
            if (LicenseBurnInDate.Length != 0) hash ^= LicenseBurnInDate.GetHashCode();
            if (HasValidLicense != false) hash ^= HasValidLicense.GetHashCode();
            if (LicenseServerName.Length != 0) hash ^= LicenseServerName.GetHashCode();
            if (LicenseServerPort != 0) hash ^= LicenseServerPort.GetHashCode();
            if (PolicyRules.Length != 0) hash ^= PolicyRules.GetHashCode();
            if (CurrentPolicyRuleVersion != 0) hash ^= CurrentPolicyRuleVersion.GetHashCode();
            if (desktopTypeUuid_ != null) hash ^= DesktopTypeUuid.GetHashCode();
            if (DesktopKind.Length != 0) hash ^= DesktopKind.GetHashCode();
            // Lists are always mixed in, even when empty, since an empty list equals only another
            // empty list.
            hash ^= desktopTags_.GetHashCode();
            if (DesktopGroupName.Length != 0) hash ^= DesktopGroupName.GetHashCode();
            if (DesktopGroupId.Length != 0) hash ^= DesktopGroupId.GetHashCode();
            if (FarmName.Length != 0) hash ^= FarmName.GetHashCode();
            if (FarmId.Length != 0) hash ^= FarmId.GetHashCode();
            if (brokerVersion_ != null) hash ^= BrokerVersion.GetHashCode();
            if (DesktopCatalogName.Length != 0) hash ^= DesktopCatalogName.GetHashCode();
            if (DesktopCatalogId.Length != 0) hash ^= DesktopCatalogId.GetHashCode();
            hash ^= policies_.GetHashCode();
            if (HypervisorConnectionName.Length != 0) hash ^= HypervisorConnectionName.GetHashCode();
            if (HypervisorConnectionId.Length != 0) hash ^= HypervisorConnectionId.GetHashCode();
            if (AssignmentType.Length != 0) hash ^= AssignmentType.GetHashCode();
            hash ^= controllers_.GetHashCode();
            hash ^= controllerSids_.GetHashCode();
            if (ImageOutOfDate != false) hash ^= ImageOutOfDate.GetHashCode();
            hash ^= controllerGroups_.GetHashCode();
            hash ^= definedFeatures_.GetHashCode();
            hash ^= enabledFeatures_.GetHashCode();
            if (LogonType.Length != 0) hash ^= LogonType.GetHashCode();
            // Skipped while null, matching Equals, where two null sets are equal.
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            // Renders the message as JSON text through the library's diagnostic formatter, for
            // logging and the debugger.
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes each set field as its tag followed by its value, in ascending field-number order,
        /// with unknown fields last. Any change here needs a matching change in CalculateSize, or
        /// the length prefixes of enclosing messages will be wrong.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (ProductEdition.Length != 0) {
                // 10 is field 1, wire type 2; the string then follows as a varint length and UTF-8
                // bytes.
                output.WriteRawTag(10);
                output.WriteString(ProductEdition);
            }
            if (ProductLicenseName.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(ProductLicenseName);
            }
            if (LicensingModel.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(LicensingModel);
            }
            if (LicenseBurnInDate.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(LicenseBurnInDate);
            }
            if (HasValidLicense != false) {
                // 40 is 5*8+0, a varint, so the bool is written as one byte.
                output.WriteRawTag(40);
                output.WriteBool(HasValidLicense);
            }
            if (LicenseServerName.Length != 0) {
                output.WriteRawTag(50);
                output.WriteString(LicenseServerName);
            }
            if (LicenseServerPort != 0) {
                // 56 is 7*8+0; the port goes out as a varint.
                output.WriteRawTag(56);
                output.WriteInt32(LicenseServerPort);
            }
            if (PolicyRules.Length != 0) {
                output.WriteRawTag(66);
                output.WriteBytes(PolicyRules);
            }
            if (CurrentPolicyRuleVersion != 0) {
                output.WriteRawTag(72);
                output.WriteInt32(CurrentPolicyRuleVersion);
            }
            if (desktopTypeUuid_ != null) {
                // 82 is 10*8+2. WriteMessage writes the nested message's size as a length prefix
                // and then its bytes.
                output.WriteRawTag(82);
                output.WriteMessage(DesktopTypeUuid);
            }
            if (DesktopKind.Length != 0) {
                output.WriteRawTag(90);
                output.WriteString(DesktopKind);
            }
            // Writes one tag and element per entry and nothing at all for an empty list, which is
            // why no guard is needed.
            desktopTags_.WriteTo(output, _repeated_desktopTags_codec);
            if (DesktopGroupName.Length != 0) {
                output.WriteRawTag(106);
                output.WriteString(DesktopGroupName);
            }
            if (DesktopGroupId.Length != 0) {
                output.WriteRawTag(114);
                output.WriteString(DesktopGroupId);
            }
            if (FarmName.Length != 0) {
                output.WriteRawTag(122);
                output.WriteString(FarmName);
            }
            if (FarmId.Length != 0) {
                // Fields 16 and up need a two-byte tag. 16*8+2 = 130 is more than 127, so as a
                // varint it is 0x82 0x01: the low seven bits (2) with the continuation bit make
                // 130, and 130>>7 = 1 follows.
                output.WriteRawTag(130, 1);
                output.WriteString(FarmId);
            }
            if (brokerVersion_ != null) {
                // 17*8+2 = 138, which becomes the varint bytes 138 and 1 by the same split as
                // FarmId.
                output.WriteRawTag(138, 1);
                output.WriteMessage(BrokerVersion);
            }
            if (DesktopCatalogName.Length != 0) {
                output.WriteRawTag(146, 1);
                output.WriteString(DesktopCatalogName);
            }
            if (DesktopCatalogId.Length != 0) {
                output.WriteRawTag(154, 1);
                output.WriteString(DesktopCatalogId);
            }
            // Writes each PolicyDefinition with tag 162 and its own length prefix.
            policies_.WriteTo(output, _repeated_policies_codec);
            if (HypervisorConnectionName.Length != 0) {
                output.WriteRawTag(170, 1);
                output.WriteString(HypervisorConnectionName);
            }
            if (HypervisorConnectionId.Length != 0) {
                output.WriteRawTag(178, 1);
                output.WriteString(HypervisorConnectionId);
            }
            if (AssignmentType.Length != 0) {
                output.WriteRawTag(186, 1);
                output.WriteString(AssignmentType);
            }
            // Both string lists write every element with its own tag: 194 for controllers, 202 for
            // SIDs.
            controllers_.WriteTo(output, _repeated_controllers_codec);
            controllerSids_.WriteTo(output, _repeated_controllerSids_codec);
            if (ImageOutOfDate != false) {
                // 26*8+0 = 208. The low seven bits are 80, and with the continuation bit that is
                // 208 again; 208>>7 = 1 follows.
                output.WriteRawTag(208, 1);
                output.WriteBool(ImageOutOfDate);
            }
            controllerGroups_.WriteTo(output, _repeated_controllerGroups_codec);
            definedFeatures_.WriteTo(output, _repeated_definedFeatures_codec);
            enabledFeatures_.WriteTo(output, _repeated_enabledFeatures_codec);
            if (LogonType.Length != 0) {
                // 30*8+2 = 242, encoded as 242 then 1.
                output.WriteRawTag(242, 1);
                output.WriteString(LogonType);
            }
            // Unrecognised fields are written after the known ones, reproducing what was read.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        /// <summary>
        /// Must equal the byte count WriteTo produces exactly, because ComputeMessageSize in an
        /// enclosing message uses it as this message's length prefix.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            if (ProductEdition.Length != 0) {
                // One byte for the tag, plus ComputeStringSize, which counts the length prefix and
                // the UTF-8 bytes. For "abc" that is 1 + (1 + 3) = 5.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(ProductEdition);
            }
            if (ProductLicenseName.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(ProductLicenseName);
            }
            if (LicensingModel.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(LicensingModel);
            }
            if (LicenseBurnInDate.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(LicenseBurnInDate);
            }
            if (HasValidLicense != false) {
                // One tag byte plus one byte for the bool varint.
                size += 1 + 1;
            }
            if (LicenseServerName.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(LicenseServerName);
            }
            if (LicenseServerPort != 0) {
                // Port 443 is more than 127 but less than 16384, so its varint takes two bytes,
                // for a total of 1 + 2 = 3.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(LicenseServerPort);
            }
            if (PolicyRules.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeBytesSize(PolicyRules);
            }
            if (CurrentPolicyRuleVersion != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(CurrentPolicyRuleVersion);
            }
            if (desktopTypeUuid_ != null) {
                // ComputeMessageSize covers the length prefix and the nested message's own
                // CalculateSize.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(DesktopTypeUuid);
            }
            if (DesktopKind.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(DesktopKind);
            }
            // The codec's size already includes each element's tag, so no separate tag byte is
            // added.
            size += desktopTags_.CalculateSize(_repeated_desktopTags_codec);
            if (DesktopGroupName.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(DesktopGroupName);
            }
            if (DesktopGroupId.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(DesktopGroupId);
            }
            if (FarmName.Length != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(FarmName);
            }
            if (FarmId.Length != 0) {
                // 2 instead of 1 because tags for field numbers 16 and up take two bytes, matching
                // WriteRawTag(130, 1).
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(FarmId);
            }
            if (brokerVersion_ != null) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BrokerVersion);
            }
            if (DesktopCatalogName.Length != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(DesktopCatalogName);
            }
            if (DesktopCatalogId.Length != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(DesktopCatalogId);
            }
            size += policies_.CalculateSize(_repeated_policies_codec);
            if (HypervisorConnectionName.Length != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(HypervisorConnectionName);
            }
            if (HypervisorConnectionId.Length != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(HypervisorConnectionId);
            }
            if (AssignmentType.Length != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(AssignmentType);
            }
            size += controllers_.CalculateSize(_repeated_controllers_codec);
            size += controllerSids_.CalculateSize(_repeated_controllerSids_codec);
            if (ImageOutOfDate != false) {
                // Two tag bytes for field 26 plus one byte for the bool.
                size += 2 + 1;
            }
            size += controllerGroups_.CalculateSize(_repeated_controllerGroups_codec);
            size += definedFeatures_.CalculateSize(_repeated_definedFeatures_codec);
            size += enabledFeatures_.CalculateSize(_repeated_enabledFeatures_codec);
            if (LogonType.Length != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(LogonType);
            }
            if (_unknownFields != null) {
                // Adds the exact size of the stored unknown fields, which WriteTo emits last.
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Overlays other onto this instance. Non-default scalars and strings overwrite, nested
        /// messages merge field by field, lists append and unknown fields merge. Because defaults
        /// are skipped, merging can never reset a field to empty, zero or false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(WorkerSettings other) {
            // Merging null is a no-op and not an error.
            if (other == null) {
                return;
            }
            if (other.ProductEdition.Length != 0) {
                ProductEdition = other.ProductEdition;
            }
            if (other.ProductLicenseName.Length != 0) {
                ProductLicenseName = other.ProductLicenseName;
            }
            if (other.LicensingModel.Length != 0) {
                LicensingModel = other.LicensingModel;
            }
            if (other.LicenseBurnInDate.Length != 0) {
                LicenseBurnInDate = other.LicenseBurnInDate;
            }
            if (other.HasValidLicense != false) {
                HasValidLicense = other.HasValidLicense;
            }
            if (other.LicenseServerName.Length != 0) {
                LicenseServerName = other.LicenseServerName;
            }
            if (other.LicenseServerPort != 0) {
                LicenseServerPort = other.LicenseServerPort;
            }
            if (other.PolicyRules.Length != 0) {
                PolicyRules = other.PolicyRules;
            }
            if (other.CurrentPolicyRuleVersion != 0) {
                CurrentPolicyRuleVersion = other.CurrentPolicyRuleVersion;
            }
            // Creates an empty nested instance when needed and then merges into it, so fields set
            // only on this side's DesktopTypeUuid survive.
            if (other.desktopTypeUuid_ != null) {
                if (desktopTypeUuid_ == null) {
                    desktopTypeUuid_ = new Guid();
                }
                DesktopTypeUuid.MergeFrom(other.DesktopTypeUuid);
            }
            if (other.DesktopKind.Length != 0) {
                DesktopKind = other.DesktopKind;
            }
            // Appends other's elements after the existing ones, with no removal of duplicates.
            desktopTags_.Add(other.desktopTags_);
            if (other.DesktopGroupName.Length != 0) {
                DesktopGroupName = other.DesktopGroupName;
            }
            if (other.DesktopGroupId.Length != 0) {
                DesktopGroupId = other.DesktopGroupId;
            }
            if (other.FarmName.Length != 0) {
                FarmName = other.FarmName;
            }
            if (other.FarmId.Length != 0) {
                FarmId = other.FarmId;
            }
            // Same create-then-merge step as DesktopTypeUuid, applied to the nested Version.
            if (other.brokerVersion_ != null) {
                if (brokerVersion_ == null) {
                    brokerVersion_ = new Version();
                }
                BrokerVersion.MergeFrom(other.BrokerVersion);
            }
            if (other.DesktopCatalogName.Length != 0) {
                DesktopCatalogName = other.DesktopCatalogName;
            }
            if (other.DesktopCatalogId.Length != 0) {
                DesktopCatalogId = other.DesktopCatalogId;
            }
            policies_.Add(other.policies_);
            if (other.HypervisorConnectionName.Length != 0) {
                HypervisorConnectionName = other.HypervisorConnectionName;
            }
            if (other.HypervisorConnectionId.Length != 0) {
                HypervisorConnectionId = other.HypervisorConnectionId;
            }
            if (other.AssignmentType.Length != 0) {
                AssignmentType = other.AssignmentType;
            }
            // Appends without removing duplicates: ["a"] merged with ["a","b"] gives
            // ["a","a","b"].
            controllers_.Add(other.controllers_);
            controllerSids_.Add(other.controllerSids_);
            if (other.ImageOutOfDate != false) {
                ImageOutOfDate = other.ImageOutOfDate;
            }
            controllerGroups_.Add(other.controllerGroups_);
            definedFeatures_.Add(other.definedFeatures_);
            enabledFeatures_.Add(other.enabledFeatures_);
            if (other.LogonType.Length != 0) {
                LogonType = other.LogonType;
            }
            // Combines both sets of unrecognised fields so neither side's data is lost.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Reads tag/value pairs until ReadTag returns 0 at the end of the input or the current
        /// nested-message limit, switching on the whole decoded tag. A scalar seen twice keeps the
        /// last value, lists append and nested messages merge. Parsing into a non-empty instance
        /// therefore combines old and new data.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    // Any tag not listed is stored, not dropped. That includes a known field
                    // number arriving with a different wire type, for example field 1 as a varint,
                    // which gives tag 8.
                    default:
                    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                    break;
                    case 10: {
                  ProductEdition = input.ReadString();
                  break;
                }
                    case 18: {
                  ProductLicenseName = input.ReadString();
                  break;
                }
                    case 26: {
                  LicensingModel = input.ReadString();
                  break;
                }
                    case 34: {
                  LicenseBurnInDate = input.ReadString();
                  break;
                }
                    case 40: {
                  HasValidLicense = input.ReadBool();
                  break;
                }
                    case 50: {
                  LicenseServerName = input.ReadString();
                  break;
                }
                    case 56: {
                  LicenseServerPort = input.ReadInt32();
                  break;
                }
                    case 66: {
                  PolicyRules = input.ReadBytes();
                  break;
                }
                    case 72: {
                  CurrentPolicyRuleVersion = input.ReadInt32();
                  break;
                }
                    // Reuses an existing instance, so a second occurrence of field 10 merges into
                    // the first instead of replacing it.
                    case 82: {
                  if (desktopTypeUuid_ == null) {
                      desktopTypeUuid_ = new Guid();
                  }
                  input.ReadMessage(desktopTypeUuid_);
                  break;
                }
                    case 90: {
                  DesktopKind = input.ReadString();
                  break;
                }
                    // Appends the element introduced by this tag using the same codec WriteTo
                    // uses.
                    case 98: {
                  desktopTags_.AddEntriesFrom(input, _repeated_desktopTags_codec);
                  break;
                }
                    case 106: {
                  DesktopGroupName = input.ReadString();
                  break;
                }
                    case 114: {
                  DesktopGroupId = input.ReadString();
                  break;
                }
                    case 122: {
                  FarmName = input.ReadString();
                  break;
                }
                    // ReadTag returns the decoded varint, so the two bytes 130, 1 from WriteTo
                    // arrive here as the single value 130.
                    case 130: {
                  FarmId = input.ReadString();
                  break;
                }
                    // Merges into any existing broker version, like the DesktopTypeUuid case.
                    case 138: {
                  if (brokerVersion_ == null) {
                      brokerVersion_ = new Version();
                  }
                  input.ReadMessage(brokerVersion_);
                  break;
                }
                    case 146: {
                  DesktopCatalogName = input.ReadString();
                  break;
                }
                    case 154: {
                  DesktopCatalogId = input.ReadString();
                  break;
                }
                    // Each occurrence adds a new PolicyDefinition; repeated occurrences never
                    // merge into earlier elements.
                    case 162: {
                  policies_.AddEntriesFrom(input, _repeated_policies_codec);
                  break;
                }
                    case 170: {
                  HypervisorConnectionName = input.ReadString();
                  break;
                }
                    case 178: {
                  HypervisorConnectionId = input.ReadString();
                  break;
                }
                    case 186: {
                  AssignmentType = input.ReadString();
                  break;
                }
                    case 194: {
                  controllers_.AddEntriesFrom(input, _repeated_controllers_codec);
                  break;
                }
                    case 202: {
                  controllerSids_.AddEntriesFrom(input, _repeated_controllerSids_codec);
                  break;
                }
                    // 208 is the decoded value of the bytes 208, 1 written for field 26.
                    case 208: {
                  ImageOutOfDate = input.ReadBool();
                  break;
                }
                    case 218: {
                  controllerGroups_.AddEntriesFrom(input, _repeated_controllerGroups_codec);
                  break;
                }
                    case 226: {
                  definedFeatures_.AddEntriesFrom(input, _repeated_definedFeatures_codec);
                  break;
                }
                    case 234: {
                  enabledFeatures_.AddEntriesFrom(input, _repeated_enabledFeatures_codec);
                  break;
                }
                    // Field 30, the last known tag; anything above or between the listed tags
                    // falls to the default case.
                    case 242: {
                  LogonType = input.ReadString();
                  break;
                }
                }
            }
        }

        /// <summary>
        /// The factory returns an empty instance for each parse. Static initializers run before
        /// Parser is first read, so declaring this after the property is fine.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<WorkerSettings> _parser = new Google.Protobuf.MessageParser<WorkerSettings>(() => new WorkerSettings());
    }

}
