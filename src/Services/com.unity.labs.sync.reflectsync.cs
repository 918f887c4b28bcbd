/*
 * Defines two protobuf messages, a repeated list of manifest assets and the asset itself (project
 * id, source id, embedded manifest), plus a client and pollers for a local activity HTTP service.
 * ActivityProvider resolves the service's loopback endpoint once into a static field and makes one
 * short-lived HttpClient per request, doing nothing when no endpoint is found.
 * ActivityCancellationWatcher and ActivityWatcher each own a NoReentryTimer that polls
 * ActivityProvider from thread-pool ticks, skipping ticks while a poll is still running. They
 * raise their event only when the returned text differs from the last text kept. The messages
 * write only non-default fields and keep unrecognized wire fields so they can be written out
 * again.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Unity.Reflect.Services {
  /// <summary>
  /// Protobuf message with a single repeated field of ManifestAsset entries; the list is fixed at
  /// construction and is only ever appended to or cloned.
  /// </summary>
  internal sealed class ResponseManifests : Google.Protobuf.IMessage<ResponseManifests>, Google.Protobuf.IMessage, System.IEquatable<ResponseManifests>, Google.Protobuf.IDeepCloneable<ResponseManifests> {
    /// <summary>
    /// One shared parser whose factory creates an empty message for each parse; exposed through
    /// Parser.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<ResponseManifests> _parser = new Google.Protobuf.MessageParser<ResponseManifests>(() => new ResponseManifests());
    /// <summary>
    /// Fields read from the wire whose tags this type doesn't handle, kept so WriteTo can emit them
    /// again; stays null until one is seen.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "manifests" field.</summary>
    public const int ManifestsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 with wire type 2 (length-delimited): (1 &lt;&lt; 3) | 2 = 10. Each
    /// element is written and read as an embedded ManifestAsset.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::Unity.Reflect.Services.ManifestAsset> _repeated_manifests_codec
        = Google.Protobuf.FieldCodec.ForMessage(10, global::Unity.Reflect.Services.ManifestAsset.Parser);
    /// <summary>
    /// Readonly and never null; callers change the contents through Manifests instead of swapping
    /// the list.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Services.ManifestAsset> manifests_ = new Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Services.ManifestAsset>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<ResponseManifests> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Looks the descriptor up by its position in the reflection class's message list, so the
      // index must track the order of messages there.
      get { return global::Unity.Reflect.Services.ServiceModelsDeprecatedReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResponseManifests() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResponseManifests(ResponseManifests other) : this() {
      // Clones the repeated field and the unknown fields instead of sharing them, so later edits
      // to either message leave the other as it was.
      manifests_ = other.manifests_.Clone();
      _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResponseManifests Clone() {
      return new ResponseManifests(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.Collections.RepeatedField<global::Unity.Reflect.Services.ManifestAsset> Manifests {
      get { return manifests_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Funnels into the typed overload; an argument of another type becomes null there and
      // compares unequal.
      return Equals(other as ResponseManifests);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ResponseManifests other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares count and elements in order, so the same manifests in a different order make the
      // messages unequal.
      if(!manifests_.Equals(other.manifests_)) return false;
      // The static Equals treats two null unknown-field sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each part; an empty list and no unknown fields still give a stable
      // value.
      int hash = 1;
      hash ^= manifests_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Writes each element as its own tag-10 record; an empty list writes nothing.
      manifests_.WriteTo(output, _repeated_manifests_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must add up to exactly the bytes WriteTo produces, since callers size buffers from it.
      size += manifests_.CalculateSize(_repeated_manifests_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ResponseManifests other) {
      if (other == null) {
        return;
      }
      // Appends after the current entries instead of replacing them: merging a message with 2
      // manifests into one holding 3 leaves 5.
      manifests_.Add(other.manifests_);
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags are stored instead of dropped, so a later WriteTo passes them
            // through.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // AddEntriesFrom appends, so every tag-10 record read adds one more manifest.
            manifests_.AddEntriesFrom(input, _repeated_manifests_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Protobuf message with a project id, a source id and an embedded ManifestData; fields at their
  /// default are left off the wire.
  /// </summary>
  internal sealed class ManifestAsset : Google.Protobuf.IMessage<ManifestAsset>, Google.Protobuf.IMessage, System.IEquatable<ManifestAsset>, Google.Protobuf.IDeepCloneable<ManifestAsset> {
    private static readonly Google.Protobuf.MessageParser<ManifestAsset> _parser = new Google.Protobuf.MessageParser<ManifestAsset>(() => new ManifestAsset());
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "projectId" field.</summary>
    public const int ProjectIdFieldNumber = 1;
    /// <summary>
    /// Empty string is the proto3 default; an empty id is neither written, hashed nor merged over a
    /// non-empty one.
    /// </summary>
    private string projectId_ = "";

    /// <summary>Field number for the "sourceId" field.</summary>
    public const int SourceIdFieldNumber = 2;
    private string sourceId_ = "";

    /// <summary>Field number for the "manifest" field.</summary>
    public const int ManifestFieldNumber = 3;
    /// <summary>
    /// Null means the manifest is absent; merging and parsing create it on demand.
    /// </summary>
    private global::Unity.Reflect.Model.ManifestData manifest_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.MessageParser<ManifestAsset> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
      // Position 3 in the same reflection message list used by ResponseManifests.
      get { return global::Unity.Reflect.Services.ServiceModelsDeprecatedReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManifestAsset() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManifestAsset(ManifestAsset other) : this() {
      projectId_ = other.projectId_;
      sourceId_ = other.sourceId_;
      // Clones the manifest when present so edits to the copy don't reach the original; a null
      // manifest stays null.
      manifest_ = other.manifest_ != null ? other.manifest_.Clone() : null;
      _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ManifestAsset Clone() {
      return new ManifestAsset(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ProjectId {
      get { return projectId_; }
      set {
        // CheckNotNull throws on null, so the Length checks in WriteTo, CalculateSize, GetHashCode
        // and MergeFrom never meet a null string.
        projectId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SourceId {
      get { return sourceId_; }
      set {
        sourceId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Unity.Reflect.Model.ManifestData Manifest {
      get { return manifest_; }
      set {
        // Accepts null, which marks the manifest as absent for writing, sizing and hashing.
        manifest_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ManifestAsset);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ManifestAsset other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ProjectId != other.ProjectId) return false;
      if (SourceId != other.SourceId) return false;
      // object.Equals counts two null manifests as equal and otherwise defers to ManifestData's
      // own equality.
      if (!object.Equals(Manifest, other.Manifest)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings and a null manifest leave the hash alone, so a message with only defaults
      // and no unknown fields hashes to 1.
      if (ProjectId.Length != 0) hash ^= ProjectId.GetHashCode();
      if (SourceId.Length != 0) hash ^= SourceId.GetHashCode();
      if (manifest_ != null) hash ^= Manifest.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Tags 10, 18 and 26 are fields 1, 2 and 3 with wire type 2, since (n << 3) | 2 gives those
      // values. Fields at their default are skipped.
      if (ProjectId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ProjectId);
      }
      if (SourceId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(SourceId);
      }
      if (manifest_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Manifest);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ProjectId.Length != 0) {
        // Each tag fits in one byte, hence the 1; ComputeStringSize adds the length prefix and the
        // UTF-8 bytes, so ProjectId "abc" costs 1 + 1 + 3 = 5 bytes.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(ProjectId);
      }
      if (SourceId.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(SourceId);
      }
      if (manifest_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Manifest);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ManifestAsset other) {
      if (other == null) {
        return;
      }
      // Only non-empty strings overwrite, so merging in a message whose SourceId is empty keeps
      // the current SourceId.
      if (other.ProjectId.Length != 0) {
        ProjectId = other.ProjectId;
      }
      if (other.SourceId.Length != 0) {
        SourceId = other.SourceId;
      }
      if (other.manifest_ != null) {
        // The incoming manifest is merged field by field into the existing one, which is created
        // first if absent, instead of replacing it.
        if (manifest_ == null) {
          Manifest = new global::Unity.Reflect.Model.ManifestData();
        }
        Manifest.MergeFrom(other.Manifest);
      }
      _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // A repeated tag overwrites, so the last string on the wire wins.
            ProjectId = input.ReadString();
            break;
          }
          case 18: {
            SourceId = input.ReadString();
            break;
          }
          case 26: {
            // Repeated tag-26 records merge into the same ManifestData instead of replacing it.
            if (manifest_ == null) {
              Manifest = new global::Unity.Reflect.Model.ManifestData();
            }
            input.ReadMessage(Manifest);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Static client for the local activity service. Each call builds and disposes its own
  /// HttpClient, and every call returns at once, or returns an empty string, when CreateHttpClient
  /// yields null.
  /// </summary>
  public static class ActivityProvider {

    /// <summary>
    /// Base address cached after the first successful lookup; while it is empty, each request
    /// repeats the lookup.
    /// </summary>
    static string s_HttpEndPoint = string.Empty;
    /// <summary>
    /// Last progress value requested by any caller, compared regardless of activity id; used to
    /// skip repeated and superseded progress posts.
    /// </summary>
    static int s_LastProgressUpdate;
    /// <summary>
    /// Initial count of 1 lets at most one progress request run at a time.
    /// </summary>
    static readonly System.Threading.SemaphoreSlim s_ProgressUpdateSemaphore = new System.Threading.SemaphoreSlim(1);

    /// <summary>
    /// Adds an activity to the list of activities to report.
    /// </summary>
    /// <param name="activity"></param>
    public static async Task PostActivity(Activity activity) {
      // A using statement accepts a null resource and skips Dispose for it, so the null check can
      // come after the content is built.
      using (var httpClient = CreateHttpClient())
      using (var content = new StringContent(Unity.Reflect.Utils.JsonConverter.Serialize(activity), System.Text.Encoding.UTF8, "application/json")) {
        if (httpClient == null) {
          return;
        }

        // The response isn't inspected, and PostAsync doesn't throw on an error status, so a
        // rejected post goes unnoticed here.
        await httpClient.PostAsync("api/activity", content).ConfigureAwait(false);
      }
    }
      
    /// <summary>
    /// Marks the activity as cancelled. This will tell the service to drop the activity as soon as possible.
    /// </summary>
    /// <param name="activity"></param>
    public static async Task MarkActivityAsCancelled(Activity activity) {
      using (var httpClient = CreateHttpClient()) {
        if (httpClient == null) {
          return;
        }

        // POST with no body; the activity id travels in the path.
        await httpClient.PostAsync($"api/activity/{activity.Id}/cancel", null).ConfigureAwait(false);
      }
    }
      
    /// <summary>
    /// Removes the activity from the report list.
    /// </summary>
    /// <param name="activity"></param>
    public static async Task DeleteActivity(Activity activity) {
      using (var httpClient = CreateHttpClient()) {
        if (httpClient == null) {
          return;
        }

        await httpClient.DeleteAsync($"api/activity/{activity.Id}").ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Sets progress to 100 and then the cancel state to Completed, in that order, each over its
    /// own client. It goes around UpdateActivityProgress, so the stored last progress value is left
    /// unchanged.
    /// </summary>
    public static async Task ActivityCompleted(string id) {
      using (var httpClient = CreateHttpClient()) {
        if (httpClient == null) {
          return;
        }

        await httpClient.GetAsync($"api/activity/{id}/progress/100").ConfigureAwait(false);
      }

      using (var httpClient = CreateHttpClient()) {
        if (httpClient == null) {
          // With no endpoint the first block has already returned, so this check only matters if
          // the endpoint lookup ran again and failed.
          return;
        }

        await httpClient.GetAsync($"api/activity/{id}/cancelState/Completed").ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Posts current activity progress to the service.
    /// </summary>
    /// <param name="id"></param>
    /// <param name="progress"></param>
    public static async Task UpdateActivityProgress(string id, int progress) {
      // Quick exit before waiting on the semaphore: two calls reporting 40 send 40 only once.
      if (progress == s_LastProgressUpdate) {
        return;
      }

      try {
        // Recorded before waiting so callers already queued on the semaphore can see that a newer
        // value has arrived.
        s_LastProgressUpdate = progress;

        await s_ProgressUpdateSemaphore.WaitAsync().ConfigureAwait(false);

        // No need to post that progress if the newer progress value is known
        if (progress != s_LastProgressUpdate) {
          // Example: calls with 10 and then 20 queue behind a request in flight; when the 10
          // caller gets the semaphore the stored value is 20, so it returns and only 20 is sent.
          return;
        }

        using (var httpClient = CreateHttpClient()) {
          if (httpClient == null) {
            return;
          }

          await httpClient.GetAsync($"api/activity/{id}/progress/{progress}").ConfigureAwait(false);
        }
      }
      finally {
        // Runs on every exit path, including the early returns above, so the semaphore goes back
        // to a count of 1.
        s_ProgressUpdateSemaphore.Release();
      }
    }

    /// <summary>
    /// Returns the raw response body; an empty string means no endpoint was found. The status code
    /// isn't checked, so an error body comes back the same way.
    /// </summary>
    internal static async Task<string> GetCancelState(string id) {
      using (var client = CreateHttpClient()) {
        if (client == null) {
          return string.Empty;
        }

        var response = await client.GetAsync($"api/activity/{id}/cancelState").ConfigureAwait(false);
        return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Returns the raw JSON text listing every activity, or an empty string when no endpoint was
    /// found.
    /// </summary>
    internal static async Task<string> GetAllActivities() {
      using (var client = CreateHttpClient()) {
        if (client == null) {
          return string.Empty;
        }

        var response = await client.GetAsync("api/activity").ConfigureAwait(false);
        return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
      }
    }

    static HttpClient CreateHttpClient() {
      if (string.IsNullOrEmpty(s_HttpEndPoint)) {
        var serviceInfo = Unity.Reflect.Utils.ServiceUtils.ReadLocalServiceInfo();
        // No service info leaves the endpoint empty and returns null, so callers skip their
        // request and the next call tries the lookup again.
        if (serviceInfo == null) {
          Utils.Logger.Debug("Failed to connect to activity report endpoint. Most likely, you don't have any local sync service running.");
          return null;
        }

        s_HttpEndPoint = $"http://127.0.0.1:{serviceInfo.internalHttpPort}";
      }

      // A new client per request; each caller disposes it through using.
      return new HttpClient { BaseAddress = new System.Uri(s_HttpEndPoint) };
    }
  }

  /// <summary>
  /// Takes a timer method that accesses reentrancy safe resources through a <see cref="System.Threading.ReaderWriterLockSlim"/>
  /// that is called when a <see cref="System.Timers.Timer"/> elapses.
  /// <para>
  /// This prevents times elapsed events from being called in quick successions and locks other read/write activity
  /// from their lock.
  /// </para>
  /// </summary>
  class NoReentryTimer : System.IDisposable {
    /// <summary>
    /// Work run on each tick that manages to take the write lock.
    /// </summary>
    readonly System.Action m_OnTimerElapsed;
    /// <summary>
    /// System.Timers.Timer raises Elapsed on thread-pool threads, so ticks can overlap when the
    /// work runs longer than the interval.
    /// </summary>
    readonly System.Timers.Timer m_WatchTimer = new System.Timers.Timer();
    /// <summary>
    /// Used only as a try-lock: a tick that can't take the write lock at once is skipped, not
    /// queued.
    /// </summary>
    readonly System.Threading.ReaderWriterLockSlim m_ReentryLock = new System.Threading.ReaderWriterLockSlim();

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="watchInterval">Interval in milliseconds before timer elapsed activated.</param>
    /// <param name="onTimerElapsed">Method that invoked when timer elapses and the reentry lock is entered with write lock.</param>
    public NoReentryTimer(double watchInterval, System.Action onTimerElapsed) {
      m_WatchTimer.Interval = watchInterval;
      m_WatchTimer.Elapsed += OnWatchTimer_Elapsed;
      // Starts at once; the first tick comes one interval later.
      m_WatchTimer.Start();

      m_OnTimerElapsed = onTimerElapsed;
    }

    void OnWatchTimer_Elapsed(object _, System.Timers.ElapsedEventArgs __) {
      // Timeout 0 makes this non-blocking. With a 2000 ms interval and work lasting 5000 ms from
      // the 2000 ms tick, the ticks at 4000 and 6000 ms return here and the next run starts at
      // 8000 ms.
      if (!m_ReentryLock.TryEnterWriteLock(0)) {
        return;
      }

      try {
        m_OnTimerElapsed.Invoke();
      } catch (System.Exception e) {
        // Exceptions are logged as warnings and not rethrown, so later ticks still run.
        Unity.Reflect.Utils.Logger.Warn($"{e}");
      } finally {
        // ReSharper disable once AccessToDisposedClosure
        // Note: This is only disposed when NoReentryTimer has been disposed so this is in no risk to
        // cause a ObjectDisposedException
        if (m_ReentryLock.IsWriteLockHeld) {
          // Releases only if this thread holds the lock, which is true whenever the try block was
          // entered.
          m_ReentryLock.ExitWriteLock();
        }
      }
    }

    /// <summary>
    /// IsWriteLockHeld is per thread, so the exit below only applies when Dispose is called from
    /// inside the tick's own work.
    /// </summary>
    public void Dispose() {
      m_WatchTimer.Dispose();
      if (m_ReentryLock.IsWriteLockHeld) {
          m_ReentryLock.ExitWriteLock();
      }
      m_ReentryLock.Dispose();
    }
  }

  /// <summary>
  /// Watcher used to watch the cancellation state of a given activity id.
  /// Upon activity cancellation request state changes, the "OnCancelled" event is emitted.
  /// </summary>
  public class ActivityCancellationWatcher: IDisposable {
    /// <summary>
    /// Raised with the new state string each time a poll returns a non-empty state that differs
    /// from the last one kept.
    /// </summary>
    public event System.Action<string> OnCancelled;

    readonly IDisposable m_WatchTimer;
    readonly string m_ActivityId;

    /// <summary>
    /// Starting value; polls that return this same string raise nothing.
    /// </summary>
    string m_CancelState = "AwaitingCancellation";
    /// <summary>
    /// Makes repeat Dispose calls do nothing.
    /// </summary>
    bool m_Disposed;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="activityId"> Activity to watch the cancellation state.</param>
    /// <param name="watchInterval">Interval in milliseconds when this instance will try to fetch for cancellation updates.</param>
    public ActivityCancellationWatcher(string activityId, double watchInterval = 2000) {
      m_ActivityId = activityId;
      // Polling begins as soon as the timer is built.
      m_WatchTimer = new NoReentryTimer(watchInterval, OnTimerElapsed);
    }

    void OnTimerElapsed() {
      // Blocks the tick's thread until the HTTP call finishes, and NoReentryTimer skips ticks
      // meanwhile. ConfigureAwait(false) inside GetCancelState keeps its continuations off any
      // captured context while this waits.
      var state = ActivityProvider.GetCancelState(m_ActivityId).Result;

      // Exit on invalid or unchanged cancelled state
      if (string.IsNullOrEmpty(state) || state == m_CancelState) {
        return;
      }

      // Example: polls return AwaitingCancellation, AwaitingCancellation, Completed, Completed;
      // the event fires once, with Completed.
      m_CancelState = state;
      OnCancelled?.Invoke(m_CancelState);
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Clears subscribers before disposing the timer, so handlers are dropped before polling stops.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!m_Disposed) {
        if (disposing) {
          // Dispose managed state (managed objects).
          OnCancelled = null;
          m_WatchTimer.Dispose();
        }

        m_Disposed = true;
      }
    }
  }

  /// <summary>
  /// Watcher used to watch the list of activities known by the service.
  /// Upon changes in that list, the "OnChanged" event is emitted.
  /// </summary>
  class ActivityWatcher: IDisposable {
    /// <summary>
    /// Handlers receive the watcher's own list, which is cleared and refilled on the next change,
    /// so a kept reference shows later contents.
    /// </summary>
    public event System.Action<List<Activity>> OnChanged;

    readonly IDisposable m_WatchTimer = new System.Timers.Timer();

    /// <summary>
    /// Last JSON text accepted; since it starts as "[]", an empty list from the service raises
    /// nothing.
    /// </summary>
    string m_Json = "[]";
    readonly List<Activity> m_ServiceActivities = new List<Activity>();

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="watchInterval">Interval in milliseconds when this instance will try to fetch for activity updates.</param>
    public ActivityWatcher(double watchInterval = 2000) {
      m_WatchTimer = new NoReentryTimer(watchInterval, OnTimerElapsed);
    }

    void OnTimerElapsed() {
      // Blocks the tick's thread until the HTTP call finishes; ticks that come meanwhile are
      // skipped by NoReentryTimer.
      var json = ActivityProvider.GetAllActivities().Result;

      // Exit on invalid or unchanged activity list
      if (string.IsNullOrEmpty(json) || json == m_Json) {
        // Change detection compares exact text, so the same activities serialized differently
        // still count as a change.
        return;
      }

      m_Json = json;
      // Cleared and refilled in place instead of replaced, keeping the same list instance for
      // handlers.
      m_ServiceActivities.Clear();
      m_ServiceActivities.AddRange(Unity.Reflect.Utils.JsonConverter.Deserialize<Activity[]>(json));

      OnChanged?.Invoke(m_ServiceActivities);
    }

    /// <summary>
    /// Returns the last JSON that passed the change check, or "[]" before any has.
    /// </summary>
    public string GetJson() => m_Json;

    public void Dispose() {
      // Drops subscribers before disposing the timer.
      OnChanged = null;
      m_WatchTimer.Dispose();
    }
  }

  /// <summary>
  /// Data contract with four port numbers; no DataMember sets a Name, so each field is serialized
  /// under its own name, and CreateHttpClient builds its endpoint from a member called
  /// internalHttpPort.
  /// </summary>
  [System.Runtime.Serialization.DataContract]
  class ServiceInfo {
    [System.Runtime.Serialization.DataMember]
    public int internalPort = 0;

    [System.Runtime.Serialization.DataMember]
    public int externalPort = 0;

    [System.Runtime.Serialization.DataMember]
    public int internalHttpPort = 0;

    [System.Runtime.Serialization.DataMember]
    public int externalHttpPort = 0;
  }
}
