/*
 * Serializable keep-alive reply: an access token, empty by default, and the seconds until the next
 * keep-alive.
 */
using System;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class KeepAliveResponseJSON {
    public string AccessToken { get; set; } = "";
    public int SecondsToNextKeepAlive { get; set; }
  }
}
