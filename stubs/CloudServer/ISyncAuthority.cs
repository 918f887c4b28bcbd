// Stand-in for the cloud servers: what the sync server stand-in asks of the project server stand-in.
using System;

namespace CloudServer
{
    public interface ISyncAuthority
    {
        /// <summary>The user a sync server access token was issued to by the project server, or null.</summary>
        string UserOfSyncToken(string token);

        /// <summary>The user whose own login token this is, or null (the local sync service takes these).</summary>
        string UserOfLoginToken(string token);

        bool CanAccess(string userId, string projectId);

        /// <summary>Called when a commit lands, so the project lists the source and its last-published time.</summary>
        void SourcePublished(string projectId, string sourceId, string sourceName, string pluginName, string pluginVersion, DateTime publishedUtc);
    }
}
