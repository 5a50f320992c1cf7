/*
 * Sets up a PressFlow client on BaseApiService that only stores a language code. Unlike
 * PressFlow5netApiService, it adds no headers or API calls of its own.
 */
using _obmerix.ApiCalls.Models.Api;
using System.Net.Http;

namespace _obmerix.ApiCalls.Services.Api
{
    public class PressFlowApiService : BaseApiService
    {
        public PressFlowApiService(string baseUrlAddress, string lang = "frFR", string userAgent = "ApiFActory2net8HttpClient", string contentType = "application/json")
                    : base("", baseUrlAddress, userAgent, contentType)
        {

            Lang = lang;

        }
        public string Lang { get; }


    }
}
