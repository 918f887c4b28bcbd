/*
 * Maps project-server protobuf messages to plain JSON-shaped model objects and back, using paired
 * ToJson and ToProto extension methods for each message type. A composite message is converted by
 * calling the converters of its parts. For example, a HostedProject passes through the Project,
 * SyncServer and ProjectSource converters, and an AccessTokenResponse also goes through the
 * UserInfo converter. Protobuf Timestamp fields become long tick counts on the JSON side through
 * TicksFromTimestamp and are rebuilt through TimestampFromTicks. The converters keep no state:
 * each call builds new objects, copies scalar values across and refills every list into a new
 * collection.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.WellKnownTypes;

namespace Unity.Reflect.Services.Models
{
    /// <summary>
    /// Every member is an extension method, so callers write message.ToJson() or json.ToProto() and
    /// the receiver's type picks the overload. Calls such as s.ToJson() inside a lambda dispatch
    /// the same way, which is how nested lists reach their element converters.
    /// </summary>
    internal static class ProjectServerConverterJSON
    {
        /// <summary>
        /// A null Timestamp yields 0, so an unset message field converts without a null check at
        /// each call site. Otherwise ToDateTime gives a UTC DateTime whose Ticks count
        /// 100-nanosecond units: one second is 10,000,000 ticks, and any nanoseconds finer than one
        /// tick are dropped.
        /// </summary>
        internal static long TicksFromTimestamp(Timestamp ts)
        {
            if (ts == null)
            {
                return 0;
            }

            return ts.ToDateTime().Ticks;
        }
        
        /// <summary>
        /// SessionExpiry goes through TicksFromTimestamp, so a user with no expiry gets
        /// SessionExpiryTicks of 0. Organizations and Entitlements are each mapped element by
        /// element into new lists, keeping their order.
        /// </summary>
        internal static UserInfoJSON ToJson(this ProjectServer.Services.UserInfo userInfo)
        {
            return new UserInfoJSON
            {
                Id = userInfo.Id,
                Name = userInfo.Name,
                Email = userInfo.Email,
                Organizations = userInfo.Organizations.Select(o => o.ToJson()).ToList(),
                LogoutUrl = userInfo.LogoutUrl,
                SessionExpiryTicks = TicksFromTimestamp(userInfo.SessionExpiry),
                Entitlements = userInfo.Entitlements.Select(o => o.ToJson()).ToList(),
            };
        }

        /// <summary>
        /// Copies all five fields, including AllowRequestLicense, which the OrgInfo ToProto
        /// overload further down does not write back.
        /// </summary>
        internal static OrgInfoJSON ToJson(this ProjectServer.Services.OrgInfo orgInfo)
        {
            return new OrgInfoJSON
            {
                Id = orgInfo.Id,
                Name = orgInfo.Name,
                AllowCreateNewProject = orgInfo.AllowCreateNewProject,
                IsPrimaryOrg = orgInfo.IsPrimaryOrg,
                AllowRequestLicense = orgInfo.AllowRequestLicense
            };
        }
        
        /// <summary>
        /// A missing Expiry becomes ExpiryTicks of 0 rather than an error; Type and EntitlementId
        /// are copied unchanged.
        /// </summary>
        internal static LicenseInfoJSON ToJson(this ProjectServer.Services.LicenseInfo licenseInfo)
        {
            return new LicenseInfoJSON
            {
                ExpiryTicks = TicksFromTimestamp(licenseInfo.Expiry),
                Type = licenseInfo.Type,
                EntitlementId = licenseInfo.EntitlementId,
            };
        }

        /// <summary>
        /// Project and SyncServer are converted into locals before the result is built, then each
        /// entry of SourceList goes through the ProjectSource converter.
        /// </summary>
        internal static HostedProjectJSON ToJson(this ProjectServer.Services.HostedProject hostedProject)
        {
            var project = hostedProject.Project.ToJson();
            var syncServer = hostedProject.SyncServer.ToJson();
            return new HostedProjectJSON
            {
                Project = project,
                SyncServer = syncServer,
                SourceList = hostedProject.SourceList.Select(s => s.ToJson()).ToList()
            };
        }

        /// <summary>
        /// AccessList is copied into a new List with ToList, so later edits to the JSON list do not
        /// reach the message, and the reverse is also true.
        /// </summary>
        internal static ProjectJSON ToJson(this ProjectServer.Services.Project project)
        {
            return new ProjectJSON
            {
                Id = project.Id,
                Name = project.Name,
                AccessList = project.AccessList.ToList(),
                OrganizationId = project.OrganizationId,
                OrganizationName = project.OrganizationName,
                LinkToken = project.LinkToken,
                Uri = project.Uri
            };
        }

        /// <summary>
        /// Select(e =&gt; e).ToList() only copies each repeated string field into a new list; no
        /// element is transformed or filtered, so duplicates and order are kept.
        /// </summary>
        internal static SyncServerJSON ToJson(this ProjectServer.Services.SyncServer syncServer)
        {
            return new SyncServerJSON
            {
                MachineName = syncServer.MachineName,
                EndpointAddresses = syncServer.EndpointAddresses.Select(e => e).ToList(),
                HttpEndpointAddresses = syncServer.HttpEndpointAddresses.Select(e => e).ToList(),
                ProjectIds = syncServer.ProjectIds.Select(e => e).ToList(),
                UserName = syncServer.UserName,
                ServerId = syncServer.ServerId,
                IsTlsEnabled = syncServer.IsTlsEnabled,
                AllowPublishNewProjects = syncServer.AllowPublishNewProjects,
                IsOnline = syncServer.IsOnline
            };
        }

        /// <summary>
        /// LastPublished goes through TicksFromTimestamp, so a source that has never had a publish
        /// time set reports LastPublishedTicks of 0.
        /// </summary>
        internal static ProjectSourceJSON ToJson(this ProjectServer.Services.ProjectSource projectSource)
        {
            return new ProjectSourceJSON
            {
                Id = projectSource.Id,
                LastPublishedTicks = TicksFromTimestamp(projectSource.LastPublished),
                Name = projectSource.Name,
                PluginName = projectSource.PluginName,
                PluginVersion = projectSource.PluginVersion
            };
        }

        internal static ProjectSourceListJSON ToJson(this ProjectServer.Services.ProjectSourceList psl)
        {
            // Each source in the list goes through the ProjectSource converter, so unset
            // LastPublished values become 0 here as well.
            return new ProjectSourceListJSON
            {
                ProjectId = psl.ProjectId,
                SourceList = psl.SourceList.Select(s => s.ToJson()).ToList()
            };
        }

        /// <summary>
        /// Besides the address lists and flags that SyncServerJSON also has, this request carries
        /// IsPublic and UserToken, and each entry of its ProjectSourceList is converted through its
        /// own ToJson overload.
        /// </summary>
        internal static SyncServerRegistrationRequestJSON ToJson(this ProjectServer.Services.SyncServerRegistrationRequest request)
        {
            return new SyncServerRegistrationRequestJSON
            {
                MachineName = request.MachineName,
                EndpointAddresses = request.EndpointAddresses.Select(e => e).ToList(),
                IsPublic = request.IsPublic,
                UserToken = request.UserToken,
                ProjectSourceList = request.ProjectSourceList.Select(e => e.ToJson()).ToList(),
                AllowPublishNewProjects = request.AllowPublishNewProjects,
                HttpEndpointAddresses = request.HttpEndpointAddresses.Select(e => e).ToList()
            };
        }

        /// <summary>
        /// The explicit loop gives the same result as a Select: the JSON list has one entry per
        /// project, in the message's order, and is empty rather than null when there are none.
        /// </summary>
        internal static ListProjectsResponseJSON ToJson(this ProjectServer.Services.ListProjectsResponse listProjectsResponse)
        {
            var response = new ListProjectsResponseJSON();
            response.Projects = new List<ProjectJSON>();
            foreach (var project in listProjectsResponse.Projects)
            {
                response.Projects.Add(project.ToJson());
            }
            return response;
        }
        
        /// <summary>
        /// SecondsToNextKeepAlive is copied as a plain number; it is not turned into a time value
        /// here.
        /// </summary>
        internal static KeepAliveResponseJSON ToJson(this ProjectServer.Services.KeepAliveResponse response)
        {
            return new KeepAliveResponseJSON
            {
                AccessToken = response.AccessToken,
                SecondsToNextKeepAlive = response.SecondsToNextKeepAlive,
            };
        }

        internal static UpdateProjectListRequestJSON ToJson(this ProjectServer.Services.UpdateProjectListRequest request)
        {
            // Modified and removed entries use the same element converter, so the two lists differ
            // only in which field they land in.
            return new UpdateProjectListRequestJSON
            {
                ModifiedProjectSources = request.ModifiedProjectSources.Select(p => p.ToJson()).ToList(),
                RemovedProjectSources = request.RemovedProjectSources.Select(p => p.ToJson()).ToList()
            };
        }

        internal static SyncServerAccessTokenResponseJSON ToJson(this ProjectServer.Services.SyncServerAccessTokenResponse tokenResponse)
        {
            return new SyncServerAccessTokenResponseJSON
            {
                Token = tokenResponse.Token
            };
        }

        /// <summary>
        /// Servers starts as an empty list so that AddRange has a target; a message with no servers
        /// still yields an empty list, not null.
        /// </summary>
        internal static ListSyncServersResponseJSON ToJson(this ProjectServer.Services.ListSyncServersResponse response)
        {
            var responseJson = new ListSyncServersResponseJSON
            {
                Servers = new List<SyncServerJSON>()
            };
            responseJson.Servers.AddRange(response.Servers.Select(s => s.ToJson()));
            
            return responseJson;
        }

        /// <summary>
        /// The four link fields are copied one to one; Permission keeps whatever type and value the
        /// message carries.
        /// </summary>
        internal static GetLinkResponseJSON ToJson(this ProjectServer.Services.GetLinkResponse getLinkResponse)
        {
            return new GetLinkResponseJSON()
            {
                LinkToken = getLinkResponse.LinkToken,
                Domain = getLinkResponse.Domain,
                Uri = getLinkResponse.Uri,
                Permission = getLinkResponse.Permission
            };
        }

        /// <summary>
        /// HostedProject and User go through their own ToJson overloads. The three tokens, the
        /// expiry seconds and the keep-alive interval are copied unchanged.
        /// </summary>
        internal static AccessTokenResponseJSON ToJson(this ProjectServer.Services.AccessTokenResponse accessTokenResponse)
        {
            return new AccessTokenResponseJSON
            {
                HostedProject = accessTokenResponse.HostedProject.ToJson(),
                User = accessTokenResponse.User.ToJson(),
                RefreshToken = accessTokenResponse.RefreshToken,
                CloudServicesAccessToken = accessTokenResponse.CloudServicesAccessToken,
                SyncServiceAccessToken = accessTokenResponse.SyncServiceAccessToken,
                AccessTokensExpireInSeconds = accessTokenResponse.AccessTokensExpireInSeconds,
                FloatingSeatKeepAliveInterval = accessTokenResponse.FloatingSeatKeepAliveInterval,
            };
        }

        /// <summary>
        /// RequestCutoff and each deletion's Cutoff both go through TicksFromTimestamp, so missing
        /// cutoffs become 0. The list is started empty so AddRange has a target.
        /// </summary>
        internal static PendingSourceDeletionsResponseJSON ToJson(this ProjectServer.Services.PendingSourceDeletionsResponse response)
        {
            var responseJson = new PendingSourceDeletionsResponseJSON()
            {
                RequestCutoffTicks = TicksFromTimestamp(response.RequestCutoff),
                PendingSourceDeletions = new List<PendingSourceDeletionJSON>()
            };
            
            responseJson.PendingSourceDeletions.AddRange(response.PendingSourceDeletions.Select(s => s.ToJson()));
            
            return responseJson;
        }

        /// <summary>
        /// ProjectId and SourceId are copied unchanged, and Cutoff becomes CutoffTicks.
        /// </summary>
        internal static PendingSourceDeletionJSON ToJson(this ProjectServer.Services.PendingSourceDeletion deletion)
        {
            return new PendingSourceDeletionJSON
            {
                ProjectId = deletion.ProjectId,
                SourceId = deletion.SourceId,
                CutoffTicks = TicksFromTimestamp(deletion.Cutoff)
            };
        }

        internal static HostedProjectIdJSON ToJson(this ProjectServer.Services.HostedProjectId hpProto)
        {
            return new HostedProjectIdJSON
            {
                ProjectId = hpProto.ProjectId,
                ServerId = hpProto.ServerId
            };
        }

        /// <summary>
        /// HostedProjectId goes through the HostedProjectId overload just above, and the access
        /// entries are copied into a new list.
        /// </summary>
        internal static HostedProjectAccessJSON ToJson(this ProjectServer.Services.HostedProjectAccess hpaProto)
        {
            return new HostedProjectAccessJSON
            {
                HostedProjectId = hpaProto.HostedProjectId.ToJson(),
                AccessList = hpaProto.AccessList.Select(a => a).ToList()
            };
        }
        
        /// <summary>
        /// Each id is converted separately, so the JSON list matches the message list one to one
        /// and in order.
        /// </summary>
        internal static ListHostedProjectAccessRequestJSON ToJson(this ProjectServer.Services.ListHostedProjectAccessRequest request)
        {
            return new ListHostedProjectAccessRequestJSON()
            {
                HostedProjectIds = request.HostedProjectIds.Select(h => h.ToJson()).ToList()
            };
        }
        
        internal static ListHostedProjectAccessResponseJSON ToJson(this ProjectServer.Services.ListHostedProjectAccessResponse responseProto)
        {
            return new ListHostedProjectAccessResponseJSON()
            {
                ProjectAccessList = responseProto.ProjectAccessList.Select(pal => pal.ToJson()).ToList()
            };
        }
        
        /// <summary>
        /// The DateTime is tagged DateTimeKind.Utc because Timestamp.FromDateTime rejects any other
        /// kind with an ArgumentException. Ticks of 0, which TicksFromTimestamp returns for a null
        /// Timestamp, come back as a set Timestamp at the smallest DateTime value, not as null.
        /// Negative ticks, or values above DateTime.MaxValue.Ticks, make the DateTime constructor
        /// throw.
        /// </summary>
        internal static Timestamp TimestampFromTicks(long ticks)
        {
            return Timestamp.FromDateTime(new System.DateTime(ticks, System.DateTimeKind.Utc));
        }
        
        /// <summary>
        /// On generated protobuf messages, repeated fields such as Organizations are get-only
        /// collections. They therefore cannot be assigned in the initializer and are filled with
        /// Add afterwards. Both JSON lists must be non-null, or the foreach throws.
        /// </summary>
        internal static ProjectServer.Services.UserInfo ToProto(this UserInfoJSON userInfoJSON)
        {
            var ui = new ProjectServer.Services.UserInfo
            {
                Id = userInfoJSON.Id,
                Name = userInfoJSON.Name,
                Email = userInfoJSON.Email,
                LogoutUrl = userInfoJSON.LogoutUrl,
                SessionExpiry = TimestampFromTicks(userInfoJSON.SessionExpiryTicks),
            };

            foreach (var o in userInfoJSON.Organizations)
                ui.Organizations.Add(o.ToProto());
            
            foreach (var o in userInfoJSON.Entitlements)
                ui.Entitlements.Add(o.ToProto());

            return ui;
        }

        /// <summary>
        /// AllowRequestLicense is not assigned, so the message keeps its default of false whatever
        /// the JSON held.
        /// </summary>
        internal static ProjectServer.Services.OrgInfo ToProto(this OrgInfoJSON orgInfoJSON)
        {
            return new ProjectServer.Services.OrgInfo
            {
                Id = orgInfoJSON.Id,
                Name = orgInfoJSON.Name,
                AllowCreateNewProject = orgInfoJSON.AllowCreateNewProject,
                IsPrimaryOrg = orgInfoJSON.IsPrimaryOrg,
            };
        }

        /// <summary>
        /// An ExpiryTicks of 0 becomes a Timestamp at the smallest DateTime value, not an unset
        /// Expiry.
        /// </summary>
        internal static ProjectServer.Services.LicenseInfo ToProto(this LicenseInfoJSON licenseInfoJSON)
        {
            return new ProjectServer.Services.LicenseInfo()
            {
                Expiry = TimestampFromTicks(licenseInfoJSON.ExpiryTicks),
                Type = licenseInfoJSON.Type,
                EntitlementId = licenseInfoJSON.EntitlementId,
            };
        }
        
        /// <summary>
        /// Projects must be non-null. An empty list gives a response with no projects, and each
        /// entry goes through the Project converter in order.
        /// </summary>
        internal static ProjectServer.Services.ListProjectsResponse ToProto(this ListProjectsResponseJSON projectsJSON)
        {
            var response = new ProjectServer.Services.ListProjectsResponse();
            
            foreach (var project in projectsJSON.Projects)
            {
                response.Projects.Add(project.ToProto());
            }
            
            return response;
        }
        
        /// <summary>
        /// Builds the viewer-projects message from a hosted-projects JSON response. Each hosted
        /// project goes through the HostedProject converter, and UserProjectIds are copied as they
        /// are. Both lists must be non-null for the loops to run.
        /// </summary>
        internal static ProjectServer.Services.ListViewerProjectsResponse ToViewerProjectsProto(this ListHostedProjectsResponseJSON responseJSON)
        {
            var response = new ProjectServer.Services.ListViewerProjectsResponse();
            
            foreach (var hostedProject in responseJSON.Projects)
            {
                response.Projects.Add(hostedProject.ToProto());
            }
            
            foreach (var userProjectId in responseJSON.UserProjectIds)
            {
                response.UserProjectIds.Add(userProjectId);
            }
            
            return response;
        }
        
        /// <summary>
        /// Project and SyncServer are converted first and set in the initializer. SourceList is a
        /// repeated field, so its entries are added afterwards, one per JSON source.
        /// </summary>
        internal static ProjectServer.Services.HostedProject ToProto(this HostedProjectJSON hostedProjectJSON)
        {
            var project = hostedProjectJSON.Project.ToProto();
            var syncServer = hostedProjectJSON.SyncServer.ToProto();

            var hostedProject = new ProjectServer.Services.HostedProject
            {
                Project = project,
                SyncServer = syncServer
            };

            foreach (var source in hostedProjectJSON.SourceList)
                hostedProject.SourceList.Add(source.ToProto());

            return hostedProject;
        }

        /// <summary>
        /// Scalar fields go in the initializer. AccessList entries are added one by one because the
        /// repeated field has no setter, and a null AccessList makes the loop throw.
        /// </summary>
        internal static ProjectServer.Services.Project ToProto(this ProjectJSON projectJSON)
        {
            var project = new ProjectServer.Services.Project
            {
                Id = projectJSON.Id,
                Name = projectJSON.Name,
                OrganizationId = projectJSON.OrganizationId,
                OrganizationName = projectJSON.OrganizationName,
                LinkToken = projectJSON.LinkToken,
                Uri = projectJSON.Uri
            };

            foreach (var e in projectJSON.AccessList)
                project.AccessList.Add(e);

            return project;
        }

        /// <summary>
        /// None of the three string lists on SyncServerJSON has an initializer, so each must be set
        /// before this call; a null one makes its foreach throw.
        /// </summary>
        internal static ProjectServer.Services.SyncServer ToProto(this SyncServerJSON syncServerJSON)
        {
            var syncServer = new ProjectServer.Services.SyncServer
            {
                MachineName = syncServerJSON.MachineName,
                UserName = syncServerJSON.UserName,
                ServerId = syncServerJSON.ServerId,
                IsTlsEnabled = syncServerJSON.IsTlsEnabled,
                AllowPublishNewProjects = syncServerJSON.AllowPublishNewProjects,
                IsOnline = syncServerJSON.IsOnline
            };

            foreach (var e in syncServerJSON.EndpointAddresses)
                syncServer.EndpointAddresses.Add(e);

            foreach (var e in syncServerJSON.HttpEndpointAddresses)
                syncServer.HttpEndpointAddresses.Add(e);

            foreach (var e in syncServerJSON.ProjectIds)
                syncServer.ProjectIds.Add(e);

            return syncServer;
        }

        /// <summary>
        /// LastPublishedTicks of 0 becomes a set Timestamp at the smallest DateTime value. So a
        /// source whose LastPublished was unset comes back from a round trip with that field set.
        /// </summary>
        internal static ProjectServer.Services.ProjectSource ToProto(this ProjectSourceJSON projectSourceJSON)
        {
            return new ProjectServer.Services.ProjectSource
            {
                Id = projectSourceJSON.Id,
                LastPublished = TimestampFromTicks(projectSourceJSON.LastPublishedTicks),
                Name = projectSourceJSON.Name,
                PluginName = projectSourceJSON.PluginName,
                PluginVersion = projectSourceJSON.PluginVersion
            };
        }

        internal static ProjectServer.Services.SyncServerAccessTokenResponse ToProto(this SyncServerAccessTokenResponseJSON tokenResponseJSON)
        {
            return new ProjectServer.Services.SyncServerAccessTokenResponse()
            {
                Token = tokenResponseJSON.Token
            };
        }
        
        /// <summary>
        /// Each server goes through the SyncServer converter, so every server's address and
        /// project-id lists must be non-null.
        /// </summary>
        internal static ProjectServer.Services.ListSyncServersResponse ToProto(this ListSyncServersResponseJSON serversJSON)
        {
            var response = new ProjectServer.Services.ListSyncServersResponse();
            
            foreach (var syncServer in serversJSON.Servers)
            {
                response.Servers.Add(syncServer.ToProto());
            }
            return response;
        }

        /// <summary>
        /// Copies the four link fields. The JSON strings must not be null, because generated
        /// message setters reject null strings.
        /// </summary>
        internal static ProjectServer.Services.GetLinkResponse ToProto(this GetLinkResponseJSON getLinkResponseJSON)
        {
            return new ProjectServer.Services.GetLinkResponse()
            {
                LinkToken = getLinkResponseJSON.LinkToken,
                Domain = getLinkResponseJSON.Domain,
                Uri = getLinkResponseJSON.Uri,
                Permission = getLinkResponseJSON.Permission,
            };
        }

        /// <summary>
        /// HostedProject and User are rebuilt through their ToProto overloads before the scalar
        /// token and timing fields are set.
        /// </summary>
        internal static ProjectServer.Services.AccessTokenResponse ToProto(this AccessTokenResponseJSON accessTokenResponseJSON)
        {
            return new ProjectServer.Services.AccessTokenResponse
            {
                HostedProject = accessTokenResponseJSON.HostedProject.ToProto(),
                User = accessTokenResponseJSON.User.ToProto(),
                RefreshToken = accessTokenResponseJSON.RefreshToken,
                CloudServicesAccessToken = accessTokenResponseJSON.CloudServicesAccessToken,
                SyncServiceAccessToken = accessTokenResponseJSON.SyncServiceAccessToken,
                AccessTokensExpireInSeconds = accessTokenResponseJSON.AccessTokensExpireInSeconds,
                FloatingSeatKeepAliveInterval = accessTokenResponseJSON.FloatingSeatKeepAliveInterval
            };
        }

        /// <summary>
        /// Each entry becomes a SyncServerProjectSource built inline by copying its ServerId,
        /// ProjectId and SourceId. SyncServerProjectSources must be non-null.
        /// </summary>
        internal static ProjectServer.Services.FlagSourcesForDeletionRequest ToProto(this FlagSourcesForDeletionRequestJSON requestJSON)
        {
            var requestProto = new ProjectServer.Services.FlagSourcesForDeletionRequest();
            
            foreach (var syncServerProjectSourceJSON in requestJSON.SyncServerProjectSources)
            {
                requestProto.SyncServerProjectSources.Add(
                    new ProjectServer.Services.SyncServerProjectSource()
                {
                    ServerId = syncServerProjectSourceJSON.ServerId,
                    ProjectId = syncServerProjectSourceJSON.ProjectId,
                    SourceId = syncServerProjectSourceJSON.SourceId
                });
            }
            return requestProto;
        }
        
        /// <summary>
        /// This is the one list converter here that checks for null: a null PendingSourceDeletions
        /// list leaves the repeated field empty. Each deletion is built inline, and its CutoffTicks
        /// goes back through TimestampFromTicks.
        /// </summary>
        internal static ProjectServer.Services.PendingSourceDeletionsResponse ToProto(this PendingSourceDeletionsResponseJSON responseJSON)
        {
            var responseProto = new ProjectServer.Services.PendingSourceDeletionsResponse()
            {
                RequestCutoff = TimestampFromTicks(responseJSON.RequestCutoffTicks)
            };

            if (responseJSON.PendingSourceDeletions != null)
            {
                foreach (var deletion in responseJSON.PendingSourceDeletions)
                {
                    responseProto.PendingSourceDeletions.Add(
                        new ProjectServer.Services.PendingSourceDeletion()
                        {
                            Cutoff = TimestampFromTicks(deletion.CutoffTicks),
                            ProjectId = deletion.ProjectId,
                            SourceId = deletion.SourceId
                        });
                }
            }

            return responseProto;
        }

        /// <summary>
        /// SourceList has no initializer on ProjectSourceListJSON, so it must be assigned before
        /// this call. Each entry goes through the ProjectSource converter.
        /// </summary>
        internal static ProjectServer.Services.ProjectSourceList ToProto(this ProjectSourceListJSON pslJSON)
        {
            var psl = new ProjectServer.Services.ProjectSourceList()
            {
                ProjectId = pslJSON.ProjectId
            };

            foreach (var s in pslJSON.SourceList)
            {
                psl.SourceList.Add(s.ToProto());
            }

            return psl;
        }


        /// <summary>
        /// Scalars go in the initializer and the three repeated fields are filled afterwards. The
        /// fills do not depend on each other, and each list keeps its element order.
        /// </summary>
        internal static ProjectServer.Services.SyncServerRegistrationRequest ToProto(this SyncServerRegistrationRequestJSON requestJSON)
        {
            var req = new ProjectServer.Services.SyncServerRegistrationRequest
            {
                MachineName = requestJSON.MachineName,
                IsPublic = requestJSON.IsPublic,
                UserToken = requestJSON.UserToken,
                AllowPublishNewProjects = requestJSON.AllowPublishNewProjects
            };

            foreach (var plj in requestJSON.ProjectSourceList)
            {
                req.ProjectSourceList.Add(plj.ToProto());
            }

            foreach (var ea in requestJSON.EndpointAddresses)
            {
                req.EndpointAddresses.Add(ea);
            }

            foreach (var he in requestJSON.HttpEndpointAddresses)
            {
                req.HttpEndpointAddresses.Add(he);
            }

            return req;
        }
        
        /// <summary>
        /// Both lists go through the same element converter, and neither may be null.
        /// </summary>
        internal static ProjectServer.Services.UpdateProjectListRequest ToProto(this UpdateProjectListRequestJSON requestJSON)
        {
            var req = new ProjectServer.Services.UpdateProjectListRequest();

            foreach (var msl in requestJSON.ModifiedProjectSources)
            {
                req.ModifiedProjectSources.Add(msl.ToProto());
            }
            
            foreach (var rsl in requestJSON.RemovedProjectSources)
            {
                req.RemovedProjectSources.Add(rsl.ToProto());
            }

            return req;
        }
        
        /// <summary>
        /// Copies the token and the next keep-alive delay unchanged.
        /// </summary>
        internal static ProjectServer.Services.KeepAliveResponse ToProto(this KeepAliveResponseJSON responseJSON)
        {
            return new ProjectServer.Services.KeepAliveResponse()
            {
                AccessToken = responseJSON.AccessToken,
                SecondsToNextKeepAlive = responseJSON.SecondsToNextKeepAlive
            };
        }
        
        /// <summary>
        /// ProjectId and ServerId together form the key that the access request and response
        /// converters below nest in each entry.
        /// </summary>
        internal static ProjectServer.Services.HostedProjectId ToProto(this HostedProjectIdJSON hpiJSON)
        {
            return new ProjectServer.Services.HostedProjectId
            {
                ProjectId = hpiJSON.ProjectId,
                ServerId = hpiJSON.ServerId
            };
        }

        internal static ProjectServer.Services.ListHostedProjectAccessRequest ToProto(this ListHostedProjectAccessRequestJSON requestJSON)
        {
            var req = new ProjectServer.Services.ListHostedProjectAccessRequest();

            foreach (var hpi in requestJSON.HostedProjectIds)
            {
                req.HostedProjectIds.Add(hpi.ToProto());
            }
            
            return req;
        }
        
        /// <summary>
        /// HostedProjectId is set in the initializer, while AccessList, as a repeated field, is
        /// filled afterwards.
        /// </summary>
        internal static ProjectServer.Services.HostedProjectAccess ToProto(this HostedProjectAccessJSON hpaJSON)
        {
            var hpa = new ProjectServer.Services.HostedProjectAccess
            {
                HostedProjectId = hpaJSON.HostedProjectId.ToProto()
            };

            foreach (var a in hpaJSON.AccessList)
            {
                hpa.AccessList.Add(a);
            }

            return hpa;
        }
        
        /// <summary>
        /// Each entry goes through the HostedProjectAccess converter, so each nested
        /// HostedProjectId and AccessList must be present.
        /// </summary>
        internal static ProjectServer.Services.ListHostedProjectAccessResponse ToProto(this ListHostedProjectAccessResponseJSON responseJSON)
        {
            var response = new ProjectServer.Services.ListHostedProjectAccessResponse();

            foreach (var projectAccess in responseJSON.ProjectAccessList)
            {
                response.ProjectAccessList.Add(projectAccess.ToProto());
            }
            
            return response;
        }
    }

    /// <summary>
    /// The string properties default to empty strings. This matters because ToProto copies them
    /// straight into generated message setters, which reject null strings. LastPublishedTicks
    /// defaults to 0.
    /// </summary>
    [System.Serializable]
    public class ProjectSourceJSON
    {
        public string Id { get; set; } = "";
        public long LastPublishedTicks { get; set; }
        public string Name { get; set; } = "";
        public string PluginName { get; set; } = "";
        public string PluginVersion { get; set; } = "";
    }

    [System.Serializable]
    public class ProjectSourceListJSON
    {
        public string ProjectId { get; set; } = "";
        /// <summary>
        /// SourceList has no initializer and stays null until assigned, and ToProto iterates it
        /// without a check.
        /// </summary>
        public List<ProjectSourceJSON> SourceList { get; set; }
    }

    [System.Serializable]
    internal class SyncServerAccessTokenResponseJSON
    {
        public string Token { get; set; } = "";
    }

    /// <summary>
    /// MachineName, UserName and ServerId default to empty strings, but the three lists start as
    /// null and must be set before ToProto.
    /// </summary>
    [System.Serializable]
    internal class SyncServerJSON
    {
        public string MachineName { get; set; } = "";
        public List<string> EndpointAddresses { get; set; }
        public List<string> HttpEndpointAddresses { get; set; }
        public List<string> ProjectIds { get; set; }
        public string UserName { get; set; } = "";
        public string ServerId { get; set; } = "";
        public bool IsTlsEnabled { get; set; }
        public bool AllowPublishNewProjects { get; set; }
        public bool IsOnline { get; set; }
    }

    /// <summary>
    /// The three identifiers default to empty strings, so an entry created without them can still
    /// be copied into a protobuf message's non-null string fields.
    /// </summary>
    [System.Serializable]
    public class SyncServerProjectSourceJSON
    {
        public string ServerId { get; set; } = "";
        public string ProjectId { get; set; } = "";
        public string SourceId { get; set; } = "";
    }
}
