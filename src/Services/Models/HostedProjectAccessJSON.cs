/*
 * Serializable pairing of a hosted project id with a list of access types; both start null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using Unity.Reflect.ProjectServer.Services;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class HostedProjectAccessJSON {
    public HostedProjectIdJSON HostedProjectId { get; set; }
    public List<ProjectAccessType> AccessList { get; set; }
  }
}
