/*
 * Serializable hosted project grouping a project, its sync server and a list of sources; all three
 * start null until assigned.
 */
using System;
using Unity.Reflect.ProjectServer.Services;
using System.Collections.Generic;
using Unity.Reflect.Services;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class HostedProjectJSON {
    public ProjectJSON Project { get; set; }
    public SyncServerJSON SyncServer { get; set; }
    public List<ProjectSourceJSON> SourceList { get; set; }
  }
}
