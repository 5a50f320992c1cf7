/*
 * OData list result of shops; each shop has a number, name, city, post code and one more id field.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using System.Text.Json;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class BcGetShopResult : ODataBaseResult
    {
        public List<BCShopGetItem> value { get; set; }
    }

    public class BCShopGetItem
    {
        /// <summary>
        /// This attribute comes from System.Text.Json, so Newtonsoft.Json would ignore it when
        /// mapping context.
        /// </summary>
        [JsonPropertyName("@odata.context")]
        public string context { get; set; }
        public string no { get; set; }
        public string name { get; set; }
        public string city { get; set; }
        public string postCode { get; set; }
        public string cfc5AS5ASecID { get; set; }
    }
}
