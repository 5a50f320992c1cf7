/*
 * Login exchange: credentials are sent as email and password, and the reply carries the user's
 * profile in userData and a token nested under payload.token.
 */
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.Osiris
{
    public class OsiLoginSend : BaseApiObject
    {
        public string email { get; set; }
        public string password { get; set; }
    }

    public class OsiLoginRec : BaseApiObject
    {
        public UserData userData { get; set; }
        public Payload payload { get; set; }
    }

    public class Payload
    {
        public string token { get; set; }
    }

    public class UserData
    {
        public int id { get; set; }
        /// <summary>
        /// Spelled fistName; renaming it changes the JSON key it binds to.
        /// </summary>
        public string fistName { get; set; }
        public string lastName { get; set; }
        public string fullName { get; set; }
        public string role { get; set; }
    }

}
