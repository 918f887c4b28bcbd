#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Unity.Reflect.Services {

  /// <summary>Holder for reflection information generated from SyncServer/ServiceModels.proto</summary>
  internal static class ServiceModelsReflection {

    #region Descriptor
    /// <summary>File descriptor for SyncServer/ServiceModels.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property runs the static constructor first, so callers always see a
      // descriptor that has finished being built.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor below and read through Descriptor. Every message
    /// type in this file looks up its MessageDescriptor from this one object.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per AppDomain, before the first access to Descriptor. Any failure here becomes a
    /// TypeInitializationException, and after that every message that depends on this descriptor
    /// fails as well.
    /// </summary>
    static ServiceModelsReflection() {
      // The serialized descriptor is stored as base64 split over many string pieces. Concat joins
      // them and FromBase64String turns the result back into bytes, so any edit to a piece
      // corrupts the descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5TeW5jU2VydmVyL1NlcnZpY2VNb2RlbHMucHJvdG8SB1JlZmxlY3QaE1N5",
            "bmNTZXJ2ZXIvSWQucHJvdG8aGVN5bmNTZXJ2ZXIvTWFuaWZlc3QucHJvdG8a",
            "F1N5bmNTZXJ2ZXIvT2JqZWN0LnByb3RvGhZTeW5jU2VydmVyL0Fzc2V0LnBy",
            "b3RvImwKD1NvdXJjZUFzc2V0SW5mbxIMCgRoYXNoGAEgASgMEjMKE2Fzc2V0",
            "VHlwZURlcHJlY2F0ZWQYAiABKA4yEi5SZWZsZWN0LkFzc2V0VHlwZUICGAES",
            "FgoOYXNzZXRUeXBlSW5kZXgYAyABKAUiawoaU2VuZFNvdXJjZUFzc2V0SW5m",
            "b1JlcXVlc3QSIAoHYXNzZXRJZBgBIAEoCzIPLlJlZmxlY3QuSWREYXRhEisK",
            "CWFzc2V0SW5mbxgCIAEoCzIYLlJlZmxlY3QuU291cmNlQXNzZXRJbmZvIi8K",
            "G1NlbmRTb3VyY2VBc3NldEluZm9SZXNwb25zZRIQCghhY2NlcHRlZBgBIAEo",
            "CCIjCg5PYnNlcnZlUmVxdWVzdBIRCglwcm9qZWN0SWQYASABKAkiTQoUQmVn",
            "aW5TZXNzaW9uUmVzcG9uc2USEQoJc2Vzc2lvbklkGAEgASgJEiIKGnNob3Vs",
            "ZFVzZUluY3JlbWVudGFsVXBsb2FkGAIgASgIIroCChNCZWdpblNlc3Npb25S",
            "ZXF1ZXN0EhAKCHNvdXJjZUlkGAEgASgJEhEKCXByb2plY3RJZBgCIAEoCRIM",
            "CgRuYW1lGAMgASgJEi8KDnVuaXRDb252ZXJzaW9uGAQgASgOMhcuUmVmbGVj",
            "dC5Vbml0Q29udmVyc2lvbhIvCg5heGlzQ29udmVyc2lvbhgFIAEoDjIXLlJl",
            "ZmxlY3QuQXhpc0NvbnZlcnNpb24SDQoFcnVsZXMYBiABKAkSEgoKcGx1Z2lu",
            "TmFtZRgHIAEoCRIVCg1wbHVnaW5WZXJzaW9uGAggASgJEiEKGXVuaXRDb252",
            "ZXJzaW9uQ29lZmZpY2llbnQYCSABKAISEwoLcHJlc2VydmVVdnMYCiABKAgS",
            "HAoUZW5hYmxlTWVzaERlY2ltYXRpb24YCyABKAgiJQoMUHVzaFJlc3BvbnNl",
            "EhUKDXRyYW5zYWN0aW9uSWQYASABKAkiPQoMTWVzc2FnZUNodW5rEhoKEnRv",
            "dGFsTWVzc2FnZUxlbmd0aBgBIAEoBRIRCgljaHVua0RhdGEYAiABKAwiQAoL",
            "UHJlZmFiQXNzZXQSDAoEaGFzaBgBIAEoCRIjCgZwcmVmYWIYAiABKAsyEy5S",
            "ZWZsZWN0LlByZWZhYkRhdGEihAEKFE1hbmlmZXN0RGVsdGFSZXF1ZXN0EhEK",
            "CXByb2plY3RJZBgBIAEoCRIQCghzb3VyY2VJZBgCIAEoCRIwCgdvcHRpb25z",
            "GAMgASgLMh8uUmVmbGVjdC5NYW5pZmVzdFJlcXVlc3RPcHRpb25zEhUKDWNs",
            "aWVudFZlcnNpb24YBCABKAkimAEKFU1hbmlmZXN0RGVsdGFSZXNwb25zZRIP",
            "Cgd2ZXJzaW9uGAEgASgJEjMKD21vZGlmaWVkRW50cmllcxgCIAMoCzIaLlJl",
            "ZmxlY3QuTWFuaWZlc3REYXRhRW50cnkSKgoLcmVtb3ZlZEtleXMYAyADKAsy",
            "FS5SZWZsZWN0LkFzc2V0S2V5RGF0YRINCgVyZXNldBgEIAEoCCK0AQoWTWFu",
            "aWZlc3RSZXF1ZXN0T3B0aW9ucxIeChZpbmNsdWRlT2JqZWN0SW5zdGFuY2Vz",
            "GAEgASgIEhcKD3N0cmlwTW9kZWxQYXRocxgCIAEoCBIgChhwcnVuZVVucmVm",
            "ZXJlbmNlZEVudHJpZXMYAyABKAgSGQoRbWF4QXNzZXRUeXBlSW5kZXgYBCAB",
            "KAUSJAocZXhjbHVkZVNwYXRpYWxpemVkUm9vdE1vZGVscxgFIAEoCCJLChVQ",
            "cm9qZWN0U291cmNlc1JlcXVlc3QSEQoJcHJvamVjdElkGAEgASgJEh8KF2lu",
            "Y2x1ZGVHZW5lcmF0ZWRTb3VyY2VzGAIgASgIIk0KFlByb2plY3RTb3VyY2Vz",
            "UmVzcG9uc2USMwoHc291cmNlcxgBIAMoCzIiLlJlZmxlY3QuUHJvamVjdFNv",
            "dXJjZVJlc3BvbnNlSXRlbSItChlQcm9qZWN0U291cmNlUmVzcG9uc2VJdGVt",
            "EhAKCHNvdXJjZUlkGAEgASgJIm8KEE1vZGVsRGF0YVJlcXVlc3QSEQoJcHJv",
            "amVjdElkGAEgASgJEhAKCHNvdXJjZUlkGAIgASgJEhAKBHBhdGgYAyABKAlC",
            "AhgBEgwKBGhhc2gYBCABKAkSFgoOYXNzZXRUeXBlSW5kZXgYBSABKAUiZwoT",
            "T2JzZXJ2ZU5vdGlmaWNhdGlvbhIRCglwcm9qZWN0SWQYASABKAkSEAoIc291",
            "cmNlSWQYAiABKAkSKwoOb2JzZXJ2YWJsZVR5cGUYAyABKA4yEy5SZWZsZWN0",
            "Lk9ic2VydmFibGUiWQoUT2JzZXJ2ZU5vdGlmaWNhdGlvbnMSMwoNbm90aWZp",
            "Y2F0aW9ucxgBIAMoCzIcLlJlZmxlY3QuT2JzZXJ2ZU5vdGlmaWNhdGlvbhIM",
            "CgRlVGFnGAIgASgJIiUKFVRocm93RXhjZXB0aW9uUmVxdWVzdBIMCgRVVUlE",
            "GAEgASgJItkBChNIZWFsdGhDaGVja1Jlc3BvbnNlEi0KD3Byb3RvY29sVmVy",
            "c2lvbhgBIAEoCzIULlJlZmxlY3QuVmVyc2lvbkRhdGESKwoNc2VydmVyVmVy",
            "c2lvbhgCIAEoCzIULlJlZmxlY3QuVmVyc2lvbkRhdGESNgoMY2FwYWJpbGl0",
            "aWVzGAMgASgLMiAuUmVmbGVjdC5TZXJ2aWNlQ2FwYWJpbGl0aWVzRGF0YRIu",
            "CghzZXR0aW5ncxgEIAEoCzIcLlJlZmxlY3QuU2VydmljZVNldHRpbmdzRGF0",
            "YSLLAQoXU2VydmljZUNhcGFiaWxpdGllc0RhdGESJwofb3V0T2ZPcmRlclNl",
            "c3Npb25NZXNzYWdlU3VwcG9ydBgBIAEoCBIUCgxtZXNoQ2h1bmtpbmcYAiAB",
            "KAgSGQoRaW5jcmVtZW50YWxVcGxvYWQYAyABKAgSFQoNbWFuaWZlc3REZWx0",
            "YRgEIAEoCBIbChNzaW5nbGVBc3NldEVuZHBvaW50GAUgASgIEiIKGm1heEFz",
            "c2V0VHlwZUluZGV4U3VwcG9ydGVkGAYgASgFIncKE1NlcnZpY2VTZXR0aW5n",
            "c0RhdGESIQoZZGVmYXVsdE1lc3NhZ2VDaHVua0xlbmd0aBgBIAEoBRIfChdt",
            "YXhDaHVua2VkTWVzc2FnZUxlbmd0aBgCIAEoBRIcChRtYXhTZW5kTWVzc2Fn",
            "ZUxlbmd0aBgDIAEoBSI6CiFPYnNlcnZlVHJhbnNhY3Rpb25Qcm9ncmVzc1Jl",
            "cXVlc3QSFQoNdHJhbnNhY3Rpb25JZBgBIAEoCSKFAQofVHJhbnNhY3Rpb25Q",
            "cm9ncmVzc05vdGlmaWNhdGlvbhIqCgZzdGF0dXMYASABKA4yGi5SZWZsZWN0",
            "LlRyYW5zYWN0aW9uU3RhdHVzEhgKEHRvdGFsQXNzZXRzQ291bnQYAiABKAUS",
            "HAoUcHJvY2Vzc2VkQXNzZXRzQ291bnQYAyABKAUiPwoQU2VuZEFzc2V0UmVx",
            "dWVzdBIdCgVhc3NldBgBIAEoCzIOLlJlZmxlY3QuQXNzZXQSDAoEaGFzaBgC",
            "IAEoDCJOChJSZW1vdmVBc3NldFJlcXVlc3QSIAoHYXNzZXRJZBgBIAEoCzIP",
            "LlJlZmxlY3QuSWREYXRhEhYKDmFzc2V0VHlwZUluZGV4GAIgASgFKmIKDlVu",
            "aXRDb252ZXJzaW9uEg0KCVVOSVRfTk9ORRAAEhYKElVOSVRfRkVFVF9UT19N",
            "RVRFUhABEhgKFFVOSVRfSU5DSEVTX1RPX01FVEVSEAISDwoLVU5JVF9DVVNU",
            "T00QAypFCg5BeGlzQ29udmVyc2lvbhINCglBWElTX05PTkUQABIRCg1BWElT",
            "X0ZMSVBfWV9aEAESEQoNQVhJU19JTlZFUlRfWhACKlkKCk9ic2VydmFibGUS",
            "EgoKS0VFUF9BTElWRRAAGgIIARIRCg1TRVNTSU9OX0JFR0lOEAESDwoLU0VT",
            "U0lPTl9FTkQQAhITCg9NQU5JRkVTVF9VUERBVEUQAypMChFUcmFuc2FjdGlv",
            "blN0YXR1cxIPCgtJTl9QUk9HUkVTUxAAEg0KCVNVQ0NFRURFRBABEgoKBkZB",
            "SUxFRBACEgsKB0FCT1JURUQQA0JUChlpby5ncnBjLnVuaXR5c3luY3NlcnZp",
            "Y2VzQhZVbml0eS5SZWZsZWN0LlNlcnZpY2VzUAGiAgNITFeqAhZVbml0eS5S",
            "ZWZsZWN0LlNlcnZpY2VzYgZwcm90bzM="));
      // The dependency array reads the Descriptor of four other reflection classes, which runs
      // their static constructors first, so imported message types resolve. The enum array and the
      // message list are matched to the declarations in the descriptor by position, and each
      // string array gives the CLR property names for that message's fields in field order.
      // Reordering either list without changing the descriptor would bind fields to the wrong
      // types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Unity.Reflect.Model.IdReflection.Descriptor, global::Unity.Reflect.Model.ManifestReflection.Descriptor, global::Unity.Reflect.Model.ObjectReflection.Descriptor, global::Unity.Reflect.Services.AssetReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Unity.Reflect.Services.UnitConversion), typeof(global::Unity.Reflect.Services.AxisConversion), typeof(global::Unity.Reflect.Services.Observable), typeof(global::Unity.Reflect.Services.TransactionStatus), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.SourceAssetInfo), global::Unity.Reflect.Services.SourceAssetInfo.Parser, new[]{ "Hash", "AssetTypeDeprecated", "AssetTypeIndex" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.SendSourceAssetInfoRequest), global::Unity.Reflect.Services.SendSourceAssetInfoRequest.Parser, new[]{ "AssetId", "AssetInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.SendSourceAssetInfoResponse), global::Unity.Reflect.Services.SendSourceAssetInfoResponse.Parser, new[]{ "Accepted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ObserveRequest), global::Unity.Reflect.Services.ObserveRequest.Parser, new[]{ "ProjectId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.BeginSessionResponse), global::Unity.Reflect.Services.BeginSessionResponse.Parser, new[]{ "SessionId", "ShouldUseIncrementalUpload" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.BeginSessionRequest), global::Unity.Reflect.Services.BeginSessionRequest.Parser, new[]{ "SourceId", "ProjectId", "Name", "UnitConversion", "AxisConversion", "Rules", "PluginName", "PluginVersion", "UnitConversionCoefficient", "PreserveUvs", "EnableMeshDecimation" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.PushResponse), global::Unity.Reflect.Services.PushResponse.Parser, new[]{ "TransactionId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.MessageChunk), global::Unity.Reflect.Services.MessageChunk.Parser, new[]{ "TotalMessageLength", "ChunkData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.PrefabAsset), global::Unity.Reflect.Services.PrefabAsset.Parser, new[]{ "Hash", "Prefab" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ManifestDeltaRequest), global::Unity.Reflect.Services.ManifestDeltaRequest.Parser, new[]{ "ProjectId", "SourceId", "Options", "ClientVersion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ManifestDeltaResponse), global::Unity.Reflect.Services.ManifestDeltaResponse.Parser, new[]{ "Version", "ModifiedEntries", "RemovedKeys", "Reset" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ManifestRequestOptions), global::Unity.Reflect.Services.ManifestRequestOptions.Parser, new[]{ "IncludeObjectInstances", "StripModelPaths", "PruneUnreferencedEntries", "MaxAssetTypeIndex", "ExcludeSpatializedRootModels" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ProjectSourcesRequest), global::Unity.Reflect.Services.ProjectSourcesRequest.Parser, new[]{ "ProjectId", "IncludeGeneratedSources" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ProjectSourcesResponse), global::Unity.Reflect.Services.ProjectSourcesResponse.Parser, new[]{ "Sources" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ProjectSourceResponseItem), global::Unity.Reflect.Services.ProjectSourceResponseItem.Parser, new[]{ "SourceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ModelDataRequest), global::Unity.Reflect.Services.ModelDataRequest.Parser, new[]{ "ProjectId", "SourceId", "Path", "Hash", "AssetTypeIndex" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ObserveNotification), global::Unity.Reflect.Services.ObserveNotification.Parser, new[]{ "ProjectId", "SourceId", "ObservableType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ObserveNotifications), global::Unity.Reflect.Services.ObserveNotifications.Parser, new[]{ "Notifications", "ETag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ThrowExceptionRequest), global::Unity.Reflect.Services.ThrowExceptionRequest.Parser, new[]{ "UUID" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.HealthCheckResponse), global::Unity.Reflect.Services.HealthCheckResponse.Parser, new[]{ "ProtocolVersion", "ServerVersion", "Capabilities", "Settings" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ServiceCapabilitiesData), global::Unity.Reflect.Services.ServiceCapabilitiesData.Parser, new[]{ "OutOfOrderSessionMessageSupport", "MeshChunking", "IncrementalUpload", "ManifestDelta", "SingleAssetEndpoint", "MaxAssetTypeIndexSupported" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ServiceSettingsData), global::Unity.Reflect.Services.ServiceSettingsData.Parser, new[]{ "DefaultMessageChunkLength", "MaxChunkedMessageLength", "MaxSendMessageLength" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.ObserveTransactionProgressRequest), global::Unity.Reflect.Services.ObserveTransactionProgressRequest.Parser, new[]{ "TransactionId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.TransactionProgressNotification), global::Unity.Reflect.Services.TransactionProgressNotification.Parser, new[]{ "Status", "TotalAssetsCount", "ProcessedAssetsCount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.SendAssetRequest), global::Unity.Reflect.Services.SendAssetRequest.Parser, new[]{ "Asset", "Hash" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.Services.RemoveAssetRequest), global::Unity.Reflect.Services.RemoveAssetRequest.Parser, new[]{ "AssetId", "AssetTypeIndex" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  internal sealed partial class SendSourceAssetInfoRequest : pb::IMessage<SendSourceAssetInfoRequest>, System.IEquatable<SendSourceAssetInfoRequest>, pb::IDeepCloneable<SendSourceAssetInfoRequest> {
    /// <summary>
    /// Shared by every parse call. The factory lambda gives each parse a fresh empty instance, and
    /// MergeFrom(CodedInputStream) then fills it.
    /// </summary>
    private static readonly pb::MessageParser<SendSourceAssetInfoRequest> _parser = new pb::MessageParser<SendSourceAssetInfoRequest>(() => new SendSourceAssetInfoRequest());
    /// <summary>
    /// Keeps fields whose tags this class does not recognise. They are written back out by WriteTo,
    /// counted in CalculateSize, and take part in Equals and GetHashCode, so a message passed
    /// through unchanged keeps data from newer schema versions.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over these members as library code.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SendSourceAssetInfoRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 picks the second message in the descriptor. It matches this type's position in the
      // GeneratedClrTypeInfo list above, where SourceAssetInfo is at index 0.
      get { return global::Unity.Reflect.Services.ServiceModelsReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface implementation, so code that holds only an IMessage gets the same
      // static descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SendSourceAssetInfoRequest() {
      // Calls the partial hook. If no other part of the partial class defines it, the compiler
      // removes the call.
      OnConstruction();
    }

    /// <summary>
    /// Optional hook that another part of this partial class may implement to run code during
    /// construction.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SendSourceAssetInfoRequest(SendSourceAssetInfoRequest other) : this() {
      // Deep copy: sub-messages are cloned rather than shared, so changes to the copy do not reach
      // the source. A null stays null, which means the field is absent.
      assetId_ = other.assetId_ != null ? other.assetId_.Clone() : null;
      assetInfo_ = other.assetInfo_ != null ? other.assetInfo_.Clone() : null;
      // Chaining to this() runs OnConstruction before the fields are copied. The unknown-field set
      // is cloned as well, so a copy keeps the same wire content.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SendSourceAssetInfoRequest Clone() {
      // Delegates to the copy constructor, so Clone is a full deep copy of both sub-messages and
      // any unknown fields.
      return new SendSourceAssetInfoRequest(this);
    }

    /// <summary>Field number for the "assetId" field.</summary>
    public const int AssetIdFieldNumber = 1;
    /// <summary>
    /// A null value means the field is not set, and WriteTo and CalculateSize both skip it.
    /// </summary>
    private global::Unity.Reflect.Model.IdData assetId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Model.IdData AssetId {
      get { return assetId_; }
      set {
        // No null check, so assigning null clears the field. The setter stores the reference
        // without copying, so the message and the caller share the object afterwards.
        assetId_ = value;
      }
    }

    /// <summary>Field number for the "assetInfo" field.</summary>
    public const int AssetInfoFieldNumber = 2;
    /// <summary>
    /// Same rule as assetId_: null means absent, and the stored object is shared, not copied.
    /// </summary>
    private global::Unity.Reflect.Services.SourceAssetInfo assetInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Services.SourceAssetInfo AssetInfo {
      get { return assetInfo_; }
      set {
        assetInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Casting with "as" turns any object that is not this type into null, and the typed overload
      // returns false for null.
      return Equals(other as SendSourceAssetInfoRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SendSourceAssetInfoRequest other) {
      // After the reference checks, object.Equals compares the fields. It treats two nulls as
      // equal and a null against a set field as unequal, and otherwise defers to each
      // sub-message's value equality.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Field-by-field value comparison. Two separate instances with equal contents are equal.
      if (!object.Equals(AssetId, other.AssetId)) return false;
      if (!object.Equals(AssetInfo, other.AssetInfo)) return false;
      // Unknown fields count too, so two messages that differ only in unrecognised data are not
      // equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each set field. Fields that are not set add nothing,
      // so an empty message hashes to 1, which matches Equals treating all empty messages as
      // equal.
      int hash = 1;
      if (assetId_ != null) hash ^= AssetId.GetHashCode();
      if (assetInfo_ != null) hash ^= AssetInfo.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON text form meant for logs and debugging, not for exchanging data.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (assetId_ != null) {
        // Tag = (field number << 3) | wire type. For field 1 as a length-delimited sub-message
        // (wire type 2): 1<<3|2 = 10. WriteMessage then writes the length prefix and the body.
        output.WriteRawTag(10);
        output.WriteMessage(AssetId);
      }
      if (assetInfo_ != null) {
        // Field 2 with wire type 2 gives 2<<3|2 = 18, the value MergeFrom matches in its second
        // case.
        output.WriteRawTag(18);
        output.WriteMessage(AssetInfo);
      }
      // Unknown fields are written after the known ones, so a message read and written again keeps
      // them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (assetId_ != null) {
        // Each set field adds 1 byte for its tag (10 and 18 both fit in one varint byte) plus
        // ComputeMessageSize, which counts the length prefix and the sub-message body. For
        // example, a 5-byte IdData adds 1 + 1 + 5 = 7. This total must match what WriteTo writes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetId);
      }
      if (assetInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetInfo);
      }
      if (_unknownFields != null) {
        // Included so the computed size matches WriteTo, which also writes these fields.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SendSourceAssetInfoRequest other) {
      // Merging null does nothing, so calling it is harmless.
      if (other == null) {
        return;
      }
      if (other.assetId_ != null) {
        // Protobuf merge rule: a sub-message that is set in other is merged into the existing one,
        // field by field, rather than replacing it. An empty one is created first if this field is
        // not set.
        if (assetId_ == null) {
          AssetId = new global::Unity.Reflect.Model.IdData();
        }
        // Reads other.AssetId through the getter. This object is never aliased to other's
        // sub-message; its contents are copied in by the merge.
        AssetId.MergeFrom(other.AssetId);
      }
      if (other.assetInfo_ != null) {
        if (assetInfo_ == null) {
          AssetInfo = new global::Unity.Reflect.Services.SourceAssetInfo();
        }
        AssetInfo.MergeFrom(other.AssetInfo);
      }
      // Appends other's unknown fields to this one's. When both are null, the result stays null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited sub-message,
      // which ends the loop. A single parse can therefore read fields in any order and any number
      // of times.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 or 18 is stored rather than rejected. This includes a known
            // field number that arrives with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // If the same field appears more than once in the stream, the second value is merged
          // into the first rather than replacing it, matching
          // MergeFrom(SendSourceAssetInfoRequest).
          case 10: {
            if (assetId_ == null) {
              AssetId = new global::Unity.Reflect.Model.IdData();
            }
            // ReadMessage reads the length prefix, limits the input to that many bytes, and merges
            // them into the existing instance.
            input.ReadMessage(AssetId);
            break;
          }
          // Field 2 follows the same rule: create the sub-message if it is missing, then merge the
          // bytes in.
          case 18: {
            if (assetInfo_ == null) {
              AssetInfo = new global::Unity.Reflect.Services.SourceAssetInfo();
            }
            input.ReadMessage(AssetInfo);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
