/*
 * Exercises the project server client against the shared fixture's server, covering both protocols
 * wherever a Theory passes http as false and true. The constructor points the static target at the
 * fixture's address for each test. Tests then switch to DeadAddress and back to cover the offline
 * paths. A cache folder given to Server lets a later offline call answer with data that an earlier
 * online call stored there.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Unity.Reflect.Source.Utils.Errors;
using Xunit;
using static Unity.Reflect.Tests.StandInFixture;

namespace Unity.Reflect.Tests
{
    /// <summary>
    /// The collection attribute makes xUnit run these tests one at a time and share a single
    /// fixture instance among them.
    /// </summary>
    [Collection("stand-in")]
    public class ProjectServerTests
    {
        readonly StandInFixture m_Fixture;

        public ProjectServerTests(StandInFixture fixture)
        {
            m_Fixture = fixture;
            // xUnit builds a new test class instance per test, so every test starts aimed at the
            // fixture's server even if an earlier test left a dead address.
            PointAt(fixture.StandIn.ProjectServerAddress);
        }

        [Theory, InlineData(false), InlineData(true)]
        public async Task UserInfoFallsBackToTheOfflineCacheAndNoLicenceIsGranted(bool http)
        {
            var cache = TempFolder();
            PointAt(DeadAddress());
            // With no reachable server and an empty cache folder, the lookup has nothing to fall
            // back on and throws ConnectionException.
            await Assert.ThrowsAsync<ConnectionException>(() => Server(http, cache).GetUserInfo(Alice));

            PointAt(m_Fixture.StandIn.ProjectServerAddress);
            // This online call fills the cache folder that the final offline lookup reads.
            var user = await Server(http, cache).GetUserInfo(Alice);
            Assert.Equal(("Alice Archer", "user-alice"), (user.DisplayName, user.UserId));
            // The fixture's server grants no license, so the request throws and the user's License
            // stays null.
            await Assert.ThrowsAsync<LicenseUnavailableException>(() => Server(http, cache).RequestLicense(user));
            Assert.Null(user.License);

            PointAt(DeadAddress());
            // Offline again, the same cache folder now answers with the cached user id.
            Assert.Equal("user-alice", (await Server(http, cache).GetUserInfo(Alice)).UserId);
        }

        [Theory, InlineData(false), InlineData(true)]
        public async Task ListProjectsReportsItsStatusWithCachedProjects(bool http)
        {
            var cache = TempFolder();
            var user = await Server(http).GetUserInfo(Alice);
            var projects = await Server(http, cache).ListProjects(user);
            Assert.Equal((UnityProjectCollection.StatusOption.Success, "Bridge, Tower"), (projects.Status, string.Join(", ", projects.Select(p => p.Name).OrderBy(n => n))));
            // Each project's host must list HTTP endpoints exactly when it lists other endpoints:
            // both empty or both non-empty.
            Assert.All(projects, p => Assert.Equal(p.Host.HttpEndpointAddresses.Any(), p.Host.EndpointAddresses.Any()));

            PointAt(DeadAddress());
            // The earlier listing stored in this cache lets the offline call still return both
            // projects, with ConnectionError status and none marked connected.
            var offline = await Server(http, cache).ListProjects(user);
            Assert.Equal((UnityProjectCollection.StatusOption.ConnectionError, 2), (offline.Status, offline.Count()));
            Assert.All(offline, p => Assert.False(p.IsConnectedToServer));

            PointAt(m_Fixture.StandIn.ProjectServerAddress);
            // An unrecognised token yields AuthenticationError and an empty list, even though the
            // cache folder holds projects.
            var refused = await Server(http, cache).ListProjects(new UnityUser("unknown-token", "Nobody", "nobody"));
            Assert.Equal((UnityProjectCollection.StatusOption.AuthenticationError, 0), (refused.Status, refused.Count()));
        }

        [Theory, InlineData(false), InlineData(true)]
        public async Task SharingLinksAreReadChangedAndLeadToTheProject(bool http)
        {
            using var client = Server(http);
            var (user, project) = await UserAndProject(client);
            var link = await client.GetSharingLinkInfo(user.AccessToken, project);
            // Choosing the opposite permission guarantees a change whichever way the link started,
            // while the link token must stay the same.
            var changed = await client.UpdateSharingLinkPermission(user.AccessToken, project, link.Permission == LinkPermission.Public ? LinkPermission.Private : LinkPermission.Public);
            Assert.Equal(link.LinkToken, changed.LinkToken);
            Assert.NotEqual(link.Permission, changed.Permission);
            Assert.Equal(changed.Permission, (await client.GetSharingLinkInfo(user.AccessToken, project)).Permission);

            // The link token alone must resolve to the shared project.
            var shared = await client.GetSharingProjectInfo(user.AccessToken, link.LinkToken);
            Assert.Equal((Tower, "Tower"), (shared.ProjectId, shared.Name));
        }

        [Fact]
        public async Task AccessTokensAreIssuedRefreshedAndHoldASeat()
        {
            // This test runs over HTTP only.
            using var client = Server(true);
            var (user, project) = await UserAndProject(client);
            var token = await client.CreateAccessToken(project, Alice);
            Assert.Equal((Tower, "user-alice"), (token.UnityProject.ProjectId, token.UnityUser.UserId));

            var link = await client.GetSharingLinkInfo(user.AccessToken, project);
            // An access token can also be created from a sharing link token instead of the
            // project.
            Assert.Equal(Tower, (await client.CreateAccessToken(link.LinkToken, Alice)).UnityProject.ProjectId);

            var refreshed = await client.RefreshAccessToken(token.RefreshToken);
            Assert.NotEqual(token.CloudServicesAccessToken, refreshed.CloudServicesAccessToken);
            // The refresh token is single-use, so reusing it after a successful refresh must fail.
            await Assert.ThrowsAnyAsync<Exception>(() => client.RefreshAccessToken(token.RefreshToken));

            await client.KeepAliveFloatingSeat(refreshed.CloudServicesAccessToken);
            await client.ReleaseFloatingSeat(refreshed.CloudServicesAccessToken);
            // After the seat is released, keeping it alive with the same token must fail.
            await Assert.ThrowsAnyAsync<Exception>(() => client.KeepAliveFloatingSeat(refreshed.CloudServicesAccessToken));
        }

        [Theory, InlineData(false), InlineData(true)]
        public async Task PublisherSettingsResolveUserAndProjectAndSurviveTheirFile(bool http)
        {
            // Settings() takes no protocol argument, so UseProtocol selects the protocol
            // beforehand.
            UseProtocol(http);
            var settings = await Settings();
            // The unit is changed before writing so that the read-back check shows it was saved to
            // the file.
            settings.LengthUnit = LengthUnit.Feet;
            Assert.Equal(("user-alice", Tower), (settings.User.UserId, settings.TargetProject.ProjectId));

            var path = Path.Combine(TempFolder(), "settings.json");
            settings.WriteToFile(path);
            var read = await PublisherSettings.FromFile(path);
            Assert.Equal((LengthUnit.Feet, "user-alice", Tower, settings.TargetProject.Host.ServerId),
                (read.LengthUnit, read.User.UserId, read.TargetProject.ProjectId, read.TargetProject.Host.ServerId));

            // An unknown project id on the same server makes CreateAsync fail.
            await Assert.ThrowsAnyAsync<Exception>(() => PublisherSettings.CreateAsync(Alice, "project-unknown", settings.TargetProject.Host.ServerId));
        }
    }
}
