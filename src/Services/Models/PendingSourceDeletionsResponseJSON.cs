/*
 * Serializable response pairing a request-level cutoff tick count with a list of per-source
 * pending deletions.
 */
using System;
using System.Collections.Generic;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class PendingSourceDeletionsResponseJSON {
    public long RequestCutoffTicks { get; set; }
    public List<PendingSourceDeletionJSON> PendingSourceDeletions { get; set; }
  }
}
