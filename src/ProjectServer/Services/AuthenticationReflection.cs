#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Unity.Reflect.ProjectServer.Services {

  /// <summary>Holder for reflection information generated from Reflect/ProjectServer/Authentication.proto</summary>
  internal static partial class AuthenticationReflection {

    #region Descriptor
    /// <summary>File descriptor for Reflect/ProjectServer/Authentication.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime runs the static constructor before the first access to any static member, so a
      // caller never sees this field unassigned. The same instance is returned on every later
      // read. If construction throws, this read and every later one raise
      // TypeInitializationException.
      get { return descriptor; }
    }
    /// <summary>
    /// Stays null until the static constructor below assigns the parsed descriptor to it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor at most once and makes it thread-safe, so threads that
    /// first read Descriptor at the same moment all wait for one construction. The work comes in
    /// two steps: the text is turned into the serialized descriptor bytes, then the descriptor
    /// object is built from those bytes, its dependency descriptors and the C# type table.
    /// </summary>
    static AuthenticationReflection() {
      // The serialized FileDescriptorProto is kept as Base64 text in pieces, which string.Concat
      // joins into one string before it is turned back into bytes. Editing any piece changes the
      // bytes the parser sees. Malformed text makes Convert.FromBase64String throw
      // FormatException, which appears as a type initialization failure on the first use of
      // Descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJQcm9qZWN0U2VydmVyL0F1dGhlbnRpY2F0aW9uLnByb3RvEgdSZWZsZWN0",
            "Gh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvGhpQcm9qZWN0U2Vy",
            "dmVyL0NvbW1vbi5wcm90byIfChBQdWJsaWNLZXlSZXF1ZXN0EgsKA2tpZBgB",
            "IAEoCSI2ChFQdWJsaWNLZXlSZXNwb25zZRIPCgdtb2R1bHVzGAEgASgMEhAK",
            "CGV4cG9uZW50GAIgASgMImQKHFN5bmNTZXJ2ZXJBY2Nlc3NUb2tlblJlcXVl",
            "c3QSEAoIc2VydmVySWQYASABKAkSMgoKYWNjZXNzVHlwZRgCIAEoDjIaLlJl",
            "ZmxlY3QuUHJvamVjdEFjY2Vzc1R5cGVCAhgBIi4KHVN5bmNTZXJ2ZXJBY2Nl",
            "c3NUb2tlblJlc3BvbnNlEg0KBXRva2VuGAEgASgJImsKE0FjY2Vzc1Rva2Vu",
            "UmVzb3VyY2USMwoPSG9zdGVkUHJvamVjdElkGAEgASgLMhguUmVmbGVjdC5I",
            "b3N0ZWRQcm9qZWN0SWRIABITCglsaW5rVG9rZW4YAiABKAlIAEIKCghSZXNv",
            "dXJjZSJEChJBY2Nlc3NUb2tlblJlcXVlc3QSLgoIcmVzb3VyY2UYASABKAsy",
            "HC5SZWZsZWN0LkFjY2Vzc1Rva2VuUmVzb3VyY2UiiQIKE0FjY2Vzc1Rva2Vu",
            "UmVzcG9uc2USLQoNaG9zdGVkUHJvamVjdBgBIAEoCzIWLlJlZmxlY3QuSG9z",
            "dGVkUHJvamVjdBIfCgR1c2VyGAIgASgLMhEuUmVmbGVjdC5Vc2VySW5mbxIU",
            "CgxyZWZyZXNoVG9rZW4YAyABKAkSIAoYY2xvdWRTZXJ2aWNlc0FjY2Vzc1Rv",
            "a2VuGAQgASgJEh4KFnN5bmNTZXJ2aWNlQWNjZXNzVG9rZW4YBSABKAkSIwob",
            "YWNjZXNzVG9rZW5zRXhwaXJlSW5TZWNvbmRzGAYgASgFEiUKHWZsb2F0aW5n",
            "U2VhdEtlZXBBbGl2ZUludGVydmFsGAcgASgDIjYKIVByb2plY3RBY2Nlc3NB",
            "dXRob3JpemF0aW9uUmVxdWVzdBIRCglwcm9qZWN0SWQYASABKAkiLgoYTGlz",
            "dFByb2plY3RBY2Nlc3NSZXF1ZXN0EhIKCnByb2plY3RJZHMYASADKAkiTgoZ",
            "TGlzdFByb2plY3RBY2Nlc3NSZXNwb25zZRIxChFwcm9qZWN0QWNjZXNzTGlz",
            "dBgBIAMoCzIWLlJlZmxlY3QuUHJvamVjdEFjY2VzcyJSCg1Qcm9qZWN0QWNj",
            "ZXNzEhEKCXByb2plY3RJZBgBIAEoCRIuCgphY2Nlc3NMaXN0GAIgAygOMhou",
            "UmVmbGVjdC5Qcm9qZWN0QWNjZXNzVHlwZSJUCh5MaXN0SG9zdGVkUHJvamVj",
            "dEFjY2Vzc1JlcXVlc3QSMgoQaG9zdGVkUHJvamVjdElkcxgBIAMoCzIYLlJl",
            "ZmxlY3QuSG9zdGVkUHJvamVjdElkIloKH0xpc3RIb3N0ZWRQcm9qZWN0QWNj",
            "ZXNzUmVzcG9uc2USNwoRcHJvamVjdEFjY2Vzc0xpc3QYASADKAsyHC5SZWZs",
            "ZWN0Lkhvc3RlZFByb2plY3RBY2Nlc3MieAoTSG9zdGVkUHJvamVjdEFjY2Vz",
            "cxIxCg9ob3N0ZWRQcm9qZWN0SWQYASABKAsyGC5SZWZsZWN0Lkhvc3RlZFBy",
            "b2plY3RJZBIuCgphY2Nlc3NMaXN0GAIgAygOMhouUmVmbGVjdC5Qcm9qZWN0",
            "QWNjZXNzVHlwZSI/ChZSZXF1ZXN0TGljZW5zZVJlc3BvbnNlEiUKB2xpY2Vu",
            "c2UYASABKAsyFC5SZWZsZWN0LkxpY2Vuc2VJbmZvInUKB09yZ0luZm8SCgoC",
            "aWQYASABKAkSDAoEbmFtZRgCIAEoCRIdChVhbGxvd0NyZWF0ZU5ld1Byb2pl",
            "Y3QYAyABKAgSFAoMaXNQcmltYXJ5T3JnGAQgASgIEhsKE2FsbG93UmVxdWVz",
            "dExpY2Vuc2UYBSABKAgidAoLTGljZW5zZUluZm8SKgoGZXhwaXJ5GAEgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIiCgR0eXBlGAIgASgOMhQu",
            "UmVmbGVjdC5MaWNlbnNlVHlwZRIVCg1lbnRpdGxlbWVudElkGAMgASgJIvkB",
            "CghVc2VySW5mbxIKCgJpZBgBIAEoCRIMCgRuYW1lGAIgASgJEg0KBWVtYWls",
            "GAMgASgJEicKDW9yZ2FuaXphdGlvbnMYBCADKAsyEC5SZWZsZWN0Lk9yZ0lu",
            "Zm8SKQoHbGljZW5zZRgFIAEoCzIULlJlZmxlY3QuTGljZW5zZUluZm9CAhgB",
            "EhEKCWxvZ291dFVybBgGIAEoCRIxCg1zZXNzaW9uRXhwaXJ5GAcgASgLMhou",
            "Z29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIqCgxlbnRpdGxlbWVudHMYCCAD",
            "KAsyFC5SZWZsZWN0LkxpY2Vuc2VJbmZvKjoKC0xpY2Vuc2VUeXBlEggKBE5P",
            "TkUQABIJCgVUUklBTBABEggKBFBBSUQQAhIMCghGTE9BVElORxADQnAKGWlv",
            "LmdycGMudW5pdHlzeW5jc2VydmljZXNCJFVuaXR5LlJlZmxlY3QuUHJvamVj",
            "dFNlcnZlci5TZXJ2aWNlc1ABogIDSExXqgIkVW5pdHkuUmVmbGVjdC5Qcm9q",
            "ZWN0U2VydmVyLlNlcnZpY2VzYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes and resolves the file's imports against the two
      // descriptors passed here, so reading them runs their own static initializers first. The
      // type table pairs the file's enum with LicenseType, and each message with its C# type,
      // parser and property names, in the order the messages appear in the file.
      // AccessTokenResource also names one oneof, Resource. These entries are matched to the
      // descriptor by position and name, so reordering them or renaming a property breaks the
      // binding between messages and classes.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Unity.Reflect.ProjectServer.Services.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Unity.Reflect.ProjectServer.Services.LicenseType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.PublicKeyRequest), global::Unity.Reflect.ProjectServer.Services.PublicKeyRequest.Parser, new[]{ "Kid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.PublicKeyResponse), global::Unity.Reflect.ProjectServer.Services.PublicKeyResponse.Parser, new[]{ "Modulus", "Exponent" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.SyncServerAccessTokenRequest), global::Unity.Reflect.ProjectServer.Services.SyncServerAccessTokenRequest.Parser, new[]{ "ServerId", "AccessType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.SyncServerAccessTokenResponse), global::Unity.Reflect.ProjectServer.Services.SyncServerAccessTokenResponse.Parser, new[]{ "Token" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.AccessTokenResource), global::Unity.Reflect.ProjectServer.Services.AccessTokenResource.Parser, new[]{ "HostedProjectId", "LinkToken" }, new[]{ "Resource" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.AccessTokenRequest), global::Unity.Reflect.ProjectServer.Services.AccessTokenRequest.Parser, new[]{ "Resource" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.AccessTokenResponse), global::Unity.Reflect.ProjectServer.Services.AccessTokenResponse.Parser, new[]{ "HostedProject", "User", "RefreshToken", "CloudServicesAccessToken", "SyncServiceAccessToken", "AccessTokensExpireInSeconds", "FloatingSeatKeepAliveInterval" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.ProjectAccessAuthorizationRequest), global::Unity.Reflect.ProjectServer.Services.ProjectAccessAuthorizationRequest.Parser, new[]{ "ProjectId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.ListProjectAccessRequest), global::Unity.Reflect.ProjectServer.Services.ListProjectAccessRequest.Parser, new[]{ "ProjectIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.ListProjectAccessResponse), global::Unity.Reflect.ProjectServer.Services.ListProjectAccessResponse.Parser, new[]{ "ProjectAccessList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.ProjectAccess), global::Unity.Reflect.ProjectServer.Services.ProjectAccess.Parser, new[]{ "ProjectId", "AccessList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.ListHostedProjectAccessRequest), global::Unity.Reflect.ProjectServer.Services.ListHostedProjectAccessRequest.Parser, new[]{ "HostedProjectIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.ListHostedProjectAccessResponse), global::Unity.Reflect.ProjectServer.Services.ListHostedProjectAccessResponse.Parser, new[]{ "ProjectAccessList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.HostedProjectAccess), global::Unity.Reflect.ProjectServer.Services.HostedProjectAccess.Parser, new[]{ "HostedProjectId", "AccessList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.RequestLicenseResponse), global::Unity.Reflect.ProjectServer.Services.RequestLicenseResponse.Parser, new[]{ "License" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.OrgInfo), global::Unity.Reflect.ProjectServer.Services.OrgInfo.Parser, new[]{ "Id", "Name", "AllowCreateNewProject", "IsPrimaryOrg", "AllowRequestLicense" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.LicenseInfo), global::Unity.Reflect.ProjectServer.Services.LicenseInfo.Parser, new[]{ "Expiry", "Type", "EntitlementId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Unity.Reflect.ProjectServer.Services.UserInfo), global::Unity.Reflect.ProjectServer.Services.UserInfo.Parser, new[]{ "Id", "Name", "Email", "Organizations", "License", "LogoutUrl", "SessionExpiry", "Entitlements" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
