// Stand-in for the local sync service (not a real one): the activity report routes, held in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    sealed class LocalActivities
    {
        readonly List<JObject> m_Activities = new List<JObject>();

        static JProperty Property(JObject activity, string name) =>
            activity.Properties().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        static string Id(JObject activity) => Property(activity, "Id")?.Value.ToString();

        static void Set(JObject activity, string name, JToken value)
        {
            var property = Property(activity, name);
            if (property != null)
                property.Value = value;
            else
                activity[name] = value;
        }

        Task Update(HttpContext context, string id, Action<JObject> change)
        {
            lock (m_Activities)
            {
                var activity = m_Activities.FirstOrDefault(a => Id(a) == id);
                if (activity == null)
                {
                    context.Response.StatusCode = 404;
                    return Task.CompletedTask;
                }
                change(activity);
            }
            return Task.CompletedTask;
        }

        public void Map(WebApplication app)
        {
            app.MapPost("/api/activity", async context =>
            {
                string text;
                using (var reader = new StreamReader(context.Request.Body))
                    text = await reader.ReadToEndAsync().ConfigureAwait(false);
                JObject activity;
                try
                {
                    using (var json = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
                        activity = JToken.ReadFrom(json) as JObject;
                }
                catch (JsonException)
                {
                    activity = null;
                }
                var id = activity == null ? null : Id(activity);
                if (string.IsNullOrEmpty(id))
                {
                    context.Response.StatusCode = 400;
                    return;
                }
                lock (m_Activities)
                {
                    m_Activities.RemoveAll(a => Id(a) == id);
                    m_Activities.Add(activity);
                }
            });

            app.MapGet("/api/activity", context =>
            {
                string json;
                lock (m_Activities)
                    json = new JArray(m_Activities.Select(a => a.DeepClone())).ToString(Formatting.None);
                context.Response.ContentType = "application/json";
                return context.Response.WriteAsync(json);
            });

            app.MapGet("/api/activity/{id}/progress/{progress:int}", (HttpContext context, string id, int progress) =>
                Update(context, id, a => Set(a, "Progress", progress)));

            app.MapGet("/api/activity/{id}/cancelState", (HttpContext context, string id) =>
            {
                string state = null;
                var result = Update(context, id, a => state = Property(a, "CancelState")?.Value.ToString() ?? "");
                context.Response.ContentType = "text/plain";
                return state == null ? result : context.Response.WriteAsync(state);
            });

            app.MapGet("/api/activity/{id}/cancelState/{state}", (HttpContext context, string id, string state) =>
                Update(context, id, a => Set(a, "CancelState", state)));

            app.MapPost("/api/activity/{id}/cancel", (HttpContext context, string id) =>
                Update(context, id, a => Set(a, "CancelState", "Cancelled")));

            app.MapDelete("/api/activity/{id}", (HttpContext context, string id) =>
            {
                lock (m_Activities)
                    context.Response.StatusCode = m_Activities.RemoveAll(a => Id(a) == id) == 0 ? 404 : 200;
                return Task.CompletedTask;
            });
        }
    }
}
