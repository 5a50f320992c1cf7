/*
 * OData result whose value is a single string rather than an object.
 */
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class BCTransactionCreatedResult : ODataStringResult
    {
    }
}
