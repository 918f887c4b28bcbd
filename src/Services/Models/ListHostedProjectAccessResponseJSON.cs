/*
 * Serializable response wrapping a list of hosted project access entries, which stays null until
 * set.
 */
using System;
using System.Collections.Generic;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class ListHostedProjectAccessResponseJSON {
    public List<HostedProjectAccessJSON> ProjectAccessList { get; set; }
  }
}
