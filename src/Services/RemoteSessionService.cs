/*
 * Describes a gRPC service with two unary calls, ProcessAsset and ProcessNode, and provides both a
 * client and a server base class for it. Static marshallers turn each protobuf message into bytes
 * with ToByteArray and back with that message type's Parser. Two Method objects pair those
 * marshallers with the service name and a call name. Every client overload ends in CallInvoker
 * with one of these Method objects, and BindService hands the same objects, together with a
 * RemoteSessionServiceBase subclass, to a server. Both calls reply with
 * RemoteAssetProcessingResponse, so one response marshaller serves both.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Unity.Reflect.Services {
  /// <summary>
  /// Remote session service
  /// </summary>
  internal static class RemoteSessionService
  {
    /// <summary>
    /// Combined with each method name to form the call path, so client and server must use this
    /// exact string; a peer registered under a different name finds no matching method.
    /// </summary>
    static readonly string __ServiceName = "Reflect.RemoteSessionService";

    /// <summary>
    /// Serializes outgoing requests with ToByteArray and parses incoming bytes with the message's
    /// static Parser. C# runs static field initializers in text order, so these marshallers must
    /// stay above the Method fields that read them, or those fields would capture null.
    /// </summary>
    static readonly grpc::Marshaller<global::Unity.Reflect.Services.RemoteAssetProcessingRequest> __Marshaller_Reflect_RemoteAssetProcessingRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Unity.Reflect.Services.RemoteAssetProcessingRequest.Parser.ParseFrom);
    /// <summary>
    /// A single response marshaller shared by both methods, because ProcessAsset and ProcessNode
    /// both return RemoteAssetProcessingResponse.
    /// </summary>
    static readonly grpc::Marshaller<global::Unity.Reflect.Services.RemoteAssetProcessingResponse> __Marshaller_Reflect_RemoteAssetProcessingResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Unity.Reflect.Services.RemoteAssetProcessingResponse.Parser.ParseFrom);
    /// <summary>
    /// Request marshaller used only by ProcessNode, built the same way as the asset request
    /// marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::Unity.Reflect.Services.RemoteNodeProcessingRequest> __Marshaller_Reflect_RemoteNodeProcessingRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::Unity.Reflect.Services.RemoteNodeProcessingRequest.Parser.ParseFrom);

    /// <summary>
    /// Unary means one request message in and one response out. The client calls and both
    /// BindService overloads use this same object, so the name and marshallers cannot drift apart
    /// between the two sides.
    /// </summary>
    static readonly grpc::Method<global::Unity.Reflect.Services.RemoteAssetProcessingRequest, global::Unity.Reflect.Services.RemoteAssetProcessingResponse> __Method_ProcessAsset = new grpc::Method<global::Unity.Reflect.Services.RemoteAssetProcessingRequest, global::Unity.Reflect.Services.RemoteAssetProcessingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ProcessAsset",
        __Marshaller_Reflect_RemoteAssetProcessingRequest,
        __Marshaller_Reflect_RemoteAssetProcessingResponse);

    /// <summary>
    /// Takes a RemoteNodeProcessingRequest but reuses the asset response marshaller, since its
    /// reply type is the same.
    /// </summary>
    static readonly grpc::Method<global::Unity.Reflect.Services.RemoteNodeProcessingRequest, global::Unity.Reflect.Services.RemoteAssetProcessingResponse> __Method_ProcessNode = new grpc::Method<global::Unity.Reflect.Services.RemoteNodeProcessingRequest, global::Unity.Reflect.Services.RemoteAssetProcessingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ProcessNode",
        __Marshaller_Reflect_RemoteNodeProcessingRequest,
        __Marshaller_Reflect_RemoteAssetProcessingResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 selects the first service in the file descriptor exposed by
      // RemoteSessionServiceReflection; the lookup runs on every read and is not cached here.
      get { return global::Unity.Reflect.Services.RemoteSessionServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of RemoteSessionService</summary>
    [grpc::BindServiceMethod(typeof(RemoteSessionService), "BindService")]
    public abstract class RemoteSessionServiceBase
    {
      /// <summary>
      /// Default server handler: a subclass that does not override it answers every caller with
      /// StatusCode.Unimplemented and an empty detail string instead of a response.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Unity.Reflect.Services.RemoteAssetProcessingResponse> ProcessAsset(global::Unity.Reflect.Services.RemoteAssetProcessingRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default as ProcessAsset: without an override, callers get Unimplemented.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::Unity.Reflect.Services.RemoteAssetProcessingResponse> ProcessNode(global::Unity.Reflect.Services.RemoteNodeProcessingRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for RemoteSessionService</summary>
    public class RemoteSessionServiceClient : grpc::ClientBase<RemoteSessionServiceClient>
    {
      /// <summary>Creates a new client for RemoteSessionService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public RemoteSessionServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for RemoteSessionService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public RemoteSessionServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected RemoteSessionServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected RemoteSessionServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Packs the headers, deadline and cancellation token into CallOptions and delegates to the
      /// overload below. A null deadline and the default token impose neither a time limit nor
      /// cancellation.
      /// </summary>
      public virtual global::Unity.Reflect.Services.RemoteAssetProcessingResponse ProcessAsset(global::Unity.Reflect.Services.RemoteAssetProcessingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ProcessAsset(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Unity.Reflect.Services.RemoteAssetProcessingResponse ProcessAsset(global::Unity.Reflect.Services.RemoteAssetProcessingRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives; a failed call surfaces as an
        // exception from CallInvoker rather than as a return value. The null host argument leaves
        // the choice of host to the channel.
        return CallInvoker.BlockingUnaryCall(__Method_ProcessAsset, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Unity.Reflect.Services.RemoteAssetProcessingResponse> ProcessAssetAsync(global::Unity.Reflect.Services.RemoteAssetProcessingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same packing into CallOptions as the blocking form, but it returns without waiting.
        return ProcessAssetAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Unity.Reflect.Services.RemoteAssetProcessingResponse> ProcessAssetAsync(global::Unity.Reflect.Services.RemoteAssetProcessingRequest request, grpc::CallOptions options)
      {
        // Returns at once with an AsyncUnaryCall whose response task completes when the server
        // replies or the call fails.
        return CallInvoker.AsyncUnaryCall(__Method_ProcessAsset, null, options, request);
      }
      public virtual global::Unity.Reflect.Services.RemoteAssetProcessingResponse ProcessNode(global::Unity.Reflect.Services.RemoteNodeProcessingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps the loose arguments into CallOptions, exactly like the ProcessAsset overload.
        return ProcessNode(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual global::Unity.Reflect.Services.RemoteAssetProcessingResponse ProcessNode(global::Unity.Reflect.Services.RemoteNodeProcessingRequest request, grpc::CallOptions options)
      {
        // Blocking call to ProcessNode; errors surface as exceptions, as for ProcessAsset.
        return CallInvoker.BlockingUnaryCall(__Method_ProcessNode, null, options, request);
      }
      public virtual grpc::AsyncUnaryCall<global::Unity.Reflect.Services.RemoteAssetProcessingResponse> ProcessNodeAsync(global::Unity.Reflect.Services.RemoteNodeProcessingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Non-blocking counterpart; the header, deadline and token handling matches the blocking
        // form.
        return ProcessNodeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      public virtual grpc::AsyncUnaryCall<global::Unity.Reflect.Services.RemoteAssetProcessingResponse> ProcessNodeAsync(global::Unity.Reflect.Services.RemoteNodeProcessingRequest request, grpc::CallOptions options)
      {
        // Uses the ProcessNode descriptor, so the request goes out through the node request
        // marshaller.
        return CallInvoker.AsyncUnaryCall(__Method_ProcessNode, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it derives a reconfigured client, so the derived client keeps
      /// this concrete type rather than a base type.
      /// </summary>
      protected override RemoteSessionServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new RemoteSessionServiceClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(RemoteSessionServiceBase serviceImpl)
    {
      // Registers both methods on one builder and freezes the definition at Build. Unlike the
      // binder overload below, it does not check serviceImpl for null before taking its methods.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ProcessAsset, serviceImpl.ProcessAsset)
          .AddMethod(__Method_ProcessNode, serviceImpl.ProcessNode).Build();
    }

    /// <summary>Registers the service's methods with the given service binder.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RemoteSessionServiceBase serviceImpl)
    {
      // A null serviceImpl is passed on as a null handler instead of causing a failure, so the
      // binder still receives the method descriptor.
      serviceBinder.AddMethod(__Method_ProcessAsset, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Unity.Reflect.Services.RemoteAssetProcessingRequest, global::Unity.Reflect.Services.RemoteAssetProcessingResponse>(serviceImpl.ProcessAsset));
      // Same null handling for ProcessNode, so both descriptors always reach the binder.
      serviceBinder.AddMethod(__Method_ProcessNode, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Unity.Reflect.Services.RemoteNodeProcessingRequest, global::Unity.Reflect.Services.RemoteAssetProcessingResponse>(serviceImpl.ProcessNode));
    }

  }
}
#endregion
