/*
 * Builds the protobuf file descriptor for the Asset message once, in the static constructor, and
 * exposes it through Descriptor. The embedded base64 text is decoded to bytes and passed to
 * FileDescriptor.FromGeneratedCode. It goes in along with the descriptors of the files it depends
 * on and the mapping of the message onto the Asset class. Other reflection classes, such as
 * RemoteSessionServiceReflection, list this descriptor as a dependency, so reading their
 * descriptor first triggers this constructor.
 */
using System;
using Google.Protobuf.Reflection;

namespace Unity.Reflect.Services
{
    internal static class AssetReflection
    {
        /// <summary>
        /// Assigned only by the static constructor, which the runtime runs before the first read of
        /// Descriptor, so callers never see it unset.
        /// </summary>
        private static FileDescriptor descriptor;

        public static FileDescriptor Descriptor
        {
            get { return descriptor; }
        }

        static AssetReflection()
        {
            // The pieces are joined in order before decoding into one serialized descriptor, so
            // they must stay complete and in this order.
            byte[] descriptorData = Convert.FromBase64String(
                string.Concat(
                    "ChZTeW5jU2VydmVyL0Fzc2V0LnByb3RvEgdSZWZsZWN0GhVTeW5jU2VydmVy",
                    "L0hsb2QucHJvdG8aF1N5bmNTZXJ2ZXIvT2JqZWN0LnByb3RvGhhTeW5jU2Vy",
                    "dmVyL1RleHR1cmUucHJvdG8aGVN5bmNTZXJ2ZXIvTWF0ZXJpYWwucHJvdG8a",
                    "FVN5bmNTZXJ2ZXIvTWVzaC5wcm90bxocU3luY1NlcnZlci9Qcm9qZWN0VGFz",
                    "ay5wcm90bxoXU3luY1NlcnZlci9NYXJrZXIucHJvdG8aIlN5bmNTZXJ2ZXIv",
                    "VHJhbnNmb3JtT3ZlcnJpZGUucHJvdG8imQMKBUFzc2V0EicKB3RleHR1cmUY",
                    "ASABKAsyFC5SZWZsZWN0LlRleHR1cmVEYXRhSAASKQoIbWF0ZXJpYWwYAiAB",
                    "KAsyFS5SZWZsZWN0Lk1hdGVyaWFsRGF0YUgAEiEKBG1lc2gYAyABKAsyES5S",
                    "ZWZsZWN0Lk1lc2hEYXRhSAASJQoGb2JqZWN0GAQgASgLMhMuUmVmbGVjdC5P",
                    "YmplY3REYXRhSAASLwoIaW5zdGFuY2UYBSABKAsyGy5SZWZsZWN0Lk9iamVj",
                    "dERhdGFJbnN0YW5jZUgAEi8KC3Byb2plY3RUYXNrGAYgASgLMhguUmVmbGVj",
                    "dC5Qcm9qZWN0VGFza0RhdGFIABIhCgRub2RlGAcgASgLMhEuUmVmbGVjdC5O",
                    "b2RlRGF0YUgAEiUKBm1hcmtlchgIIAEoCzITLlJlZmxlY3QuTWFya2VyRGF0",
                    "YUgAEjsKEXRyYW5zZm9ybU92ZXJyaWRlGAkgASgLMh4uUmVmbGVjdC5UcmFu",
                    "c2Zvcm1PdmVycmlkZURhdGFIAEIJCgdjb250ZW50QlQKGWlvLmdycGMudW5p",
                    "dHlzeW5jc2VydmljZXNCFlVuaXR5LlJlZmxlY3QuU2VydmljZXNQAaICA0hM",
                    "V6oCFlVuaXR5LlJlZmxlY3QuU2VydmljZXNiBnByb3RvMw=="));
            // Reading each dependency's Descriptor runs that class's static constructor first. The
            // single GeneratedClrTypeInfo binds the message to Asset and its parser, lists its
            // nine properties in field order, and names one oneof, Content. Reflection resolves
            // accessors by these names, so they must match the Asset class.
            descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
                new FileDescriptor[]
                {
                    Unity.Reflect.Model.HlodReflection.Descriptor,
                    Unity.Reflect.Model.ObjectReflection.Descriptor,
                    Unity.Reflect.Model.TextureReflection.Descriptor,
                    Unity.Reflect.Model.MaterialReflection.Descriptor,
                    Unity.Reflect.Model.MeshReflection.Descriptor,
                    Unity.Reflect.Model.ProjectTaskReflection.Descriptor,
                    Unity.Reflect.Model.MarkerReflection.Descriptor,
                    Unity.Reflect.Model.TransformOverrideReflection.Descriptor,
                },
                new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[]
                {
                    new GeneratedClrTypeInfo(typeof(Asset), Asset.Parser,
                        new[] { "Texture", "Material", "Mesh", "Object", "Instance", "ProjectTask", "Node", "Marker", "TransformOverride" },
                        new[] { "Content" }, null, null, null)
                }));
        }
    }
}
