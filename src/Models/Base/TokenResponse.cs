/*
 * Access and refresh token pair in camelCase properties; TokenResponseRes wraps one inside a
 * BaseApiObjectRes response.
 */
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.Base
{
    public class TokenResponse : BaseApiObject
    {
        public TokenResponse(): base()
        {

        }
        public string accessToken { get; set; }
        public string refreshToken { get; set; }
    }

    public class TokenResponseRes : BaseApiObjectRes
    {
        public TokenResponse tokenResponse { get; set; }
    }
}
