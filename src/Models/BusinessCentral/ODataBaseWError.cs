/*
 * Adds an OData error object to BaseApiObject, shared by every OData result type derived from it.
 */
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class ODataBaseWError : BaseApiObject
    {
        public ODataError error { get; set; }
    }
}
