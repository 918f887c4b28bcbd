/*
 * Builds the protobuf file descriptor for RemoteAssetProcessingRequest,
 * RemoteAssetProcessingResponse and RemoteNodeProcessingRequest once, in the static constructor,
 * and exposes it through Descriptor. The embedded base64 text is decoded and passed with its
 * dependency descriptors to FileDescriptor.FromGeneratedCode. Those dependencies include
 * AssetReflection and ServiceModelsReflection, so the first read of this descriptor triggers their
 * static constructors too.
 */
using System;
using Google.Protobuf.Reflection;

namespace Unity.Reflect.Services
{
    internal static class RemoteSessionServiceReflection
    {
        /// <summary>
        /// Assigned only by the static constructor, which runs before the first read through
        /// Descriptor.
        /// </summary>
        private static FileDescriptor descriptor;

        public static FileDescriptor Descriptor
        {
            get { return descriptor; }
        }

        static RemoteSessionServiceReflection()
        {
            // The pieces are concatenated in order before decoding into one serialized descriptor,
            // so none may be reordered or dropped.
            byte[] descriptorData = Convert.FromBase64String(
                string.Concat(
                    "Ci5TeW5jU2VydmVyL0ludGVybmFsL1JlbW90ZVNlc3Npb25TZXJ2aWNlLnBy",
                    "b3RvEgdSZWZsZWN0Gh5TeW5jU2VydmVyL1NlcnZpY2VNb2RlbHMucHJvdG8a",
                    "LFN5bmNTZXJ2ZXIvSW50ZXJuYWwvU2Vzc2lvbkNvbnRleHREYXRhLnByb3Rv",
                    "GhNTeW5jU2VydmVyL0lkLnByb3RvGhZTeW5jU2VydmVyL0Fzc2V0LnByb3Rv",
                    "GhlTeW5jU2VydmVyL01hbmlmZXN0LnByb3RvInUKHFJlbW90ZUFzc2V0UHJv",
                    "Y2Vzc2luZ1JlcXVlc3QSLAoHc2Vzc2lvbhgBIAEoCzIbLlJlZmxlY3QuU2Vz",
                    "c2lvbkNvbnRleHREYXRhEicKBWFzc2V0GAIgASgLMhguUmVmbGVjdC5Tb3Vy",
                    "Y2VBc3NldEluZm8ihwEKHVJlbW90ZUFzc2V0UHJvY2Vzc2luZ1Jlc3BvbnNl",
                    "EjoKD21vZGlmaWVkRW50cmllcxgBIAMoCzIhLlJlZmxlY3QuU2Vzc2lvbk1h",
                    "bmlmZXN0RW50cnlEYXRhEioKC3JlbW92ZWRLZXlzGAIgAygLMhUuUmVmbGVj",
                    "dC5Bc3NldEtleURhdGEi+gEKG1JlbW90ZU5vZGVQcm9jZXNzaW5nUmVxdWVz",
                    "dBIsCgdzZXNzaW9uGAEgASgLMhsuUmVmbGVjdC5TZXNzaW9uQ29udGV4dERh",
                    "dGESIwoKc3luY05vZGVJZBgCIAEoCzIPLlJlZmxlY3QuSWREYXRhEigKD2hs",
                    "b2RJbnN0YW5jZUlkcxgDIAMoCzIPLlJlZmxlY3QuSWREYXRhEj0KF3JlbGF0",
                    "ZWRQYXJ0aWFsTWFuaWZlc3RzGAQgAygLMhwuUmVmbGVjdC5TZXNzaW9uTWFu",
                    "aWZlc3REYXRhEh8KF2ludGVybWVkaWF0ZVN0b3JhZ2VSb290GAUgASgJMtYB",
                    "ChRSZW1vdGVTZXNzaW9uU2VydmljZRJfCgxQcm9jZXNzQXNzZXQSJS5SZWZs",
                    "ZWN0LlJlbW90ZUFzc2V0UHJvY2Vzc2luZ1JlcXVlc3QaJi5SZWZsZWN0LlJl",
                    "bW90ZUFzc2V0UHJvY2Vzc2luZ1Jlc3BvbnNlIgASXQoLUHJvY2Vzc05vZGUS",
                    "JC5SZWZsZWN0LlJlbW90ZU5vZGVQcm9jZXNzaW5nUmVxdWVzdBomLlJlZmxl",
                    "Y3QuUmVtb3RlQXNzZXRQcm9jZXNzaW5nUmVzcG9uc2UiAEJUChlpby5ncnBj",
                    "LnVuaXR5c3luY3NlcnZpY2VzQhZVbml0eS5SZWZsZWN0LlNlcnZpY2VzUAGi",
                    "AgNITFeqAhZVbml0eS5SZWZsZWN0LlNlcnZpY2VzYgZwcm90bzM="));
            // Each dependency's Descriptor getter forces its own static initialisation before this
            // file is built. The three GeneratedClrTypeInfo entries bind the file's messages, in
            // declaration order, to their CLR classes and parsers. Each name array lists that
            // message's properties in field order, and reflection looks up accessors by these
            // names. Every oneof argument is null, so none of the three messages maps a oneof
            // here.
            descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
                new FileDescriptor[]
                {
                    ServiceModelsReflection.Descriptor,
                    Unity.Reflect.Model.SessionContextDataReflection.Descriptor,
                    Unity.Reflect.Model.IdReflection.Descriptor,
                    AssetReflection.Descriptor,
                    Unity.Reflect.Model.ManifestReflection.Descriptor,
                },
                new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[]
                {
                    new GeneratedClrTypeInfo(typeof(RemoteAssetProcessingRequest), RemoteAssetProcessingRequest.Parser,
                        new[] { "Session", "Asset" }, null, null, null, null),
                    new GeneratedClrTypeInfo(typeof(RemoteAssetProcessingResponse), RemoteAssetProcessingResponse.Parser,
                        new[] { "ModifiedEntries", "RemovedKeys" }, null, null, null, null),
                    new GeneratedClrTypeInfo(typeof(RemoteNodeProcessingRequest), RemoteNodeProcessingRequest.Parser,
                        new[] { "Session", "SyncNodeId", "HlodInstanceIds", "RelatedPartialManifests", "IntermediateStorageRoot" }, null, null, null, null)
                }));
        }
    }
}
