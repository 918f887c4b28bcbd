/*
 * Serializable record naming a project and a source by id, together with a cutoff tick count.
 */
using System;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class PendingSourceDeletionJSON {
    public string ProjectId { get; set; } = "";
    public string SourceId { get; set; } = "";
    public long CutoffTicks { get; set; }
  }
}
