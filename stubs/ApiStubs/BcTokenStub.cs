// Stand-in for the Microsoft identity platform sign-in (MSAL) behind BusinessCentralTokenApiService,
// which can't be reached here: it hands out a fresh bearer token, accepted by the /bc stand-in.
using _obmerix.ApiCalls.Models.BusinessCentral;
using _obmerix.ApiCalls.Services.Api.BC;
using Microsoft.Identity.Client;

public class BcTokenStub : IBusinessCentralTokenApiService
{
    public BCAccesTokenApiRes GetToken()
    {
        AuthenticationResult authResult = GetTokenAuthResult();
        return new BCAccesTokenApiRes()
        {
            access_token = authResult.AccessToken,
            token_type = authResult.TokenType,
            expires_in = authResult.ExpiresOn.ToUnixTimeSeconds()
        };
    }

    public AuthenticationResult GetTokenAuthResult()
    {
        var expires = DateTimeOffset.UtcNow.AddHours(1);
        return new AuthenticationResult("stub-bc-" + Guid.NewGuid().ToString("N"), false, null, expires, expires,
            "stub-tenant", null, null, new[] { "https://api.businesscentral.dynamics.com/.default" }, Guid.NewGuid());
    }
}
