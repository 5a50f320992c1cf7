using _obmerix.ApiCalls.Models.Api;
using System.Linq;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    /// <summary>
    /// Lowercase snake_case names match the token endpoint's JSON keys, so renaming a property
    /// stops it from being filled.
    /// </summary>
    public class BCAccesTokenApiRes : BaseApiObject
    {
        /// <summary>
        /// The type of token returned. The value of this element is always Bearer.
        /// </summary>
        public string token_type { get; set; }
        /// <summary>
        /// The duration in seconds since the resource returns an access token since the time the token was created. 
        /// For example, the value 600 means that the token that is returned is valid for 600 seconds since they are created.
        /// </summary>
        public long expires_in { get; set; }
        /// <summary>
        /// The duration in seconds that an access token is valid. When an "expires_in" value is greater than "ext_expires_in" 
        /// then it means the Microsoft identity platform is currently experiencing an outage and the client should use this access 
        /// token instead of requesting a new one from the /token endpoint.
        /// </summary>
        public long ext_expires_in { get; set; }
        /// <summary>
        /// The requested access token format. The value of this element is always eyJ0eXAiOiJKV1QiLCJhb.
        /// </summary>
        /// <example>
        /// "access_token":"eyP3dRZyNnECW3NoUHMmb"
        /// </example>
        public string access_token { get; set; }
    }
}
