/*
 * Gets an access token, either as the app's own response model or as the MSAL
 * AuthenticationResult.
 */
using _obmerix.ApiCalls.Models.BusinessCentral;
using Microsoft.Identity.Client;

namespace _obmerix.ApiCalls.Services.Api.BC
{
    public interface IBusinessCentralTokenApiService
    {        
        BCAccesTokenApiRes GetToken();
        AuthenticationResult GetTokenAuthResult();
    }
}
