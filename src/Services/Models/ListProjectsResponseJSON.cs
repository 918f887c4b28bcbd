/*
 * Serializable response wrapping a list of projects, which stays null until assigned.
 */
using System;
using Unity.Reflect.ProjectServer.Services;
using System.Collections.Generic;

namespace Unity.Reflect.Services.Models
{
  [Serializable]
  class ListProjectsResponseJSON {
    public List<ProjectJSON> Projects { get; set; }
  }
}
