/*
 * Serializable holder for an access-token response: hosted project, user, a refresh token and two
 * access tokens that default to empty, an expiry in seconds and a keep-alive interval.
 */
using System;
using Unity.Reflect.Services;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class AccessTokenResponseJSON {
    public HostedProjectJSON HostedProject { get; set; }
    public string RefreshToken { get; set; } = "";
    public string CloudServicesAccessToken { get; set; } = "";
    public string SyncServiceAccessToken { get; set; } = "";
    public UserInfoJSON User { get; set; }
    public int AccessTokensExpireInSeconds { get; set; }
    public long FloatingSeatKeepAliveInterval { get; set; }
  }
}
