/*
 * Holds one material's settings as a protocol buffers message. Each part sits under a fixed field
 * number: a version and an id, a name, four-component colour values, texture maps, float factors
 * and two flags. Serialization runs through WriteTo, which writes each non-default field in
 * field-number order, and CalculateSize, which has to give exactly the byte count WriteTo
 * produces. Parsing runs through the static Parser, which creates an empty instance and fills it
 * by calling MergeFrom on a CodedInputStream. Tags that match no known field are kept in an
 * unknown-field set, so a read-then-write cycle carries them through. ToSyncModel passes the
 * message to SyncMaterial.FromData to convert it.
 */
using pb = Google.Protobuf;
using pbc = Google.Protobuf.Collections;
using pbr = Google.Protobuf.Reflection;
using scg = System.Collections.Generic;

namespace Unity.Reflect.Model
{
	/// <summary>
	/// Implements the protobuf message contract and two internal interfaces. Equality, hashing,
	/// sizing, writing and merging all treat a null sub-message, a 0 float, false and an empty name
	/// as an unset field.
	/// </summary>
	internal sealed class MaterialData : pb::IMessage<MaterialData>, Reflect.Internal.IData, Reflect.Internal.IDataToSyncModel
	{
		/// <summary>
		/// Collects the tag/value pairs that MergeFrom(CodedInputStream) reads but matches to no
		/// case. It stays null until such a pair arrives. WriteTo writes these pairs back after the
		/// known fields, and CalculateSize counts them.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;

		public ISyncModel ToSyncModel()
		{
			// The conversion is left entirely to SyncMaterial.FromData, which receives this
			// instance itself.
			return SyncMaterial.FromData(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static pb::MessageParser<MaterialData> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static pbr::MessageDescriptor Descriptor {
			// Takes the first message type listed in the MaterialReflection file descriptor. If
			// the messages in that schema were reordered, this would return a different message's
			// descriptor.
			get { return global::Unity.Reflect.Model.MaterialReflection.Descriptor.MessageTypes[0]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public MaterialData() {
		}

		/// <summary>
		/// Makes a deep copy. Each non-null sub-message is cloned, so later edits to the copy do
		/// not reach the source. Floats, bools and the immutable name string are assigned directly,
		/// and null sub-messages stay null.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public MaterialData(MaterialData other) : this()
		{
			version_ = other.version_ != null ? other.version_.Clone() : null;
			id_ = other.id_ != null ? other.id_.Clone() : null;
			name_ = other.name_;
			tint_ = other.tint_ != null ? other.tint_.Clone() : null;
			albedoColor_ = other.albedoColor_ != null ? other.albedoColor_.Clone() : null;
			albedoMap_ = other.albedoMap_ != null ? other.albedoMap_.Clone() : null;
			albedoFade_ = other.albedoFade_;
			alpha_ = other.alpha_;
			alphaMap_ = other.alphaMap_ != null ? other.alphaMap_.Clone() : null;
			normalMap_ = other.normalMap_ != null ? other.normalMap_.Clone() : null;
			normalScale_ = other.normalScale_;
			cutoutMap_ = other.cutoutMap_ != null ? other.cutoutMap_.Clone() : null;
			cutoutThreshold_ = other.cutoutThreshold_;
			glossiness_ = other.glossiness_;
			glossinessMap_ = other.glossinessMap_ != null ? other.glossinessMap_.Clone() : null;
			metallic_ = other.metallic_;
			metallicMap_ = other.metallicMap_ != null ? other.metallicMap_.Clone() : null;
			emission_ = other.emission_ != null ? other.emission_.Clone() : null;
			emissionTemperature_ = other.emissionTemperature_;
			emissionMap_ = other.emissionMap_ != null ? other.emissionMap_.Clone() : null;
			isDoubleSided_ = other.isDoubleSided_;
			hasVertexColors_ = other.hasVertexColors_;
			// Copies the unknown fields too, so the clone writes the same extra tags when it is
			// serialized.
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public MaterialData Clone()
		{
			// Goes through the copy constructor, so the result shares no mutable sub-message with
			// this instance.
			return new MaterialData(this);
		}

		/// <summary>Field number for the "version" field.</summary>
		public const int VersionFieldNumber = 1;
		/// <summary>
		/// Null means the version is absent. WriteTo, CalculateSize and GetHashCode all test this
		/// field rather than the property before touching it.
		/// </summary>
		private global::Unity.Reflect.Model.VersionData version_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.VersionData Version {
			get { return version_; }
			set {
				version_ = value;
			}
		}

		/// <summary>Field number for the "id" field.</summary>
		public const int IdFieldNumber = 2;
		private global::Unity.Reflect.Model.IdData id_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.IdData Id {
			get { return id_; }
			set {
				id_ = value;
			}
		}

		/// <summary>Field number for the "name" field.</summary>
		public const int NameFieldNumber = 3;
		/// <summary>
		/// Starts as an empty string, and the setter refuses null. Because of this, GetHashCode,
		/// WriteTo, CalculateSize and MergeFrom can read Name.Length without a null check.
		/// </summary>
		private string name_ = "";

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public string Name {
			get { return name_; }
			set {
				// CheckNotNull throws ArgumentNullException on null. An unset name is therefore
				// represented as "" and never as null.
				name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "tint" field.</summary>
		public const int TintFieldNumber = 4;
		private global::Unity.Reflect.Model.Float4Data tint_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.Float4Data Tint {
			get { return tint_; }
			set {
				tint_ = value;
			}
		}

		/// <summary>Field number for the "albedoColor" field.</summary>
		public const int AlbedoColorFieldNumber = 5;
		private global::Unity.Reflect.Model.Float4Data albedoColor_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.Float4Data AlbedoColor {
			get { return albedoColor_; }
			set {
				albedoColor_ = value;
			}
		}

		/// <summary>Field number for the "albedoMap" field.</summary>
		public const int AlbedoMapFieldNumber = 6;
		private global::Unity.Reflect.Model.MapData albedoMap_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.MapData AlbedoMap {
			get { return albedoMap_; }
			set {
				albedoMap_ = value;
			}
		}

		/// <summary>Field number for the "albedoFade" field.</summary>
		public const int AlbedoFadeFieldNumber = 7;
		/// <summary>
		/// A float field has no separate "has value" flag. A value of 0 is treated as unset, so it
		/// is never written and never overrides a value during a merge.
		/// </summary>
		private float albedoFade_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public float AlbedoFade {
			get { return albedoFade_; }
			set {
				albedoFade_ = value;
			}
		}

		/// <summary>Field number for the "alpha" field.</summary>
		public const int AlphaFieldNumber = 8;
		private float alpha_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public float Alpha {
			get { return alpha_; }
			set {
				alpha_ = value;
			}
		}

		/// <summary>Field number for the "alphaMap" field.</summary>
		public const int AlphaMapFieldNumber = 9;
		private global::Unity.Reflect.Model.MapData alphaMap_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.MapData AlphaMap {
			get { return alphaMap_; }
			set {
				alphaMap_ = value;
			}
		}

		/// <summary>Field number for the "normalMap" field.</summary>
		public const int NormalMapFieldNumber = 10;
		private global::Unity.Reflect.Model.MapData normalMap_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.MapData NormalMap {
			get { return normalMap_; }
			set {
				normalMap_ = value;
			}
		}

		/// <summary>Field number for the "normalScale" field.</summary>
		public const int NormalScaleFieldNumber = 11;
		private float normalScale_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public float NormalScale {
			get { return normalScale_; }
			set {
				normalScale_ = value;
			}
		}

		/// <summary>Field number for the "cutoutMap" field.</summary>
		public const int CutoutMapFieldNumber = 12;
		private global::Unity.Reflect.Model.MapData cutoutMap_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.MapData CutoutMap {
			get { return cutoutMap_; }
			set {
				cutoutMap_ = value;
			}
		}

		/// <summary>Field number for the "cutoutThreshold" field.</summary>
		public const int CutoutThresholdFieldNumber = 13;
		private float cutoutThreshold_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public float CutoutThreshold {
			get { return cutoutThreshold_; }
			set {
				cutoutThreshold_ = value;
			}
		}

		/// <summary>Field number for the "glossiness" field.</summary>
		public const int GlossinessFieldNumber = 14;
		private float glossiness_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public float Glossiness {
			get { return glossiness_; }
			set {
				glossiness_ = value;
			}
		}

		/// <summary>Field number for the "glossinessMap" field.</summary>
		public const int GlossinessMapFieldNumber = 15;
		private global::Unity.Reflect.Model.MapData glossinessMap_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.MapData GlossinessMap {
			get { return glossinessMap_; }
			set {
				glossinessMap_ = value;
			}
		}

		/// <summary>Field number for the "metallic" field.</summary>
		public const int MetallicFieldNumber = 16;
		private float metallic_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public float Metallic {
			get { return metallic_; }
			set {
				metallic_ = value;
			}
		}

		/// <summary>Field number for the "metallicMap" field.</summary>
		public const int MetallicMapFieldNumber = 17;
		private global::Unity.Reflect.Model.MapData metallicMap_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.MapData MetallicMap {
			get { return metallicMap_; }
			set {
				metallicMap_ = value;
			}
		}

		/// <summary>Field number for the "emission" field.</summary>
		public const int EmissionFieldNumber = 18;
		private global::Unity.Reflect.Model.Float4Data emission_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.Float4Data Emission {
			get { return emission_; }
			set {
				emission_ = value;
			}
		}

		/// <summary>Field number for the "emissionTemperature" field.</summary>
		public const int EmissionTemperatureFieldNumber = 19;
		private float emissionTemperature_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public float EmissionTemperature {
			get { return emissionTemperature_; }
			set {
				emissionTemperature_ = value;
			}
		}

		/// <summary>Field number for the "emissionMap" field.</summary>
		public const int EmissionMapFieldNumber = 20;
		private global::Unity.Reflect.Model.MapData emissionMap_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public global::Unity.Reflect.Model.MapData EmissionMap {
			get { return emissionMap_; }
			set {
				emissionMap_ = value;
			}
		}

		/// <summary>Field number for the "isDoubleSided" field.</summary>
		public const int IsDoubleSidedFieldNumber = 21;
		/// <summary>
		/// Like the floats, false counts as unset. Only true is written, hashed or merged.
		/// </summary>
		private bool isDoubleSided_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool IsDoubleSided {
			get { return isDoubleSided_; }
			set {
				isDoubleSided_ = value;
			}
		}

		/// <summary>Field number for the "hasVertexColors" field.</summary>
		public const int HasVertexColorsFieldNumber = 22;
		private bool hasVertexColors_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool HasVertexColors {
			get { return hasVertexColors_; }
			set {
				hasVertexColors_ = value;
			}
		}

		/// <summary>
		/// The "as" cast turns any argument that is not a MaterialData into null, and the typed
		/// overload returns false for null.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override bool Equals(object other) {
			return Equals(other as MaterialData);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool Equals(MaterialData other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			// Same reference means equal, which skips comparing all the fields.
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// object.Equals handles a null on either side and otherwise calls the sub-message's
			// own Equals. Two absent versions are equal, but an absent version and an empty one
			// are not.
			if (!object.Equals(Version, other.Version)) return false;
			if (!object.Equals(Id, other.Id)) return false;
			// String comparison with != is by value, so two separately built equal names match.
			if (Name != other.Name) return false;
			if (!object.Equals(Tint, other.Tint)) return false;
			if (!object.Equals(AlbedoColor, other.AlbedoColor)) return false;
			if (!object.Equals(AlbedoMap, other.AlbedoMap)) return false;
			// Floats are compared by bit pattern, not with ==. Two NaNs with the same bits count
			// as equal, while 0 and -0 do not.
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(AlbedoFade, other.AlbedoFade)) return false;
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Alpha, other.Alpha)) return false;
			if (!object.Equals(AlphaMap, other.AlphaMap)) return false;
			if (!object.Equals(NormalMap, other.NormalMap)) return false;
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(NormalScale, other.NormalScale)) return false;
			if (!object.Equals(CutoutMap, other.CutoutMap)) return false;
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(CutoutThreshold, other.CutoutThreshold)) return false;
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Glossiness, other.Glossiness)) return false;
			if (!object.Equals(GlossinessMap, other.GlossinessMap)) return false;
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Metallic, other.Metallic)) return false;
			if (!object.Equals(MetallicMap, other.MetallicMap)) return false;
			if (!object.Equals(Emission, other.Emission)) return false;
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(EmissionTemperature, other.EmissionTemperature)) return false;
			if (!object.Equals(EmissionMap, other.EmissionMap)) return false;
			if (IsDoubleSided != other.IsDoubleSided) return false;
			if (HasVertexColors != other.HasVertexColors) return false;
			// The unknown fields have to match as well. Two null sets are equal through
			// object.Equals.
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override int GetHashCode() {
			// Starts at 1 and XORs in the hash of each non-default field. Fields at their default
			// add nothing, so an empty message hashes to 1.
			int hash = 1;
			if (version_ != null) hash ^= Version.GetHashCode();
			if (id_ != null) hash ^= Id.GetHashCode();
			if (Name.Length != 0) hash ^= Name.GetHashCode();
			if (tint_ != null) hash ^= Tint.GetHashCode();
			if (albedoColor_ != null) hash ^= AlbedoColor.GetHashCode();
			if (albedoMap_ != null) hash ^= AlbedoMap.GetHashCode();
			// Uses the same bitwise comparer as Equals, so messages that Equals treats as equal
			// also hash equally.
			if (AlbedoFade != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(AlbedoFade);
			if (Alpha != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Alpha);
			if (alphaMap_ != null) hash ^= AlphaMap.GetHashCode();
			if (normalMap_ != null) hash ^= NormalMap.GetHashCode();
			if (NormalScale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(NormalScale);
			if (cutoutMap_ != null) hash ^= CutoutMap.GetHashCode();
			if (CutoutThreshold != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(CutoutThreshold);
			if (Glossiness != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Glossiness);
			if (glossinessMap_ != null) hash ^= GlossinessMap.GetHashCode();
			if (Metallic != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Metallic);
			if (metallicMap_ != null) hash ^= MetallicMap.GetHashCode();
			if (emission_ != null) hash ^= Emission.GetHashCode();
			if (EmissionTemperature != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(EmissionTemperature);
			if (emissionMap_ != null) hash ^= EmissionMap.GetHashCode();
			if (IsDoubleSided != false) hash ^= IsDoubleSided.GetHashCode();
			if (HasVertexColors != false) hash ^= HasVertexColors.GetHashCode();
			// Unknown fields take part in the hash just as they do in Equals.
			if (_unknownFields != null) {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override string ToString() {
			// Gives a JSON-style text of the message for diagnostics. It is not meant as a
			// serialization format.
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		/// <summary>
		/// Writes each set field as its tag followed by its value, in ascending field-number order,
		/// then writes any unknown fields. A caller that needs the length in advance should use
		/// CalculateSize, which mirrors every branch here.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void WriteTo(pb::CodedOutputStream output) {
			if (version_ != null) {
				// A tag is the field number shifted left three bits, ORed with the wire type. Here
				// 10 = 1 << 3 | 2, where type 2 is length-delimited; WriteMessage adds the length
				// prefix itself.
				output.WriteRawTag(10);
				output.WriteMessage(Version);
			}
			if (id_ != null) {
				output.WriteRawTag(18);
				output.WriteMessage(Id);
			}
			if (Name.Length != 0) {
				output.WriteRawTag(26);
				output.WriteString(Name);
			}
			if (tint_ != null) {
				output.WriteRawTag(34);
				output.WriteMessage(Tint);
			}
			if (albedoColor_ != null) {
				output.WriteRawTag(42);
				output.WriteMessage(AlbedoColor);
			}
			if (albedoMap_ != null) {
				output.WriteRawTag(50);
				output.WriteMessage(AlbedoMap);
			}
			if (AlbedoFade != 0F) {
				// 61 = 7 << 3 | 5, where type 5 is a fixed 32-bit value, so the float takes
				// exactly four bytes after the tag.
				output.WriteRawTag(61);
				output.WriteFloat(AlbedoFade);
			}
			if (Alpha != 0F) {
				output.WriteRawTag(69);
				output.WriteFloat(Alpha);
			}
			if (alphaMap_ != null) {
				output.WriteRawTag(74);
				output.WriteMessage(AlphaMap);
			}
			if (normalMap_ != null) {
				output.WriteRawTag(82);
				output.WriteMessage(NormalMap);
			}
			if (NormalScale != 0F) {
				output.WriteRawTag(93);
				output.WriteFloat(NormalScale);
			}
			if (cutoutMap_ != null) {
				output.WriteRawTag(98);
				output.WriteMessage(CutoutMap);
			}
			if (CutoutThreshold != 0F) {
				output.WriteRawTag(109);
				output.WriteFloat(CutoutThreshold);
			}
			if (Glossiness != 0F) {
				output.WriteRawTag(117);
				output.WriteFloat(Glossiness);
			}
			if (glossinessMap_ != null) {
				output.WriteRawTag(122);
				output.WriteMessage(GlossinessMap);
			}
			if (Metallic != 0F) {
				// From field 16 onward the tag no longer fits one varint byte. 16 << 3 | 5 = 133
				// is written as 0x85 then 0x01, which is the low seven bits with the continuation
				// bit set, then 133 >> 7 = 1.
				output.WriteRawTag(133, 1);
				output.WriteFloat(Metallic);
			}
			if (metallicMap_ != null) {
				output.WriteRawTag(138, 1);
				output.WriteMessage(MetallicMap);
			}
			if (emission_ != null) {
				output.WriteRawTag(146, 1);
				output.WriteMessage(Emission);
			}
			if (EmissionTemperature != 0F) {
				output.WriteRawTag(157, 1);
				output.WriteFloat(EmissionTemperature);
			}
			if (emissionMap_ != null) {
				output.WriteRawTag(162, 1);
				output.WriteMessage(EmissionMap);
			}
			if (IsDoubleSided != false) {
				// 21 << 3 | 0 = 168, where type 0 is a varint, so the tag goes out as 168, 1 and
				// the bool as a single varint byte.
				output.WriteRawTag(168, 1);
				output.WriteBool(IsDoubleSided);
			}
			if (HasVertexColors != false) {
				output.WriteRawTag(176, 1);
				output.WriteBool(HasVertexColors);
			}
			if (_unknownFields != null) {
				// Unknown fields are written last, after all known fields, whatever their numbers.
				_unknownFields.WriteTo(output);
			}
		}

		/// <summary>
		/// Must agree byte for byte with WriteTo. Every branch here tests the same condition as the
		/// matching branch there.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int CalculateSize() {
			int size = 0;
			if (version_ != null) {
				// One byte covers the tag of any field numbered 1 to 15. ComputeMessageSize
				// already includes the sub-message's length prefix.
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(Version);
			}
			if (id_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(Id);
			}
			if (Name.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
			}
			if (tint_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(Tint);
			}
			if (albedoColor_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(AlbedoColor);
			}
			if (albedoMap_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(AlbedoMap);
			}
			if (AlbedoFade != 0F) {
				// A set float costs 1 tag byte plus 4 fixed bytes, so 5 in total.
				size += 1 + 4;
			}
			if (Alpha != 0F) {
				size += 1 + 4;
			}
			if (alphaMap_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(AlphaMap);
			}
			if (normalMap_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(NormalMap);
			}
			if (NormalScale != 0F) {
				size += 1 + 4;
			}
			if (cutoutMap_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(CutoutMap);
			}
			if (CutoutThreshold != 0F) {
				size += 1 + 4;
			}
			if (Glossiness != 0F) {
				size += 1 + 4;
			}
			if (glossinessMap_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(GlossinessMap);
			}
			if (Metallic != 0F) {
				// Fields 16 and above need a 2-byte tag, so a float here costs 2 + 4 = 6 bytes.
				size += 2 + 4;
			}
			if (metallicMap_ != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(MetallicMap);
			}
			if (emission_ != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(Emission);
			}
			if (EmissionTemperature != 0F) {
				size += 2 + 4;
			}
			if (emissionMap_ != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(EmissionMap);
			}
			if (IsDoubleSided != false) {
				// A true bool is a 2-byte tag plus a 1-byte varint.
				size += 2 + 1;
			}
			if (HasVertexColors != false) {
				size += 2 + 1;
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		/// <summary>
		/// Merges another message into this one. Set scalars in the other message overwrite ours,
		/// and set sub-messages are merged field by field into ours.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(MaterialData other) {
			// Merging null does nothing and does not throw.
			if (other == null) {
				return;
			}
			if (other.version_ != null) {
				// An empty target is created first and then merged into. This keeps this message
				// from ever sharing the other message's sub-message instance.
				if (version_ == null) {
					Version = new global::Unity.Reflect.Model.VersionData();
				}
				Version.MergeFrom(other.Version);
			}
			if (other.id_ != null) {
				if (id_ == null) {
					Id = new global::Unity.Reflect.Model.IdData();
				}
				Id.MergeFrom(other.Id);
			}
			// An empty name in the other message is treated as unset, so a merge can replace the
			// name but can never clear it.
			if (other.Name.Length != 0) {
				Name = other.Name;
			}
			if (other.tint_ != null) {
				if (tint_ == null) {
					Tint = new global::Unity.Reflect.Model.Float4Data();
				}
				Tint.MergeFrom(other.Tint);
			}
			if (other.albedoColor_ != null) {
				if (albedoColor_ == null) {
					AlbedoColor = new global::Unity.Reflect.Model.Float4Data();
				}
				AlbedoColor.MergeFrom(other.AlbedoColor);
			}
			if (other.albedoMap_ != null) {
				if (albedoMap_ == null) {
					AlbedoMap = new global::Unity.Reflect.Model.MapData();
				}
				AlbedoMap.MergeFrom(other.AlbedoMap);
			}
			// A zero in the other message is skipped. If this message has AlbedoFade 0.5 and the
			// other has 0, the result keeps 0.5.
			if (other.AlbedoFade != 0F) {
				AlbedoFade = other.AlbedoFade;
			}
			if (other.Alpha != 0F) {
				Alpha = other.Alpha;
			}
			if (other.alphaMap_ != null) {
				if (alphaMap_ == null) {
					AlphaMap = new global::Unity.Reflect.Model.MapData();
				}
				AlphaMap.MergeFrom(other.AlphaMap);
			}
			if (other.normalMap_ != null) {
				if (normalMap_ == null) {
					NormalMap = new global::Unity.Reflect.Model.MapData();
				}
				NormalMap.MergeFrom(other.NormalMap);
			}
			if (other.NormalScale != 0F) {
				NormalScale = other.NormalScale;
			}
			if (other.cutoutMap_ != null) {
				if (cutoutMap_ == null) {
					CutoutMap = new global::Unity.Reflect.Model.MapData();
				}
				CutoutMap.MergeFrom(other.CutoutMap);
			}
			if (other.CutoutThreshold != 0F) {
				CutoutThreshold = other.CutoutThreshold;
			}
			if (other.Glossiness != 0F) {
				Glossiness = other.Glossiness;
			}
			if (other.glossinessMap_ != null) {
				if (glossinessMap_ == null) {
					GlossinessMap = new global::Unity.Reflect.Model.MapData();
				}
				GlossinessMap.MergeFrom(other.GlossinessMap);
			}
			if (other.Metallic != 0F) {
				Metallic = other.Metallic;
			}
			if (other.metallicMap_ != null) {
				if (metallicMap_ == null) {
					MetallicMap = new global::Unity.Reflect.Model.MapData();
				}
				MetallicMap.MergeFrom(other.MetallicMap);
			}
			if (other.emission_ != null) {
				if (emission_ == null) {
					Emission = new global::Unity.Reflect.Model.Float4Data();
				}
				Emission.MergeFrom(other.Emission);
			}
			if (other.EmissionTemperature != 0F) {
				EmissionTemperature = other.EmissionTemperature;
			}
			if (other.emissionMap_ != null) {
				if (emissionMap_ == null) {
					EmissionMap = new global::Unity.Reflect.Model.MapData();
				}
				EmissionMap.MergeFrom(other.EmissionMap);
			}
			// Only true is copied, so a merge can turn the flag on but never off.
			if (other.IsDoubleSided != false) {
				IsDoubleSided = other.IsDoubleSided;
			}
			if (other.HasVertexColors != false) {
				HasVertexColors = other.HasVertexColors;
			}
			// Combines both unknown-field sets. The result is null only when both inputs are null.
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		/// <summary>
		/// Reads tag/value pairs until the stream ends, storing each one in the field its tag
		/// names. A field that appears more than once ends with its last scalar value, or with all
		/// occurrences merged for a sub-message.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop.
			while ((tag = input.ReadTag()) != 0) {
				switch (tag) {
				default:
					// Unrecognised tags are not thrown away. They are stored here so that WriteTo
					// can write them out again.
					_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
					break;
				case 10: {
					// An existing sub-message is reused rather than replaced, so repeated
					// occurrences of field 1 merge into one VersionData.
					if (version_ == null) {
						Version = new global::Unity.Reflect.Model.VersionData();
					}
					input.ReadMessage(Version);
					break;
				}
				case 18: {
					if (id_ == null) {
						Id = new global::Unity.Reflect.Model.IdData();
					}
					input.ReadMessage(Id);
					break;
				}
				case 26: {
					// Overwrites any earlier name. The library reader returns a string, possibly
					// empty, so this setter's null check does not throw here.
					Name = input.ReadString();
					break;
				}
				case 34: {
					if (tint_ == null) {
						Tint = new global::Unity.Reflect.Model.Float4Data();
					}
					input.ReadMessage(Tint);
					break;
				}
				case 42: {
					if (albedoColor_ == null) {
						AlbedoColor = new global::Unity.Reflect.Model.Float4Data();
					}
					input.ReadMessage(AlbedoColor);
					break;
				}
				case 50: {
					if (albedoMap_ == null) {
						AlbedoMap = new global::Unity.Reflect.Model.MapData();
					}
					input.ReadMessage(AlbedoMap);
					break;
				}
				case 61: {
					// The case value matches the tag that WriteTo writes, 61. A float read with
					// another wire type would reach the default case and become an unknown field.
					AlbedoFade = input.ReadFloat();
					break;
				}
				case 69: {
					Alpha = input.ReadFloat();
					break;
				}
				case 74: {
					if (alphaMap_ == null) {
						AlphaMap = new global::Unity.Reflect.Model.MapData();
					}
					input.ReadMessage(AlphaMap);
					break;
				}
				case 82: {
					if (normalMap_ == null) {
						NormalMap = new global::Unity.Reflect.Model.MapData();
					}
					input.ReadMessage(NormalMap);
					break;
				}
				case 93: {
					NormalScale = input.ReadFloat();
					break;
				}
				case 98: {
					if (cutoutMap_ == null) {
						CutoutMap = new global::Unity.Reflect.Model.MapData();
					}
					input.ReadMessage(CutoutMap);
					break;
				}
				case 109: {
					CutoutThreshold = input.ReadFloat();
					break;
				}
				case 117: {
					Glossiness = input.ReadFloat();
					break;
				}
				case 122: {
					if (glossinessMap_ == null) {
						GlossinessMap = new global::Unity.Reflect.Model.MapData();
					}
					input.ReadMessage(GlossinessMap);
					break;
				}
				// ReadTag returns the decoded varint, so the two bytes 133, 1 that WriteTo writes
				// arrive here as the single value 133.
				case 133: {
					Metallic = input.ReadFloat();
					break;
				}
				case 138: {
					if (metallicMap_ == null) {
						MetallicMap = new global::Unity.Reflect.Model.MapData();
					}
					input.ReadMessage(MetallicMap);
					break;
				}
				case 146: {
					if (emission_ == null) {
						Emission = new global::Unity.Reflect.Model.Float4Data();
					}
					input.ReadMessage(Emission);
					break;
				}
				case 157: {
					EmissionTemperature = input.ReadFloat();
					break;
				}
				case 162: {
					if (emissionMap_ == null) {
						EmissionMap = new global::Unity.Reflect.Model.MapData();
					}
					input.ReadMessage(EmissionMap);
					break;
				}
				case 168: {
					// Tag 168 is field 21 as a varint. ReadBool treats any non-zero value as true.
					IsDoubleSided = input.ReadBool();
					break;
				}
				case 176: {
					HasVertexColors = input.ReadBool();
					break;
				}
				}
			}
		}

		/// <summary>
		/// The parser's factory supplies a fresh empty MaterialData for each parse, which the
		/// library then fills through MergeFrom.
		/// </summary>
		private static readonly pb::MessageParser<MaterialData> _parser = new pb::MessageParser<MaterialData>(() => new MaterialData());
	}
}
