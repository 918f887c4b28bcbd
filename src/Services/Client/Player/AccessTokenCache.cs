/*
 * Stores one access token per pair of user id and server id in a ConcurrentDictionary, which
 * callers may read and write from several threads.
 */
using System;
using System.Collections.Concurrent;

namespace Unity.Reflect.Services.Client.Player
{
    class AccessTokenCache
    {
        readonly ConcurrentDictionary<Tuple<string, string>, string> m_Cache = new ConcurrentDictionary<Tuple<string, string>, string>();

        public bool TryGetToken(string userId, string serverId, out string token)
        {
            // Tuple equality is by value, so a freshly built key finds an entry stored under equal
            // ids.
            var key = new Tuple<string, string>(userId, serverId);
            return m_Cache.TryGetValue(key, out token);
        }

        public void SetToken(string userId, string serverId, string token)
        {
            var key = new Tuple<string, string>(userId, serverId);
            // Setting a pair that already has a token replaces it.
            m_Cache[key] = token;
        }
    }
}
