/*
 * Serializable license record holding a license type, an expiry kept as a tick count and an
 * entitlement id.
 */
using System;
using Unity.Reflect.ProjectServer.Services;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class LicenseInfoJSON {
    public LicenseType Type { get; set; }
    public long ExpiryTicks { get; set; }
    public string EntitlementId { get; set; } = "";
  }
}
