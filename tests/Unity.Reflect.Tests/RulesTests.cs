/*
 * Checks library rules that need no server: persistent keys, MD5 hashes, manifest deltas, the gRPC
 * retry policy, error-to-exception mapping, project host validation and logger receivers. Each
 * test builds its own inputs. Only the logger test touches the disk and a static registry, and it
 * removes its receiver before it finishes asserting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;
using Unity.Reflect.Services;
using Unity.Reflect.Source.Utils.Errors;
using Unity.Reflect.Utils;
using Xunit;

namespace Unity.Reflect.Tests
{
    public class RulesTests
    {
        [Fact]
        public void PersistentKeysEncodeDecodeAndCompareByTypeAndName()
        {
            var key = PersistentKey.GetKey<SyncMesh>("wall");
            // Encoding and then decoding a key gives back an equal key.
            Assert.Equal(key, PersistentKey.Decode(PersistentKey.Encode(key)));
            // A key built from a mesh model with the same id hashes like one built from the type
            // and name.
            Assert.Equal(key.GetHashCode(), PersistentKey.GetKey(new SyncMesh(new SyncId("wall"))).GetHashCode());
            // Keys with the same name but different types are not equal.
            Assert.NotEqual(key, PersistentKey.GetKey<SyncMaterial>("wall"));
            Assert.True(key.IsKeyFor<SyncMesh>());
            // Converting to data and back also preserves the key.
            Assert.Equal(key, key.ToData().ToApi());
        }

        [Fact]
        public void Md5HashesAreKeyedByTheirBytesAndCoverEveryCharacterOfAText()
        {
            // Sixteen bytes, 0 to 15, the length of an MD5 digest.
            var bytes = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();
            // Two separate arrays with equal contents collapse to one set element, so hashes
            // compare by content, not by array reference.
            Assert.Single(new HashSet<MD5Hash> { new MD5Hash(bytes), new MD5Hash(bytes.ToArray()) });
            // Texts that differ only in an accented character hash differently.
            Assert.NotEqual("café".MD5Hash(), "cafè".MD5Hash());
            // An ASCII string hashes the same as its ASCII bytes.
            Assert.Equal(Encoding.ASCII.GetBytes("token").MD5Hash(), "token".MD5Hash());
        }

        /// <summary>
        /// All sixteen hash bytes hold the same value, so the first byte alone identifies which
        /// hash an entry has.
        /// </summary>
        static ManifestDataEntry Entry(string id, byte hash) =>
            new ManifestDataEntry { Key = PersistentKey.GetKey<SyncMesh>(id).ToData(), Hash = Google.Protobuf.ByteString.CopyFrom(Enumerable.Repeat(hash, 16).ToArray()) };

        [Fact]
        public void ManifestDeltaResetsReplacesAndRemovesEntries()
        {
            var data = new ManifestData { SourceId = "s" };
            // A reset delta starts the manifest with a and b, both at hash 1.
            data.ApplyDelta(new ManifestDeltaResponse { Version = "1", Reset = true, ModifiedEntries = { Entry("a", 1), Entry("b", 1) } });

            // A delta without reset changes only what it names: b becomes hash 2, c is added and a
            // is removed. Removal matches on the key alone, so Entry's hash does not matter there.
            data.ApplyDelta(new ManifestDeltaResponse { Version = "2", ModifiedEntries = { Entry("b", 2), Entry("c", 1) }, RemovedKeys = { Entry("a", 0).Key } });
            Assert.Equal("2", data.ManifestVersion);
            // Result: b at hash 2 and c at hash 1, and a is gone.
            Assert.Equal(new[] { ("b", 2), ("c", 1) }, data.Entries.Select(e => (e.Key.Id.Value, (int)e.Hash[0])).OrderBy(e => e.Item1));

            // A second reset discards b and c entirely.
            data.ApplyDelta(new ManifestDeltaResponse { Version = "3", Reset = true, ModifiedEntries = { Entry("d", 1) } });
            Assert.Equal(new[] { "d" }, data.Entries.Select(e => e.Key.Id.Value));
            // Converting to SyncManifest keeps just d as well.
            Assert.Equal(new[] { "d" }, SyncManifest.FromData(data).Content.Keys.Select(k => k.Name));
        }

        [Fact]
        public async Task RetryPolicyRetriesTransientFailuresAndNotPermanentOnes()
        {
            var policy = RetryPolicy.ExponentialBackoffWithJitter(TimeSpan.FromMilliseconds(1), TimeSpan.FromSeconds(1), TimeSpan.FromMilliseconds(5), TimeSpan.Zero);
            var calls = 0;
            // Calls 1 and 2 throw Unavailable and call 3 returns 3, so Unavailable is retried
            // until the call succeeds.
            var result = await GrpcUtils.ExecuteAsync(policy, () =>
                ++calls < 3 ? throw new RpcException(new Status(StatusCode.Unavailable, "down")) : Task.FromResult(calls), null, CancellationToken.None);
            Assert.Equal(3, result);

            calls = 0;
            // PermissionDenied is thrown after a single call, with no retry.
            var denied = await Assert.ThrowsAsync<RpcException>(() => GrpcUtils.ExecuteAsync<int>(policy, () =>
                { ++calls; throw new RpcException(new Status(StatusCode.PermissionDenied, "no")); }, null, CancellationToken.None));
            Assert.Equal((StatusCode.PermissionDenied, 1), (denied.StatusCode, calls));

            // With RetryPolicy.None, an Unavailable failure surfaces as RpcAbandonedException
            // rather than RpcException.
            await Assert.ThrowsAsync<GrpcUtils.RpcAbandonedException>(() => GrpcUtils.ExecuteAsync<int>(RetryPolicy.None, () =>
                throw new RpcException(new Status(StatusCode.Unavailable, "down")), null, CancellationToken.None));
        }

        [Fact]
        public void ExceptionFactoryMapsCodeFirstThenHttpStatus()
        {
            // The error code wins over a conflicting HTTP status.
            Assert.IsType<MaxSeatReachedException>(ReflectExceptionFactory.Build(
                new ReflectError { ErrorCode = ReflectError.Code.LicensingMaximumSeatReached, HttpStatusCode = HttpStatusCode.NotFound }));

            // With no code set, the NotFound status gives NotFoundException and fills in
            // GenericNotFound.
            var notFound = ReflectExceptionFactory.Build(new ReflectError { HttpStatusCode = HttpStatusCode.NotFound });
            Assert.IsType<NotFoundException>(notFound);
            Assert.Equal(ReflectError.Code.GenericNotFound, notFound.ErrorCode);

            var conflict = ReflectExceptionFactory.Build(new ReflectError { ErrorCode = ReflectError.Code.GenericConflict, HttpStatusCode = HttpStatusCode.Conflict });
            // A conflict yields exactly the base ReflectException, not a subclass.
            Assert.Equal(typeof(ReflectException), conflict.GetType());
            Assert.Equal(ReflectError.Code.GenericConflict, conflict.ErrorCode);
        }

        [Fact]
        public void ProjectHostsNeedAnEndpointAndAFreeId()
        {
            // A host with no endpoint addresses at all is rejected.
            Assert.Throws<ArgumentException>(() => new UnityProjectHost("server", "Server", Enumerable.Empty<string>(), Enumerable.Empty<string>(), "token", false));
            // An empty GUID as the server id is rejected.
            Assert.Throws<ArgumentException>(() => new UnityProjectHost(Guid.Empty.ToString(), "Server", new[] { "http://server:1" }, "token", false));
            Assert.Equal(new[] { "http://server:1" }, new UnityProjectHost("server", "Server", new[] { "http://server:1" }, "token", false).EndpointAddresses);
        }

        [Fact]
        public void LoggerMessagesReachARegisteredFileLogReceiver()
        {
            // Unique folder, so log files from other runs cannot match.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            using var receiver = new FileLogReceiver(folder);
            Logger.AddReceiver(receiver);
            Logger.Warn("disk nearly full");
            // The receiver is removed before Error, so only the warning should reach it.
            Logger.RemoveReceiver(receiver);
            Logger.Error("not for this receiver");

            // Waits up to about 2 seconds, 100 polls of 20 ms, for the warning to appear in the
            // file.
            for (var i = 0; i < 100 && !receiver.GetLogFileContent().Contains("disk nearly full"); ++i)
                Thread.Sleep(20);
            // Lines are written with the level, a dash and the message.
            Assert.Contains("WARN - disk nearly full", receiver.GetLogFileContent());
            Assert.DoesNotContain("not for this receiver", receiver.GetLogFileContent());
        }
    }
}
