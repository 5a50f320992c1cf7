/*
 * Obtains access tokens for Business Central with the client-credentials flow through MSAL.
 * Credentials and scope are copied from the BCStore settings at construction. Each token request
 * builds a new confidential client application and blocks until MSAL answers. GetToken reshapes
 * the MSAL result into BCAccesTokenApiRes.
 */
using _obmerix.ApiCalls.Models.BusinessCentral;
using Microsoft.Identity.Client;
namespace _obmerix.ApiCalls.Services.Api.BC
{
    public class BusinessCentralTokenApiService : IBusinessCentralTokenApiService
    {
        /// <summary>
        /// Only tenant, client id, secret and scope are stored; the other parameters have no effect
        /// on the object.
        /// </summary>
        private BusinessCentralTokenApiService(string baseUrlAddress = "https://login.microsoftonline.com/{0}/oauth2/v2.0/token", string client_id = "YOUR_CLIENT_ID",
                string client_secret = "YOUR_CLIENT_SECRET", string tenant_id = "YOUR_TENANT_ID",
                string scope = "https://api.businesscentral.dynamics.com/.default", string grant_type = "client_credentials",
                string userAgent = "taltatiaFactory HttpClient")
        {

            this.tenant_id = tenant_id;
            this.client_id = client_id;
            this.client_secret = client_secret;
            this.scope = scope;
        }

        public BusinessCentralTokenApiService(BCStore bcstore)
        {
            tenant_id = bcstore.BCSettings.tenant_id;
            client_id = bcstore.BCSettings.client_id;
            client_secret = bcstore.BCSettings.client_secret;
            scope = bcstore.BCSettings.scope;
        }

        private string tenant_id;
        private string client_id;
        private string client_secret;
        private string scope;

        public BCAccesTokenApiRes GetToken()
        {
            AuthenticationResult authResult = GetTokenAuthResult();
            // expires_in receives the expiry instant as seconds since the Unix epoch, not the
            // remaining lifetime in seconds.
            BCAccesTokenApiRes bCAccesTokenApiRes = new BCAccesTokenApiRes()
            {
                access_token = authResult.AccessToken,
                token_type = authResult.TokenType,
                expires_in = authResult.ExpiresOn.ToUnixTimeSeconds()
            };

            return bCAccesTokenApiRes;
        }
        public AuthenticationResult GetTokenAuthResult()
        {
            var scopes = new string[] { scope };
            var app = ConfidentialClientApplicationBuilder.Create(client_id).
                    WithClientSecret(client_secret).
                    WithTenantId(tenant_id).
                 Build();
            // Blocking on .Result means MSAL failures reach the caller wrapped in an
            // AggregateException.
            return app.AcquireTokenForClient(scopes).ExecuteAsync().Result;
        }
    }
}
