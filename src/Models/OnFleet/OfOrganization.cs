/*
 * Models an organization record as read from OnFleet: its id, creation and modification times as
 * long values, contact emails, timezone, country and an untyped delegatees list.
 */
using System.Collections.Generic;
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.OnFleet
{
    public class OfOrganization : BaseApiObject
    {
        public string id { get; set; }
        public long timeCreated { get; set; }
        public long timeLastModified { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string driverSupportEmail { get; set; }
        public string timezone { get; set; }
        public string country { get; set; }
        public List<object> delegatees { get; set; }
    }
}
