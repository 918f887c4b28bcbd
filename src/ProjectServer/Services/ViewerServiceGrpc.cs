#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Unity.Reflect.ProjectServer.Services {
  /// <summary>
  /// Client, server base and binding for the unary ListProjects call of "Reflect.ViewerService".
  /// </summary>
  internal static class ViewerService
  {
    /// <summary>
    /// Service and method names form the call path on the wire; they must match the server exactly
    /// or calls fail as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "Reflect.ViewerService";

    /// <summary>
    /// Both marshallers use plain protobuf bytes; a parse failure on receipt surfaces as a failed
    /// call, not a partial message.
    /// </summary>
    static readonly grpc::Marshaller<ListViewerProjectsRequest> __Marshaller_Reflect_ListViewerProjectsRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), ListViewerProjectsRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<ListViewerProjectsResponse> __Marshaller_Reflect_ListViewerProjectsResponse = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), ListViewerProjectsResponse.Parser.ParseFrom);

    /// <summary>
    /// Unary: one request and one response per call, no streaming.
    /// </summary>
    static readonly grpc::Method<ListViewerProjectsRequest, ListViewerProjectsResponse> __Method_ListProjects = new grpc::Method<ListViewerProjectsRequest, ListViewerProjectsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListProjects",
        __Marshaller_Reflect_ListViewerProjectsRequest,
        __Marshaller_Reflect_ListViewerProjectsResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 holds because the schema defines a single service.
      get { return ViewerServiceReflection.Descriptor.Services[0]; }
    }

  #region Services
  /// <summary>Base class for server-side implementations of ViewerService</summary>
    [grpc::BindServiceMethod(typeof(ViewerService), "BindService")]
    public abstract class ViewerServiceBase {
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<ListViewerProjectsResponse> ListProjects(ListViewerProjectsRequest request, grpc::ServerCallContext context) {
        // Unless overridden, the server answers every call with Unimplemented and an empty detail.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
    }
}

    /// <summary>Client for ViewerService</summary>
    public class ViewerServiceClient : grpc::ClientBase<ViewerServiceClient> {
      /// <summary>Creates a new client for ViewerService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public ViewerServiceClient(grpc::ChannelBase channel) : base(channel) {
  }
      /// <summary>Creates a new client for ViewerService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public ViewerServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker) {
  }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected ViewerServiceClient() : base() {
  }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected ViewerServiceClient(ClientBaseConfiguration configuration) : base(configuration) {
  }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual ListViewerProjectsResponse ListProjects(ListViewerProjectsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Null headers and deadline mean no extra metadata and no time limit.
        return ListProjects(request, new grpc::CallOptions(headers, deadline, cancellationToken));
    }

      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual ListViewerProjectsResponse ListProjects(ListViewerProjectsRequest request, grpc::CallOptions options) {
        // Blocks the calling thread until the reply arrives or the call fails; a failure is thrown
        // as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_ListProjects, null, options, request);
  }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<ListViewerProjectsResponse> ListProjectsAsync(ListViewerProjectsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        return ListProjectsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
    }

      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<ListViewerProjectsResponse> ListProjectsAsync(ListViewerProjectsRequest request, grpc::CallOptions options) {
        // Returns at once; the reply and any failure are delivered through the returned call
        // object.
        return CallInvoker.AsyncUnaryCall(__Method_ListProjects, null, options, request);
  }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override ViewerServiceClient NewInstance(ClientBaseConfiguration configuration) {
        // Used by the base class to build a reconfigured copy, for example with an interceptor
        // added.
        return new ViewerServiceClient(configuration);
  }
  }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(ViewerServiceBase serviceImpl)
    {
      // Builds a definition bound to one implementation; it must not be null here because its
      // method is taken directly.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ListProjects, serviceImpl.ListProjects).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ViewerServiceBase serviceImpl)
    {
      // A null implementation still registers the method with no handler, so the binder can know
      // the method without serving it.
      serviceBinder.AddMethod(__Method_ListProjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<ListViewerProjectsRequest, ListViewerProjectsResponse>(serviceImpl.ListProjects));
    }

  #endregion
  }

}

#endregion Designer generated code
