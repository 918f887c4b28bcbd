/*
 * Serializable response holding a list of hosted projects and a separate list of user project id
 * strings.
 */
using System;
using System.Collections.Generic;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class ListHostedProjectsResponseJSON {
    public List<HostedProjectJSON> Projects { get; set; }
    public List<string> UserProjectIds { get; set; }
  }
}
