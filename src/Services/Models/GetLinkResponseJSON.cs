/*
 * Serializable link response whose token, domain and URI strings default to empty, and whose
 * Permission starts at its type's default value.
 */
using System;
using Unity.Reflect.ProjectServer.Services;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class GetLinkResponseJSON {
    public string LinkToken { get; set; } = "";
    public string Domain { get; set; } = "";
    public string Uri { get; set; } = "";
    public LinkPermissionData Permission { get; set; } = default;
  }
}
