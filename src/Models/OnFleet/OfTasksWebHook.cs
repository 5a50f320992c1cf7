/*
 * Describes a webhook payload: trigger id and name, the acting admin and worker ids, an action
 * context, an event time, custom fields, and the full task nested under data.task.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.OnFleet
{
    public class OfTaskCompletedRes : BaseApiObject
    {
        public string taskId { get; set; }
        public string adminId { get; set; }
        public OfActionContext actionContext { get; set; }
        public int triggerId { get; set; }
        public bool pickupTask { get; set; }
        public string triggerName { get; set; }
        public string workerId { get; set; }

        /// <summary>
        /// JsonIgnore applies in both directions, so this is never read from the payload and must
        /// be filled in by the receiving code.
        /// </summary>
        [JsonIgnore]
        public string workerName { get; set; }
        public OfData data { get; set; }
        public long time { get; set; }
        public List<OfCustomField> customFields { get; set; }
    }
    /// <summary>
    /// Same shape as OfCustomField, except that contexts use OfContextS, whose conditions stay
    /// untyped objects.
    /// </summary>
    public class OfCustomFieldS
    {
        public string description { get; set; }
        public bool asArray { get; set; }
        public List<string> visibility { get; set; }
        public List<string> editability { get; set; }
        public string key { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public List<OfContextS> contexts { get; set; }
        public string value { get; set; }
    }

    public class OfContextS
    {
        public bool isRequired { get; set; }
        public List<object> conditions { get; set; }
        public string name { get; set; }
    }

    public class OfActionContext
    {
        public string type { get; set; }
        public string id { get; set; }
    }

    public class OfData
    {
        public OfTask task { get; set; }
    }

    public class OfEvent
    {
        public string name { get; set; }
        public long time { get; set; }
    }
}
