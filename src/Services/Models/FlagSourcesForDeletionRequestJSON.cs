/*
 * Serializable request wrapping a list of sync-server project sources; the list starts null until
 * assigned.
 */
using System;
using Unity.Reflect.Services;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  public class FlagSourcesForDeletionRequestJSON
  {
    public System.Collections.Generic.List<SyncServerProjectSourceJSON> SyncServerProjectSources { get; set; }
  }
}
