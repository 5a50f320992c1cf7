/*
 * Pairs a numeric code with a message; FactWebResponses shares two instances, OK as code 1 and
 * AuthError as code 10.
 */
namespace _obmerix.ApiCalls.Models.Base
{
    public record FactWebResponse(int Code, string Message);

    public class FactWebResponses
    {
        public static readonly FactWebResponse OK = new FactWebResponse(1, "OK");
        public static readonly FactWebResponse AuthError = new FactWebResponse(10, "Authentication error");
    }
}
