/*
 * Hides the object-typed value with a string one by using new.
 */
namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class ODataStringResult : ODataBaseResult
    {
        public new string value { get; set; }
    }
}
