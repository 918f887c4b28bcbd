/*
 * Publishes a small textured model to the first project the user's token can list, then reads
 * every model of that project back and prints each one. Main fetches the user and projects, then
 * calls Publish, which sends a texture, a material that samples it, a quad mesh, an object that
 * uses both, and two instances of that object in one transaction. Only after Publish has committed
 * and closed does Main open a player through an HTTP-backed project server client, walk each
 * source's manifest, fetch each listed model and print it through Describe. The exit code is 2 on
 * bad usage, 1 on any exception and 0 on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using Unity.Reflect;
using Unity.Reflect.Model;
using Unity.Reflect.Utils;

namespace Example
{
    /// <summary>
    /// Publishes a small textured model to the user's first project, as a publishing plug-in does,
    /// then reads it back as a viewer does. The servers and protocols come from the library's
    /// environment settings.
    /// </summary>
    static class Program
    {
        static async Task<int> Main(string[] args)
        {
            // Exactly one argument, the user token, is accepted; anything else prints usage and
            // exits with 2 before any network call.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example <user token>");
                return 2;
            }

            var token = args[0];
            // Every awaited service call below sits inside this try, so any failure, including an
            // empty project list, ends in the catch with exit code 1.
            try
            {
                using var projectServer = ProjectServerClient.Create(RegionUtils.GetProvider(), "Example");
                var user = await projectServer.GetUserInfo(token);
                Console.WriteLine($"User: {user.DisplayName} ({user.UserId})");

                var projects = await projectServer.ListProjects(user);
                Console.WriteLine($"Projects ({projects.Status}): {string.Join(", ", projects.Select(p => p.Name))}");
                // First throws on an empty list, which the catch turns into exit code 1.
                var project = projects.First();
                Console.WriteLine($"Project: {project.Name} on {project.Host.ServerName}");

                // Publish is synchronous and returns only after CloseAndWait, so the reads below
                // start after the commit has finished.
                Publish(await PublisherSettings.CreateAsync(token, project.ProjectId, project.Host.ServerId));

                // The same HTTP client is handed to both the project server client and the player;
                // being declared first, it is disposed last, after both of them.
                using var http = new DotnetRestHttpClient();
                using var httpProjectServer = ProjectServerClient.Create(RegionUtils.GetProvider(), "Example", null, http);
                // The player is given this access token, not the raw user token.
                var accessToken = await httpProjectServer.CreateAccessToken(project, token);
                using var player = Player.CreateClient(project, user, httpProjectServer, accessToken, http);
                Console.WriteLine($"Viewer protocol: {player.Protocol}");

                // Counts only the SyncObjectInstance models among everything read back.
                var instances = 0;
                foreach (var manifest in await player.GetManifestsAsync())
                {
                    Console.WriteLine($"Source {manifest.SourceId}: {manifest.Manifest.Content.Count} models");
                    foreach (var entry in manifest.Manifest.Content)
                    {
                        // Each model is fetched by the manifest entry's key plus its hash, one
                        // awaited request after another.
                        var model = await player.GetSyncModelAsync(entry.Key, manifest.SourceId, entry.Value.Hash);
                        instances += model is SyncObjectInstance ? 1 : 0;
                        Console.WriteLine("  " + Describe(model));
                    }
                }

                Console.WriteLine($"Read back {instances} instances");
                return 0;
            }
            catch (Exception e)
            {
                // Printing the exception itself includes its type, message and stack trace.
                Console.Error.WriteLine($"Failed: {e}");
                return 1;
            }
        }

        static void Publish(PublisherSettings settings)
        {
            // The plug-in name and version are set on the settings before they are passed to
            // Publisher.OpenClient below.
            settings.PluginName = "Example";
            settings.PluginVersion = new Version(1, 0);

            // The source holds four raw bytes, so Describe reports this texture as 4 bytes.
            var texture = new SyncTexture(new SyncId("checker"), "Checker") { Source = new byte[] { 0, 255, 255, 0 } };
            // The albedo map points at the texture's id, which makes the texture a dependency of
            // this material.
            var material = new SyncMaterial(new SyncId("painted"), "Painted") { AlbedoMap = new SyncMap(texture.Id) };
            // Four corners of a unit square with two triangles, 0-1-2 and 0-2-3: six indices,
            // which Describe reports as 2 triangles.
            var mesh = new SyncMesh(new SyncId("quad"), "Quad")
            {
                Vertices = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0) },
                Normals = Enumerable.Repeat(-Vector3.UnitZ, 4).ToList(),
                Uvs = new List<Vector2> { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) },
                SubMeshes = new List<SyncSubMesh> { new SyncSubMesh(new[] { 0, 1, 2, 0, 2, 3 }) }
            };
            // MaterialIds = { ... } adds to the list the property already holds rather than
            // assigning a new one.
            var tile = new SyncObject(new SyncId("tile"), "Tile") { MeshId = mesh.Id, MaterialIds = { material.Id } };

            using var publisher = Publisher.OpenClient("Example model", "example-source", settings);
            var transaction = publisher.StartTransaction();
            // Models are sent in this order: texture, then material, then mesh, then the object.
            foreach (var model in new ISyncModel[] { texture, material, mesh, tile })
                transaction.Send(model);
            // Two instances of the tile: i = 0 gives "tile-0" at x = 0, and i = 1 gives "tile-1"
            // at x = 2.
            for (var i = 0; i < 2; ++i)
            {
                var position = new Vector3(i * 2, 0, 0);
                transaction.Send(new SyncObjectInstance(new SyncId($"tile-{i}"), $"Tile {i}", tile.Id)
                {
                    Transform = new SyncTransform(position, Quaternion.Identity, Vector3.One)
                });
            }

            // The callback prints the processed and total asset counts each time it is invoked.
            publisher.CommitTransaction(p => Console.WriteLine($"Commit: {p.ProcessedAssetsCount}/{p.TotalAssetsCount} assets"));
            publisher.CloseAndWait();
            Console.WriteLine("Published 1 texture, 1 material, 1 mesh, 1 object and 2 instances");
        }

        /// <summary>
        /// Picks a one-line summary by the model's runtime type; any other type falls back to its
        /// type name and id.
        /// </summary>
        static string Describe(ISyncModel model)
        {
            switch (model)
            {
                case SyncTexture t: return $"Texture {t.Name}: {t.Source.Length} bytes";
                // A material without an albedo map prints an empty texture id.
                case SyncMaterial m: return $"Material {m.Name}: albedo map {m.AlbedoMap?.TextureId}";
                // The triangle count is the total number of indices across the sub-meshes divided
                // by 3: the quad's 6 indices give 2.
                case SyncMesh m: return $"Mesh {m.Name}: {m.Vertices.Count} vertices, {m.SubMeshes.Sum(s => s.Triangles.Count) / 3} triangles";
                case SyncObject o: return $"Object {o.Name}: mesh {o.MeshId}, materials {string.Join(", ", o.MaterialIds)}";
                case SyncObjectInstance i: return $"Instance {i.Name}: object {i.ObjectId} at {i.Transform.Position}";
                default: return $"{model.GetType().Name} {model.Id}";
            }
        }
    }
}
