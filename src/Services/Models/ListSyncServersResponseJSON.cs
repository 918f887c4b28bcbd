/*
 * Serializable response wrapping a list of sync servers, null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class ListSyncServersResponseJSON {
    public List<SyncServerJSON> Servers { get; set; }
  }
}
