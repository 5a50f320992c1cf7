/*
 * Base for OData responses: the @odata.context and a value typed as object, which subclasses hide
 * with typed versions.
 */
using System.Text.Json.Serialization;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class ODataBaseResult : ODataBaseWError
    {
        [JsonPropertyName("@odata.context")]
        public string context { get; set; }
        public virtual object value { get; set; }
    }
}
