/*
 * Error body whose snake_case properties error, error_description and error_uri are set through
 * the constructor.
 */
namespace _obmerix.ApiCalls.Models.Base
{
    public class ErrorWebResponse
    {
        /// <summary>
        /// error_uri becomes an empty string when the caller leaves it out.
        /// </summary>
        public ErrorWebResponse(string error, string error_description, string error_uri = "")
        {
            this.error = error;
            this.error_description = error_description;
            this.error_uri = error_uri;
        }
        public string error { get; set; }
        public string error_description { get; set; }

        public string error_uri { get; set; }
    }
}
