using System;

namespace Unity.Reflect.Services.Models
{
  /// <summary>
  /// An organization the user belongs to, and what the user may do in it.
  /// </summary>
  [Serializable]
  class OrgInfoJSON {
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
    public bool AllowCreateNewProject { get; set; }
    public bool IsPrimaryOrg { get; set; }
    public bool AllowRequestLicense { get; set; }
  }
}
