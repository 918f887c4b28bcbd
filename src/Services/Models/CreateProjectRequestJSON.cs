/*
 * Serializable request holding a project name and an organization id, both empty by default.
 */
using System;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  public class CreateProjectRequestJSON
  {
    public string ProjectName { get; set; } = "";
    public string OrganizationId { get; set; } = "";
  }
}
