using _obmerix.ApiCalls.Models.Api;
using System;
using System.Net.Http;
using System.Web;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    /// <summary>
    /// <see cref="https://learn.microsoft.com/fr-fr/entra/identity-platform/reference-v2-libraries"/>
    /// </summary>
    /// <example>
    /// A POST request sent via cURL might look like:
    /// 
    /// Request
    /// <code>
    /// POST /{tenant}/oauth2/v2.0/token HTTP/1.1
    /// Host: login.microsoftonline.com
    /// Content-Type: application/x-www-form-urlencoded
    /// client_id={client-id}
    /// scope=https%3A%2F%2Fgraph.microsoft.com%2F.default
    /// grant_type=client_credentials
    /// client_secret={client-secret}
    /// </code>
    /// A successful token response looks like:
    /// 
    /// Response
    /// <code>
    /// {
    ///  "token_type": "Bearer",
    ///  "expires_in": 3599,
    ///  "ext_expires_in": 3599,
    ///  "access_token": "eyP3dRZyNnECW3NoUHMmb"
    /// }
    /// </code>
    /// </example>
    public class BCAccesTokenApiCall : BaseApiObject
    {
    }
}
