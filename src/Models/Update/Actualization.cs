/*
 * Describes an application update record. An Actualization carries a version, a target project,
 * mandatory and active flags and a main app name. It owns a list of ActualizationFile entries,
 * each with a name, size, version, path and optional date; the list starts empty, never null.
 */
using System.Collections.Generic;

namespace _obmerix.ApiCalls.Models.Update
{
    public class Actualization: Api.BaseApiObject
    {
        public int ID {  get; set; }
        public DateTime Date { get; set; }
        public int? IdOperator { get; set; } = null;
        public int IdProject { get; set; }
        public bool Mandatory { get; set; }
        public bool Active { get; set; }
        public string AppVersion { get; set; }
        public string MainApp { get; set; }
        public List<ActualizationFile> Files { get;set; } = new List<ActualizationFile>();
    }

    public class ActualizationFile
    {
        public ActualizationFile()
        {
        }

        public int ID { get; set; }
        public DateTime? FileDate { get; set; } = null;
        public int IdActualization { get; set; }
        public string FileName { get; set; }
        public int FileSize { get; set; }
        public string Version { get; set; }
        public string Path { get; set; }
    }
}
