/*
 * Code and message of an OData error, read from the error field.
 */
namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class ODataError
    {
        public string code { get; set; }
        public string message { get; set; }
    }
}
