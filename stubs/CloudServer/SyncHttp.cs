// Stand-in for the sync server and the local sync service (not a real one): the HTTP routes over a SyncStore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Unity.Reflect.Services;
using Unity.Reflect.Services.Models;
using Unity.Reflect.Utils;

namespace CloudServer
{
    static class SyncHttp
    {
        static readonly TimeSpan s_ObservePoll = TimeSpan.FromSeconds(20);

        static async Task Handle(HttpContext context, Func<Task> action)
        {
            try
            {
                await action().ConfigureAwait(false);
            }
            catch (SyncError e)
            {
                await WriteJson(context, new { e.Message, ErrorCode = e.Code }, e.HttpStatus).ConfigureAwait(false);
            }
            catch (JsonException e)
            {
                await WriteJson(context, new { e.Message, ErrorCode = 500 }, 400).ConfigureAwait(false);
            }
        }

        static Task WriteJson(HttpContext context, object value, int status = 200)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            return context.Response.WriteAsync(JsonConvert.SerializeObject(value));
        }

        static Task WriteBytes(HttpContext context, byte[] bytes)
        {
            context.Response.ContentType = "application/octet-stream";
            return context.Response.Body.WriteAsync(bytes, 0, bytes.Length);
        }

        static async Task<T> ReadJson<T>(HttpContext context)
        {
            using (var reader = new StreamReader(context.Request.Body))
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync().ConfigureAwait(false)) ?? throw SyncError.BadRequest("Missing body");
        }

        static string Query(HttpContext context, string name) => context.Request.Query[name].FirstOrDefault();

        static bool Flag(HttpContext context, string name) => bool.TryParse(Query(context, name), out var value) && value;

        static string Auth(HttpContext context) => context.Request.Headers.Authorization.FirstOrDefault();

        static string Id(string encoded)
        {
            try
            {
                return encoded.Base64Decode();
            }
            catch (FormatException)
            {
                throw SyncError.BadRequest("The asset id is not Base64");
            }
        }

        public static void Map(WebApplication app, SyncStore store)
        {
            void Reader(HttpContext context, string projectId) => store.CheckProject(store.User(Auth(context), false), projectId);

            SyncSession Session(HttpContext context, string sessionId) => store.Session(store.User(Auth(context), true), sessionId);

            app.MapGet("/api/serverinfo", context =>
            {
                var info = SyncStore.ServerInfo();
                VersionDataJSON Version(Unity.Reflect.Model.VersionData v) => new VersionDataJSON { Major = v.Major, Minor = v.Minor, Build = v.Build, Revision = v.Revision };
                return WriteJson(context, new ServerInfoResponseJSON
                {
                    ProtocolVersion = Version(info.ProtocolVersion),
                    ServerVersion = Version(info.ServerVersion),
                    Capabilities = new ServerCapabilitiesJSON { MaxAssetTypeIndexSupported = info.Capabilities.MaxAssetTypeIndexSupported }
                });
            });

            app.MapPost("/api/sessions/begin", context => Handle(context, async () =>
            {
                var user = store.User(Auth(context), true);
                var request = (await ReadJson<BeginSessionRequestJSON>(context).ConfigureAwait(false)).ToProto();
                await WriteJson(context, store.BeginSession(user, request).ToJson()).ConfigureAwait(false);
            }));

            // The id is plain Base64 and may hold '/', so the path tail is split by hand: "{id}/{hash}" for PUT, "{id}" for DELETE.
            app.MapMethods("/api/sessions/{sessionId}/assets/{type:int}/{**rest}", new[] { "PUT" }, (HttpContext context, string sessionId, int type, string rest) => Handle(context, async () =>
            {
                var session = Session(context, sessionId);
                var cut = (rest ?? "").LastIndexOf('/');
                if (cut <= 0)
                    throw SyncError.BadRequest("Expected /{id}/{hash}");
                var id = Id(rest.Substring(0, cut));
                var body = new MemoryStream();
                await context.Request.Body.CopyToAsync(body).ConfigureAwait(false);
                var bytes = body.ToArray();
                SyncStore.Parse(type, bytes);
                var hash = bytes.MD5Hash().ToString();
                if (!string.Equals(hash, rest.Substring(cut + 1), StringComparison.OrdinalIgnoreCase))
                    throw SyncError.BadRequest($"The content hash is {hash}");
                store.Put(session, type, id, bytes);
            }));

            app.MapDelete("/api/sessions/{sessionId}/assets/{type:int}/{**rest}", (HttpContext context, string sessionId, int type, string rest) => Handle(context, () =>
            {
                store.Remove(Session(context, sessionId), type, Id(rest ?? ""));
                return Task.CompletedTask;
            }));

            app.MapPost("/api/sessions/{sessionId}/commit", (HttpContext context, string sessionId) => Handle(context, () =>
                WriteJson(context, new PushResponse { TransactionId = store.Commit(Session(context, sessionId)).Id }.ToJson())));

            app.MapGet("/api/sessions/{sessionId}/transactions/{transactionId}/progress", (HttpContext context, string sessionId, string transactionId) => Handle(context, async () =>
                await WriteJson(context, (await store.Progress(Session(context, sessionId), transactionId).ConfigureAwait(false)).ToJson()).ConfigureAwait(false)));

            app.MapPost("/api/sessions/{sessionId}/end", (HttpContext context, string sessionId) => Handle(context, () =>
            {
                store.EndSession(Session(context, sessionId));
                return Task.CompletedTask;
            }));

            app.MapGet("/api/projects/{projectId}/sources", (HttpContext context, string projectId) => Handle(context, () =>
            {
                Reader(context, projectId);
                var response = new ProjectSourcesResponse();
                response.Sources.AddRange(store.Sources(projectId).Select(s => new ProjectSourceResponseItem { SourceId = s }));
                return WriteJson(context, response.ToJson());
            }));

            app.MapGet("/api/projects/{projectId}/manifest", (HttpContext context, string projectId) => Handle(context, () =>
            {
                Reader(context, projectId);
                var options = new ManifestRequestOptions
                {
                    IncludeObjectInstances = true,
                    StripModelPaths = Flag(context, "strip_model_paths"),
                    MaxAssetTypeIndex = int.TryParse(Query(context, "max_asset_type_index"), out var max) ? max : 0
                };
                var delta = store.Delta(projectId, Query(context, "source_id") ?? "", null, options);
                return WriteBytes(context, delta.ToByteArray());
            }));

            app.MapGet("/api/projects/{projectId}/assets/{type:int}/{hash}", (HttpContext context, string projectId, int type, string hash) => Handle(context, () =>
            {
                Reader(context, projectId);
                return WriteBytes(context, store.Blob(projectId, type, hash));
            }));

            // Batch download: every asset asked for, in request order, as a length-delimited Asset message.
            app.MapPost("/api/projects/{projectId}/assets", (HttpContext context, string projectId) => Handle(context, async () =>
            {
                Reader(context, projectId);
                var request = await ReadJson<GetAssetBatchRequestJSON>(context).ConfigureAwait(false);
                var output = new MemoryStream();
                foreach (var asset in (request.BatchedAssetSources ?? new List<BatchedAssetSourceJSON>()).SelectMany(s => s.Assets ?? new List<BatchedAssetJSON>()))
                    Asset.FromData(SyncStore.Parse(asset.AssetTypeIndex, store.Blob(projectId, asset.AssetTypeIndex, asset.Hash))).WriteDelimitedTo(output);
                await WriteBytes(context, output.ToArray()).ConfigureAwait(false);
            }));

            app.MapGet("/api/projects/{projectId}/observe", (HttpContext context, string projectId) => Handle(context, async () =>
            {
                Reader(context, projectId);
                var after = long.TryParse(Query(context, "e_tag"), out var seq) ? seq : store.NoteSeq(projectId);
                (long Seq, List<string> Sources) notes;
                try
                {
                    using (var stop = CancellationTokenSource.CreateLinkedTokenSource(context.RequestAborted, app.Lifetime.ApplicationStopping))
                        notes = await store.WaitNotes(projectId, after, s_ObservePoll, stop.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                if (notes.Sources.Count == 0)
                {
                    context.Response.StatusCode = 204;
                    return;
                }
                var response = new ObserveNotifications { ETag = notes.Seq.ToString() };
                response.Notifications.AddRange(notes.Sources.Select(s => new ObserveNotification { ProjectId = projectId, SourceId = s, ObservableType = Observable.ManifestUpdate }));
                await WriteJson(context, response.ToJson()).ConfigureAwait(false);
            }));

            app.MapPost("/api/projects/{projectId}/nodes", (HttpContext context, string projectId) => Handle(context, async () =>
            {
                Reader(context, projectId);
                var request = await ReadJson<GetNodesRequestJSON>(context).ConfigureAwait(false);
                await WriteBytes(context, store.Nodes(projectId, request.NodeIds ?? new List<string>()).ToByteArray()).ConfigureAwait(false);
            }));
        }
    }
}
