// Stand-in for the cloud project server (not a real one): its HTTP routes, answered from ProjectServerState in the library's JSON.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Unity.Reflect.ProjectServer.Services;
using Unity.Reflect.Services.Models;
using Unity.Reflect.Source.Utils.Errors;

namespace CloudServer
{
    static class ProjectServerHttp
    {
        public static WebApplication Start(ProjectServerState state)
        {
            return StandIn.StartWeb(0, null, app =>
            {
                app.MapGet("/api/users/me", c => Answer(c, state, u => state.UserInfo(u).ToJson()));
                app.MapGet("/api/licenses/request", c => Answer(c, state, u => state.RequestLicense(u).ToJson()));
                app.MapGet("/api/hostedprojects", c => Answer(c, state, u =>
                {
                    var response = state.ListViewerProjects(u);
                    return new ListHostedProjectsResponseJSON { Projects = response.Projects.Select(p => p.ToJson()).ToList(), UserProjectIds = response.UserProjectIds.ToList() };
                }));
                app.MapGet("/api/projects", c => Answer(c, state, u => state.ListProjects(u).ToJson()));
                app.MapGet("/api/servers", c => Answer(c, state, u => state.ListSyncServers(u).ToJson()));
                app.MapGet("/api/servers/{sid}/access-token", c => Answer(c, state, u => new SyncServerAccessTokenResponseJSON { Token = state.IssueSyncToken(u, Route(c, "sid")) }));
                app.MapGet("/api/hostedprojects/from-link/{token}", c => Answer(c, state, u => state.ProjectFromLink(u, Route(c, "token")).ToJson()));
                app.MapGet("/api/servers/{sid}/projects/{pid}/link", c => Answer(c, state, u => state.Link(u, Route(c, "sid"), Route(c, "pid")).ToJson()));
                app.MapPost("/api/servers/{sid}/projects/{pid}/link/permission/{p}", c => Answer(c, state, u =>
                {
                    if (!Enum.TryParse(Route(c, "p"), true, out LinkPermissionData permission) || !Enum.IsDefined(permission))
                        throw new StandInException(Failure.BadRequest, $"Unknown link permission '{Route(c, "p")}'");
                    return state.Link(u, Route(c, "sid"), Route(c, "pid"), permission).ToJson();
                }));
                app.MapGet("/api/auth/access_token", c => Answer(c, () =>
                {
                    var query = c.Request.Query;
                    return query.ContainsKey("link_token")
                        ? state.CreateAccessTokenFromLink(Bearer(c), query["link_token"]).ToJson()
                        : state.CreateAccessToken(Bearer(c), query["server_id"], query["project_id"]).ToJson();
                }));
                app.MapGet("/api/auth/refresh", c => Answer(c, () => state.Refresh(Bearer(c)).ToJson()));
                app.MapPut("/api/auth/seat", c => Answer(c, () => Seat(state, c, true)));
                app.MapDelete("/api/auth/seat", c => Answer(c, () => Seat(state, c, false)));
            });
        }

        static object Seat(ProjectServerState state, HttpContext context, bool keep)
        {
            state.Seat(Bearer(context), keep);
            return null;
        }

        static string Route(HttpContext context, string name) => context.Request.RouteValues[name]?.ToString();

        static string Bearer(HttpContext context) => ProjectServerGrpc.BearerToken(context.Request.Headers.Authorization.ToString());

        static Task Answer(HttpContext context, ProjectServerState state, Func<UserEntry, object> action)
        {
            return Answer(context, () => action(state.Authenticate(Bearer(context))));
        }

        static Task Answer(HttpContext context, Func<object> action)
        {
            int status;
            object body;
            try
            {
                body = action();
                status = StatusCodes.Status200OK;
            }
            catch (StandInException e)
            {
                (status, var code) = e.Failure switch
                {
                    Failure.Unauthenticated => (StatusCodes.Status401Unauthorized, ReflectError.Code.AuthUnauthorized),
                    Failure.Forbidden => (StatusCodes.Status403Forbidden, ReflectError.Code.AuthForbidden),
                    Failure.NotFound => (StatusCodes.Status404NotFound, ReflectError.Code.GenericNotFound),
                    Failure.Conflict => (StatusCodes.Status409Conflict, ReflectError.Code.GenericConflict),
                    _ => (StatusCodes.Status400BadRequest, ReflectError.Code.GenericBadRequest)
                };
                body = new { e.Message, ErrorCode = code };
            }
            context.Response.StatusCode = status;
            if (body == null)
                return Task.CompletedTask;
            context.Response.ContentType = "application/json";
            return context.Response.WriteAsync(JsonConvert.SerializeObject(body));
        }
    }
}
