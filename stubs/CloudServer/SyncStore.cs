// Stand-in for the sync server and the local sync service (not a real one): in-memory sessions, sources and manifests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Services;
using Unity.Reflect.Utils;

namespace CloudServer
{
    sealed class SyncError : Exception
    {
        public StatusCode Status { get; }
        public int HttpStatus { get; }
        public int Code { get; }

        SyncError(StatusCode status, int httpStatus, int code, string message) : base(message)
        {
            Status = status;
            HttpStatus = httpStatus;
            Code = code;
        }

        public static SyncError Unauthenticated(string message) => new SyncError(StatusCode.Unauthenticated, 401, 200, message);
        public static SyncError Forbidden(string message) => new SyncError(StatusCode.PermissionDenied, 403, 201, message);
        public static SyncError NotFound(string message) => new SyncError(StatusCode.NotFound, 404, 501, message);
        public static SyncError BadRequest(string message) => new SyncError(StatusCode.InvalidArgument, 400, 500, message);
        public static SyncError Unsupported(string message) => new SyncError(StatusCode.InvalidArgument, 400, 300, message);
    }

    sealed class SyncSession
    {
        public string Id, ProjectId, SourceId, Name, PluginName, PluginVersion, User;
        public readonly Dictionary<string, (AssetKeyData Key, ManifestDataEntry Entry)> Pending = new Dictionary<string, (AssetKeyData, ManifestDataEntry)>();
    }

    sealed class SyncTransaction
    {
        public string Id, SessionId;
        public int Total, Processed, Reads;
        public TransactionStatus Status;
        public DateTime Settled;
    }

    sealed class SyncSource
    {
        public string Id;
        public readonly Dictionary<string, ManifestDataEntry> Entries = new Dictionary<string, ManifestDataEntry>();
        public readonly List<(string Version, List<AssetKeyData> Changed)> Versions = new List<(string, List<AssetKeyData>)>();
        public string Version => Versions.Count == 0 ? "" : Versions[Versions.Count - 1].Version;
    }

    sealed class SyncProject
    {
        public readonly List<SyncSource> Sources = new List<SyncSource>();
        public readonly Dictionary<string, byte[]> Blobs = new Dictionary<string, byte[]>();
        public readonly List<(long Seq, string SourceId)> Notes = new List<(long, string)>();
        public long Seq;
        public string Version = "";
        public TaskCompletionSource<bool> Changed = NewSignal();

        public static TaskCompletionSource<bool> NewSignal() => new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
    }

    /// <summary>State and rules shared by the gRPC and HTTP faces of one host (remote sync server or local sync service).</summary>
    sealed class SyncStore
    {
        const int k_MaxNotes = 1000;
        static readonly TimeSpan s_Settling = TimeSpan.FromMilliseconds(100);
        public const int k_MaxAssetTypeIndex = (int)Asset.ContentOneofCase.TransformOverride;

        readonly object m_Lock = new object();
        readonly ISyncAuthority m_Authority;
        readonly Dictionary<string, SyncProject> m_Projects = new Dictionary<string, SyncProject>();
        readonly Dictionary<string, SyncSession> m_Sessions = new Dictionary<string, SyncSession>();
        readonly Dictionary<string, SyncTransaction> m_Transactions = new Dictionary<string, SyncTransaction>();

        public bool IsLocal { get; }

        public SyncStore(ISyncAuthority authority, bool isLocal)
        {
            m_Authority = authority;
            IsLocal = isLocal;
        }

        public static HealthCheckResponse ServerInfo() => new HealthCheckResponse
        {
            ProtocolVersion = new VersionData { Major = 1, Minor = 4 },
            ServerVersion = new VersionData { Major = 1, Minor = 0 },
            Capabilities = new ServiceCapabilitiesData
            {
                OutOfOrderSessionMessageSupport = true,
                MeshChunking = true,
                IncrementalUpload = true,
                ManifestDelta = true,
                SingleAssetEndpoint = true,
                MaxAssetTypeIndexSupported = k_MaxAssetTypeIndex
            },
            Settings = new ServiceSettingsData
            {
                DefaultMessageChunkLength = 64 * 1024,
                MaxChunkedMessageLength = 1024 * 1024 * 1024,
                MaxSendMessageLength = 64 * 1024 * 1024
            }
        };

        /// <summary>The user behind an "authorization" header value. The local service takes login tokens and lets readers without a token in.</summary>
        public string User(string authorization, bool forSession)
        {
            var token = authorization ?? "";
            if (token.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                token = token.Substring(7).Trim();
            if (IsLocal && token.Length == 0 && !forSession)
                return "";
            string user = null;
            if (token.Length != 0)
                user = IsLocal ? m_Authority.UserOfLoginToken(token) ?? (forSession ? null : m_Authority.UserOfSyncToken(token)) : m_Authority.UserOfSyncToken(token);
            return user ?? throw SyncError.Unauthenticated("Missing or invalid access token");
        }

        public void CheckProject(string user, string projectId)
        {
            if (string.IsNullOrEmpty(projectId))
                throw SyncError.BadRequest("Missing project id");
            if (!IsLocal && !m_Authority.CanAccess(user, projectId))
                throw SyncError.Forbidden($"No access to project '{projectId}'");
        }

        public BeginSessionResponse BeginSession(string user, BeginSessionRequest request)
        {
            CheckProject(user, request.ProjectId);
            if (string.IsNullOrEmpty(request.SourceId))
                throw SyncError.BadRequest("Missing source id");
            var session = new SyncSession
            {
                Id = Guid.NewGuid().ToString("N"), ProjectId = request.ProjectId, SourceId = request.SourceId, Name = request.Name,
                PluginName = request.PluginName, PluginVersion = request.PluginVersion, User = user
            };
            lock (m_Lock)
                m_Sessions[session.Id] = session;
            return new BeginSessionResponse { SessionId = session.Id, ShouldUseIncrementalUpload = true };
        }

        public SyncSession Session(string user, string sessionId)
        {
            SyncSession session;
            lock (m_Lock)
                m_Sessions.TryGetValue(sessionId ?? "", out session);
            if (session == null)
                throw SyncError.NotFound($"Unknown session '{sessionId}'");
            if (session.User != user)
                throw SyncError.Forbidden("The session belongs to another user");
            CheckProject(user, session.ProjectId);
            return session;
        }

        public void EndSession(SyncSession session)
        {
            lock (m_Lock)
                m_Sessions.Remove(session.Id);
        }

        static string BlobKey(int type, string hash) => $"{type}:{hash}";

        static string EntryKey(AssetKeyData key) => $"{key.AssetTypeIndex}:{key.Id.Value}";

        static AssetKeyData Key(Asset.ContentOneofCase type, string id) => new AssetKeyData { Id = new IdData { Value = id }, AssetType = type };

        static void CheckType(int type)
        {
            if (type < 1 || type > k_MaxAssetTypeIndex || !SyncModelDescriptorAttribute.All.Any(d => (int)d.AssetTypeEnum == type))
                throw SyncError.Unsupported($"Asset type {type} is not supported");
        }

        static ManifestDataEntry Entry(AssetKeyData key, string hash, int size)
        {
            var descriptor = SyncModelDescriptorAttribute.FromAssetTypeEnum(key.AssetType);
            return new ManifestDataEntry
            {
                Key = key,
                Hash = ByteString.CopyFrom(new MD5Hash(hash).ToByteArray()),
                ModelPath = $"{descriptor.ModelPathFolder}/{key.Id.Value}{descriptor.Extension}",
                Size = (ulong)size
            };
        }

        /// <summary>The stored bytes of a model, parsed as its data type; unreadable content is refused.</summary>
        public static IData Parse(int type, byte[] bytes)
        {
            CheckType(type);
            try
            {
                var data = (IData)Activator.CreateInstance(SyncModelDescriptorAttribute.FromAssetTypeEnum((Asset.ContentOneofCase)type).ModelDataType);
                data.MergeFrom(bytes);
                return data;
            }
            catch (InvalidProtocolBufferException e)
            {
                throw SyncError.BadRequest($"Unreadable model: {e.Message}");
            }
        }

        /// <summary>Incremental upload: true when the project already holds content of this hash, which then joins the session.</summary>
        public bool Offer(SyncSession session, IdData id, SourceAssetInfo info)
        {
            var type = (int)info.AssetType;
            CheckType(type);
            if (id == null || string.IsNullOrEmpty(id.Value) || info.Hash.Length != 16)
                throw SyncError.BadRequest("Missing asset id or hash");
            var hash = new MD5Hash(info.Hash.ToByteArray()).ToString();
            lock (m_Lock)
            {
                if (!Project(session.ProjectId).Blobs.TryGetValue(BlobKey(type, hash), out var bytes))
                    return false;
                var key = Key(info.AssetType, id.Value);
                session.Pending[EntryKey(key)] = (key, Entry(key, hash, bytes.Length));
                return true;
            }
        }

        /// <summary>Keeps the model bytes (hashed as the library hashes them) and records the entry in the session until commit.</summary>
        public string Put(SyncSession session, int type, string id, byte[] bytes)
        {
            CheckType(type);
            if (string.IsNullOrEmpty(id))
                throw SyncError.BadRequest("Missing asset id");
            var hash = bytes.MD5Hash().ToString();
            var key = Key((Asset.ContentOneofCase)type, id);
            lock (m_Lock)
            {
                Project(session.ProjectId).Blobs[BlobKey(type, hash)] = bytes;
                session.Pending[EntryKey(key)] = (key, Entry(key, hash, bytes.Length));
            }
            return hash;
        }

        public void Remove(SyncSession session, int type, string id)
        {
            CheckType(type);
            if (string.IsNullOrEmpty(id))
                throw SyncError.BadRequest("Missing asset id");
            var key = Key((Asset.ContentOneofCase)type, id);
            lock (m_Lock)
                session.Pending[EntryKey(key)] = (key, null);
        }

        /// <summary>Applies the session's pending sends and removals to its source as a new manifest version.</summary>
        public SyncTransaction Commit(SyncSession session)
        {
            SyncTransaction transaction;
            lock (m_Lock)
            {
                var project = Project(session.ProjectId);
                var source = project.Sources.FirstOrDefault(s => s.Id == session.SourceId);
                if (source == null)
                    project.Sources.Add(source = new SyncSource { Id = session.SourceId });
                var changed = new List<AssetKeyData>();
                foreach (var pair in session.Pending)
                {
                    if (pair.Value.Entry != null)
                    {
                        if (source.Entries.TryGetValue(pair.Key, out var old) && old.Equals(pair.Value.Entry))
                            continue;
                        source.Entries[pair.Key] = pair.Value.Entry;
                    }
                    else if (!source.Entries.Remove(pair.Key))
                        continue;
                    changed.Add(pair.Value.Key);
                }
                var version = Guid.NewGuid().ToString("N");
                source.Versions.Add((version, changed));
                project.Version = version;
                transaction = new SyncTransaction
                {
                    Id = Guid.NewGuid().ToString("N"), SessionId = session.Id, Total = session.Pending.Count,
                    Processed = session.Pending.Count, Status = TransactionStatus.Succeeded,
                    Settled = DateTime.UtcNow + s_Settling
                };
                session.Pending.Clear();
                m_Transactions[transaction.Id] = transaction;
                project.Notes.Add((++project.Seq, source.Id));
                if (project.Notes.Count > k_MaxNotes)
                    project.Notes.RemoveAt(0);
                var signal = project.Changed;
                project.Changed = SyncProject.NewSignal();
                signal.TrySetResult(true);
            }
            m_Authority.SourcePublished(session.ProjectId, session.SourceId, session.Name, session.PluginName, session.PluginVersion, DateTime.UtcNow);
            return transaction;
        }

        /// <summary>
        /// The first read of a transaction reports it in progress with its assets counted; later reads report its end,
        /// once a short settling time after the commit has passed, so a client sees one progress step before the end.
        /// </summary>
        public async Task<TransactionProgressNotification> Progress(SyncSession session, string transactionId)
        {
            SyncTransaction t;
            bool first;
            lock (m_Lock)
            {
                if (!m_Transactions.TryGetValue(transactionId ?? "", out t) || t.SessionId != session.Id)
                    throw SyncError.NotFound($"Unknown transaction '{transactionId}'");
                first = t.Reads++ == 0;
            }
            var wait = t.Settled - DateTime.UtcNow;
            if (!first && wait > TimeSpan.Zero)
                await Task.Delay(wait).ConfigureAwait(false);
            return new TransactionProgressNotification { Status = first ? TransactionStatus.InProgress : t.Status, TotalAssetsCount = t.Total, ProcessedAssetsCount = t.Processed };
        }

        SyncProject Project(string projectId)
        {
            if (!m_Projects.TryGetValue(projectId, out var project))
                m_Projects[projectId] = project = new SyncProject();
            return project;
        }

        public List<string> Sources(string projectId)
        {
            lock (m_Lock)
                return Project(projectId).Sources.Select(s => s.Id).ToList();
        }

        public IReadOnlyList<string> EntryKeys(string projectId, string sourceId)
        {
            lock (m_Lock)
            {
                var source = Project(projectId).Sources.FirstOrDefault(s => s.Id == sourceId);
                if (source == null)
                    return Array.Empty<string>();
                return source.Entries.Values
                    .Select(e => new PersistentKey(SyncModelDescriptorAttribute.FromAssetTypeEnum(e.Key.AssetType).SyncModelType, e.Key.Id.Value).ToString())
                    .OrderBy(k => k, StringComparer.Ordinal).ToList();
            }
        }

        static bool Keep(ManifestDataEntry entry, ManifestRequestOptions options)
        {
            var type = entry.Key.AssetTypeIndex;
            return (options.MaxAssetTypeIndex == 0 || type <= options.MaxAssetTypeIndex) &&
                (options.IncludeObjectInstances || type != (int)Asset.ContentOneofCase.Instance);
        }

        static ManifestDataEntry Shape(ManifestDataEntry entry, ManifestRequestOptions options)
        {
            if (!options.StripModelPaths)
                return entry;
            var copy = entry.Clone();
            copy.ModelPath = "";
            return copy;
        }

        /// <summary>Changes since the client's version, or the whole manifest when that version is empty or unknown.</summary>
        public ManifestDeltaResponse Delta(string projectId, string sourceId, string clientVersion, ManifestRequestOptions options)
        {
            options = options ?? new ManifestRequestOptions { IncludeObjectInstances = true };
            lock (m_Lock)
            {
                var source = Project(projectId).Sources.FirstOrDefault(s => s.Id == sourceId) ?? throw SyncError.NotFound($"Unknown source '{sourceId}'");
                var response = new ManifestDeltaResponse { Version = source.Version };
                var index = string.IsNullOrEmpty(clientVersion) ? -1 : source.Versions.FindIndex(v => v.Version == clientVersion);
                if (index < 0)
                {
                    response.Reset = true;
                    response.ModifiedEntries.AddRange(source.Entries.Values.Where(e => Keep(e, options)).Select(e => Shape(e, options)));
                    return response;
                }
                var changed = source.Versions.Skip(index + 1).SelectMany(v => v.Changed).GroupBy(EntryKey).Select(g => g.First());
                foreach (var key in changed)
                {
                    if (source.Entries.TryGetValue(EntryKey(key), out var entry))
                    {
                        if (Keep(entry, options))
                            response.ModifiedEntries.Add(Shape(entry, options));
                    }
                    else
                        response.RemovedKeys.Add(key);
                }
                return response;
            }
        }

        public byte[] Blob(string projectId, int type, string hash)
        {
            CheckType(type);
            lock (m_Lock)
                return Project(projectId).Blobs.TryGetValue(BlobKey(type, (hash ?? "").ToLowerInvariant()), out var bytes)
                    ? bytes : throw SyncError.NotFound($"No asset of type {type} with hash '{hash}'");
        }

        /// <summary>One root node over every published instance, bounded by the instance positions, with the source manifests.</summary>
        public GetNodesResponse Nodes(string projectId, IEnumerable<string> nodeIds)
        {
            lock (m_Lock)
            {
                var project = Project(projectId);
                var rootId = $"{projectId}-root";
                var response = new GetNodesResponse { Version = project.Version };
                var wanted = nodeIds.ToList();
                if (wanted.Count != 0 && !wanted.Contains(rootId))
                    return response;
                var root = new NodeData { Id = new IdData { Value = rootId }, IsRoot = true };
                var min = new[] { float.MaxValue, float.MaxValue, float.MaxValue };
                var max = new[] { float.MinValue, float.MinValue, float.MinValue };
                foreach (var source in project.Sources)
                {
                    var manifest = new ManifestData { SourceId = source.Id, ManifestVersion = source.Version };
                    manifest.Entries.AddRange(source.Entries.Values);
                    response.SourceManifests.Add(manifest);
                    foreach (var entry in source.Entries.Values.Where(e => e.Key.AssetType == Asset.ContentOneofCase.Instance))
                    {
                        root.NodeInstanceIds.Add(entry.Key.Id.Clone());
                        if (project.Blobs.TryGetValue(BlobKey(entry.Key.AssetTypeIndex, new MD5Hash(entry.Hash.ToByteArray()).ToString()), out var bytes))
                        {
                            var p = ObjectDataInstance.Parser.ParseFrom(bytes).Transform?.Position;
                            var v = new[] { p?.X ?? 0, p?.Y ?? 0, p?.Z ?? 0 };
                            for (var i = 0; i < 3; i++)
                            {
                                min[i] = Math.Min(min[i], v[i]);
                                max[i] = Math.Max(max[i], v[i]);
                            }
                        }
                    }
                }
                if (min[0] > max[0])
                    min = max = new float[3];
                root.BoundingBox = new BoundingBoxData
                {
                    Min = new Float3Data { X = min[0], Y = min[1], Z = min[2] },
                    Max = new Float3Data { X = max[0], Y = max[1], Z = max[2] }
                };
                response.Nodes.Add(root);
                return response;
            }
        }

        public long NoteSeq(string projectId)
        {
            lock (m_Lock)
                return Project(projectId).Seq;
        }

        /// <summary>Waits until the project has notifications past <paramref name="after"/> (sources committed), or the timeout.</summary>
        public async Task<(long Seq, List<string> Sources)> WaitNotes(string projectId, long after, TimeSpan timeout, CancellationToken token)
        {
            var deadline = DateTime.UtcNow + timeout;
            while (true)
            {
                Task changed;
                lock (m_Lock)
                {
                    var project = Project(projectId);
                    var notes = project.Notes.Where(n => n.Seq > after).ToList();
                    if (notes.Count != 0)
                        return (notes[notes.Count - 1].Seq, notes.Select(n => n.SourceId).ToList());
                    changed = project.Changed.Task;
                }
                var left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                    return (after, new List<string>());
                await Task.WhenAny(changed, Task.Delay(left, token)).ConfigureAwait(false);
                token.ThrowIfCancellationRequested();
            }
        }
    }
}
