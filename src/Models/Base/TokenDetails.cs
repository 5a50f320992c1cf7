/*
 * Immutable record of a token's claims: country, name, role and CL, plus optional not-before and
 * issued-at times and a required expiry.
 */
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.Base
{
    #region TokenDetails
    public record TokenDetails(string Country, string Name, string Role, int CL, DateTime? nbf, DateTime? iat, DateTime exp);
    #endregion
}
