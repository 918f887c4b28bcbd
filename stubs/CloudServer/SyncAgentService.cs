// Stand-in for the sync server and the local sync service (not a real one): the SyncAgent gRPC service over a SyncStore.
using System;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Unity.Reflect.Model;
using Unity.Reflect.Services;
using Unity.Reflect.Utils;

namespace CloudServer
{
    sealed class SyncAgentService : SyncAgent.SyncAgentBase
    {
        static readonly TimeSpan s_ObservePoll = TimeSpan.FromSeconds(30);

        readonly SyncStore m_Store;

        public SyncAgentService(SyncStore store)
        {
            m_Store = store;
        }

        static string Header(ServerCallContext context, string key) => context.RequestHeaders.FirstOrDefault(e => e.Key == key)?.Value;

        static async Task<T> Run<T>(Func<Task<T>> action)
        {
            try
            {
                return await action().ConfigureAwait(false);
            }
            catch (SyncError e)
            {
                throw new RpcException(new Status(e.Status, e.Message));
            }
        }

        static Task<T> Run<T>(Func<T> action) => Run(() => Task.FromResult(action()));

        void Reader(ServerCallContext context, string projectId) => m_Store.CheckProject(m_Store.User(Header(context, "authorization"), false), projectId);

        SyncSession Session(ServerCallContext context) =>
            m_Store.Session(m_Store.User(Header(context, "authorization"), true), Header(context, "x-publisher-sessionid"));

        public override Task<HealthCheckResponse> HealthCheck(Empty request, ServerCallContext context) => Task.FromResult(SyncStore.ServerInfo());

        public override Task<BeginSessionResponse> BeginSession(BeginSessionRequest request, ServerCallContext context) =>
            Run(() => m_Store.BeginSession(m_Store.User(Header(context, "authorization"), true), request));

        public override Task<SendSourceAssetInfoResponse> SendSourceAssetInfo(SendSourceAssetInfoRequest request, ServerCallContext context) =>
            Run(() => new SendSourceAssetInfoResponse { Accepted = m_Store.Offer(Session(context), request.AssetId, request.AssetInfo ?? new SourceAssetInfo()) });

        Empty Put(SyncSession session, SendAssetRequest request)
        {
            var data = request.Asset?.GetDataContent() ?? throw SyncError.Unsupported("The asset has no supported content");
            m_Store.Put(session, (int)request.Asset.ContentCase, data.Id?.Value, data.ToByteArray());
            return new Empty();
        }

        public override Task<Empty> SendAsset(SendAssetRequest request, ServerCallContext context) => Run(() => Put(Session(context), request));

        public override Task<Empty> SendAssetChunks(IAsyncStreamReader<MessageChunk> requestStream, ServerCallContext context) => Run(async () =>
        {
            var session = Session(context);
            var unchunker = new MessageUnchunker<SendAssetRequest>(SyncStore.ServerInfo().Settings.MaxChunkedMessageLength);
            SendAssetRequest request;
            try
            {
                while (await requestStream.MoveNext().ConfigureAwait(false))
                    unchunker.AddChunk(requestStream.Current);
                request = unchunker.Message;
            }
            catch (Exception e) when (!(e is RpcException))
            {
                throw SyncError.BadRequest($"Bad chunked message: {e.Message}");
            }
            return Put(session, request);
        });

        public override Task<Empty> RemoveObjectInstance(ObjectInstanceIdAsset request, ServerCallContext context) => Run(() =>
        {
            m_Store.Remove(Session(context), (int)Asset.ContentOneofCase.Instance, request.InstanceId?.Value);
            return new Empty();
        });

        public override Task<PushResponse> Push(Empty request, ServerCallContext context) =>
            Run(() => new PushResponse { TransactionId = m_Store.Commit(Session(context)).Id });

        public override async Task ObserveTransactionProgress(ObserveTransactionProgressRequest request, IServerStreamWriter<TransactionProgressNotification> responseStream, ServerCallContext context)
        {
            var session = await Run(() => Session(context)).ConfigureAwait(false);
            while (true)
            {
                var progress = await Run(() => m_Store.Progress(session, request.TransactionId)).ConfigureAwait(false);
                await responseStream.WriteAsync(progress).ConfigureAwait(false);
                if (progress.Status != TransactionStatus.InProgress)
                    return;
            }
        }

        public override Task<Empty> EndSession(Empty request, ServerCallContext context) => Run(() =>
        {
            m_Store.EndSession(Session(context));
            return new Empty();
        });

        public override async Task Observe(ObserveRequest request, IServerStreamWriter<ObserveNotification> responseStream, ServerCallContext context)
        {
            var seq = await Run(() =>
            {
                Reader(context, request.ProjectId);
                return m_Store.NoteSeq(request.ProjectId);
            }).ConfigureAwait(false);
            try
            {
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    var notes = await m_Store.WaitNotes(request.ProjectId, seq, s_ObservePoll, context.CancellationToken).ConfigureAwait(false);
                    seq = notes.Seq;
                    foreach (var sourceId in notes.Sources)
                        await responseStream.WriteAsync(new ObserveNotification { ProjectId = request.ProjectId, SourceId = sourceId, ObservableType = Observable.ManifestUpdate }).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        public override Task<ProjectSourcesResponse> GetProjectSources(ProjectSourcesRequest request, ServerCallContext context) => Run(() =>
        {
            Reader(context, request.ProjectId);
            var response = new ProjectSourcesResponse();
            response.Sources.AddRange(m_Store.Sources(request.ProjectId).Select(s => new ProjectSourceResponseItem { SourceId = s }));
            return response;
        });

        public override Task<ManifestDeltaResponse> GetManifestDelta(ManifestDeltaRequest request, ServerCallContext context) => Run(() =>
        {
            Reader(context, request.ProjectId);
            return m_Store.Delta(request.ProjectId, request.SourceId, request.ClientVersion, request.Options);
        });

        Asset Load(ModelDataRequest request, ServerCallContext context)
        {
            Reader(context, request.ProjectId);
            var bytes = m_Store.Blob(request.ProjectId, request.AssetTypeIndex, request.Hash);
            return Asset.FromData(SyncStore.Parse(request.AssetTypeIndex, bytes));
        }

        public override Task<Asset> GetAsset(ModelDataRequest request, ServerCallContext context) => Run(() => Load(request, context));

        public override async Task GetAssetChunks(ModelDataRequest request, IServerStreamWriter<MessageChunk> responseStream, ServerCallContext context)
        {
            var asset = await Run(() => Load(request, context)).ConfigureAwait(false);
            var settings = SyncStore.ServerInfo().Settings;
            foreach (var chunk in MessageChunking.GetMessageChunks(asset, settings.DefaultMessageChunkLength, int.MaxValue))
                await responseStream.WriteAsync(chunk).ConfigureAwait(false);
        }

        public override Task<GetNodesResponse> GetNodes(GetNodesRequest request, ServerCallContext context) => Run(() =>
        {
            Reader(context, request.ProjectId);
            return m_Store.Nodes(request.ProjectId, request.NodeIds.Select(n => n.Value));
        });
    }
}
