/*
 * Serializable identifier made of a project id and a server id, both empty by default.
 */
using System;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  public class HostedProjectIdJSON
  {
    public string ProjectId { get; set; } = "";
    public string ServerId { get; set; } = "";
  }
}
