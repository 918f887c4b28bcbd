using System;
using System.Collections.Generic;
using Unity.Reflect.ProjectServer.Services;

namespace Unity.Reflect.Services.Models
{
  /// <summary>
  /// A project with the user's access to it, its link token and its address.
  /// </summary>
  [Serializable]
  class ProjectJSON {
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
    public string OrganizationId { get; set; } = "";
    public string OrganizationName { get; set; } = "";
    public List<ProjectAccessType> AccessList { get; set; }
    public string LinkToken { get; set; } = "";
    public string Uri { get; set; } = "";
  }
}
