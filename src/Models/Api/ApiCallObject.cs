/*
 * Holds one HTTP round trip: route, method and query string, an outgoing body of type S, and, once
 * the call is done, the raw answer, a parsed body of type R, an error flag and the status text and
 * code. S and R must derive from IBaseApiObject and have parameterless constructors.
 */
using System.Net.Http.Headers;
using System.Web;

namespace _obmerix.ApiCalls.Models.Api
{
    /// <summary>
    /// Temporary Object for gathering > in > out API call
    /// </summary>
    public class ApiCallObject<S, R> where S: IBaseApiObject, new() where R : IBaseApiObject, new()
    {
        public string Route { get; set; }
        public HttpMethod Method { get; set; }
        
        public string Answer { get; set; }
        
        /// <summary>
        /// QueryStringParams and IsError start as an empty string and false, so an object nobody
        /// has touched reports no error and adds no query text.
        /// </summary>
        public String QueryStringParams { get; set; } = "";
        public bool IsError { get; set; } = false;
        public S BodyToSend { get; set; }
        public R BodyToReceive { get; set; }
        public Action<HttpClient> AddCustomParams { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
        public int StatusCode { get; set; }
    }
}
