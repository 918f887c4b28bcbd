/*
 * Serializable request wrapping a list of hosted project ids; the list starts null until assigned.
 */
using System;
using Unity.Reflect.Services;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  public class ListHostedProjectAccessRequestJSON
  {
    public System.Collections.Generic.List<HostedProjectIdJSON> HostedProjectIds { get; set; }
  }
}
