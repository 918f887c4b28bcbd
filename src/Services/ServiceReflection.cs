/*
 * Builds the protobuf file descriptor for SyncServer/Service.proto once, in a static constructor,
 * and exposes it through the Descriptor property. The serialized descriptor is stored as base64
 * text, decoded to bytes, and passed to FileDescriptor.FromGeneratedCode along with the
 * descriptors of the files it depends on. Any read of Descriptor first runs the static
 * constructor, so callers only ever see the finished descriptor or a type initialization failure.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Reflection;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Unity.Reflect.Services {

  /// <summary>Holder for reflection information generated from SyncServer/Service.proto</summary>
  internal static class ServiceReflection {

    #region Descriptor
    /// <summary>File descriptor for SyncServer/Service.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // C# runs the static constructor before the first access, so this never returns the
      // unassigned field. If that constructor threw, every later access throws
      // TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor and never changed after that.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, before the first use of any member of this class.
    /// </summary>
    static ServiceReflection() {
      // Joins the chunks into one base64 text and decodes it into the serialized descriptor bytes.
      // How the text is split into chunks has no effect on the result, but changing any character
      // can make decoding or parsing fail, or can alter the schema it describes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChhTeW5jU2VydmVyL1NlcnZpY2UucHJvdG8SB1JlZmxlY3QaHlN5bmNTZXJ2",
            "ZXIvU2VydmljZU1vZGVscy5wcm90bxooU3luY1NlcnZlci9TZXJ2aWNlTW9k",
            "ZWxzRGVwcmVjYXRlZC5wcm90bxoWU3luY1NlcnZlci9Bc3NldC5wcm90bxoV",
            "U3luY1NlcnZlci9IbG9kLnByb3RvGhtnb29nbGUvcHJvdG9idWYvZW1wdHku",
            "cHJvdG8yxBIKCVN5bmNBZ2VudBJNCgxCZWdpblNlc3Npb24SHC5SZWZsZWN0",
            "LkJlZ2luU2Vzc2lvblJlcXVlc3QaHS5SZWZsZWN0LkJlZ2luU2Vzc2lvblJl",
            "c3BvbnNlIgASQAoJU2VuZEFzc2V0EhkuUmVmbGVjdC5TZW5kQXNzZXRSZXF1",
            "ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5IgASRAoPU2VuZEFzc2V0Q2h1",
            "bmtzEhUuUmVmbGVjdC5NZXNzYWdlQ2h1bmsaFi5nb29nbGUucHJvdG9idWYu",
            "RW1wdHkiACgBEmIKE1NlbmRTb3VyY2VBc3NldEluZm8SIy5SZWZsZWN0LlNl",
            "bmRTb3VyY2VBc3NldEluZm9SZXF1ZXN0GiQuUmVmbGVjdC5TZW5kU291cmNl",
            "QXNzZXRJbmZvUmVzcG9uc2UiABJICg9SZW1vdmVSb290QXNzZXQSGy5SZWZs",
            "ZWN0LlJlbW92ZUFzc2V0UmVxdWVzdBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0",
            "eSIAEjcKBFB1c2gSFi5nb29nbGUucHJvdG9idWYuRW1wdHkaFS5SZWZsZWN0",
            "LlB1c2hSZXNwb25zZSIAEj4KCkVuZFNlc3Npb24SFi5nb29nbGUucHJvdG9i",
            "dWYuRW1wdHkaFi5nb29nbGUucHJvdG9idWYuRW1wdHkiABJECgdPYnNlcnZl",
            "EhcuUmVmbGVjdC5PYnNlcnZlUmVxdWVzdBocLlJlZmxlY3QuT2JzZXJ2ZU5v",
            "dGlmaWNhdGlvbiIAMAESdgoaT2JzZXJ2ZVRyYW5zYWN0aW9uUHJvZ3Jlc3MS",
            "Ki5SZWZsZWN0Lk9ic2VydmVUcmFuc2FjdGlvblByb2dyZXNzUmVxdWVzdBoo",
            "LlJlZmxlY3QuVHJhbnNhY3Rpb25Qcm9ncmVzc05vdGlmaWNhdGlvbiIAMAES",
            "VgoRR2V0UHJvamVjdFNvdXJjZXMSHi5SZWZsZWN0LlByb2plY3RTb3VyY2Vz",
            "UmVxdWVzdBofLlJlZmxlY3QuUHJvamVjdFNvdXJjZXNSZXNwb25zZSIAElMK",
            "EEdldE1hbmlmZXN0RGVsdGESHS5SZWZsZWN0Lk1hbmlmZXN0RGVsdGFSZXF1",
            "ZXN0Gh4uUmVmbGVjdC5NYW5pZmVzdERlbHRhUmVzcG9uc2UiABI3CghHZXRB",
            "c3NldBIZLlJlZmxlY3QuTW9kZWxEYXRhUmVxdWVzdBoOLlJlZmxlY3QuQXNz",
            "ZXQiABJGCg5HZXRBc3NldENodW5rcxIZLlJlZmxlY3QuTW9kZWxEYXRhUmVx",
            "dWVzdBoVLlJlZmxlY3QuTWVzc2FnZUNodW5rIgAwARJFCgtIZWFsdGhDaGVj",
            "axIWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eRocLlJlZmxlY3QuSGVhbHRoQ2hl",
            "Y2tSZXNwb25zZSIAEkoKDlRocm93RXhjZXB0aW9uEh4uUmVmbGVjdC5UaHJv",
            "d0V4Y2VwdGlvblJlcXVlc3QaFi5nb29nbGUucHJvdG9idWYuRW1wdHkiABJB",
            "CghHZXROb2RlcxIYLlJlZmxlY3QuR2V0Tm9kZXNSZXF1ZXN0GhkuUmVmbGVj",
            "dC5HZXROb2Rlc1Jlc3BvbnNlIgASQQoLU2VuZFRleHR1cmUSFS5SZWZsZWN0",
            "LlRleHR1cmVBc3NldBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eSIDiAIBEkMK",
            "DFNlbmRNYXRlcmlhbBIWLlJlZmxlY3QuTWF0ZXJpYWxBc3NldBoWLmdvb2ds",
            "ZS5wcm90b2J1Zi5FbXB0eSIDiAIBEjsKCFNlbmRNZXNoEhIuUmVmbGVjdC5N",
            "ZXNoQXNzZXQaFi5nb29nbGUucHJvdG9idWYuRW1wdHkiA4gCARJGCg5TZW5k",
            "TWVzaENodW5rcxIVLlJlZmxlY3QuTWVzc2FnZUNodW5rGhYuZ29vZ2xlLnBy",
            "b3RvYnVmLkVtcHR5IgOIAgEoARI/CgpTZW5kT2JqZWN0EhQuUmVmbGVjdC5P",
            "YmplY3RBc3NldBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eSIDiAIBEk8KElNl",
            "bmRPYmplY3RJbnN0YW5jZRIcLlJlZmxlY3QuT2JqZWN0SW5zdGFuY2VBc3Nl",
            "dBoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eSIDiAIBElMKFFJlbW92ZU9iamVj",
            "dEluc3RhbmNlEh4uUmVmbGVjdC5PYmplY3RJbnN0YW5jZUlkQXNzZXQaFi5n",
            "b29nbGUucHJvdG9idWYuRW1wdHkiA4gCARJKCgxHZXRNYW5pZmVzdHMSGS5S",
            "ZWZsZWN0Lk1hbmlmZXN0c1JlcXVlc3QaGi5SZWZsZWN0LlJlc3BvbnNlTWFu",
            "aWZlc3RzIgOIAgESSQoLR2V0TWFuaWZlc3QSHS5SZWZsZWN0Lk1hbmlmZXN0",
            "RGVsdGFSZXF1ZXN0GhYuUmVmbGVjdC5NYW5pZmVzdEFzc2V0IgOIAgESQQoJ",
            "R2V0UHJlZmFiEhkuUmVmbGVjdC5Nb2RlbERhdGFSZXF1ZXN0GhQuUmVmbGVj",
            "dC5QcmVmYWJBc3NldCIDiAIBEkMKCkdldFRleHR1cmUSGS5SZWZsZWN0Lk1v",
            "ZGVsRGF0YVJlcXVlc3QaFS5SZWZsZWN0LlRleHR1cmVBc3NldCIDiAIBEkUK",
            "C0dldE1hdGVyaWFsEhkuUmVmbGVjdC5Nb2RlbERhdGFSZXF1ZXN0GhYuUmVm",
            "bGVjdC5NYXRlcmlhbEFzc2V0IgOIAgESPQoHR2V0TWVzaBIZLlJlZmxlY3Qu",
            "TW9kZWxEYXRhUmVxdWVzdBoSLlJlZmxlY3QuTWVzaEFzc2V0IgOIAgESSAoN",
            "R2V0TWVzaENodW5rcxIZLlJlZmxlY3QuTW9kZWxEYXRhUmVxdWVzdBoVLlJl",
            "ZmxlY3QuTWVzc2FnZUNodW5rIgOIAgEwARJBCglHZXRPYmplY3QSGS5SZWZs",
            "ZWN0Lk1vZGVsRGF0YVJlcXVlc3QaFC5SZWZsZWN0Lk9iamVjdEFzc2V0IgOI",
            "AgESUQoRR2V0T2JqZWN0SW5zdGFuY2USGS5SZWZsZWN0Lk1vZGVsRGF0YVJl",
            "cXVlc3QaHC5SZWZsZWN0Lk9iamVjdEluc3RhbmNlQXNzZXQiA4gCAUJUChlp",
            "by5ncnBjLnVuaXR5c3luY3NlcnZpY2VzQhZVbml0eS5SZWZsZWN0LlNlcnZp",
            "Y2VzUAGiAgNITFeqAhZVbml0eS5SZWZsZWN0LlNlcnZpY2VzYgZwcm90bzM="));
      // The dependency array must list the imported files in the same order the bytes record them;
      // reading each dependency's Descriptor first runs that class's static constructor, so
      // dependencies are built before this file. The GeneratedClrTypeInfo with three nulls maps
      // none of this file's enums, extensions or message types to CLR types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Unity.Reflect.Services.ServiceModelsReflection.Descriptor, global::Unity.Reflect.Services.ServiceModelsDeprecatedReflection.Descriptor, global::Unity.Reflect.Services.AssetReflection.Descriptor, global::Unity.Reflect.Model.HlodReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
