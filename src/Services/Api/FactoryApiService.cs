/*
 * Sends the token as a raw Authorization header value with no scheme, plus the API key in an
 * X_API_KEY header, on every request.
 */
using System.Net.Http;

namespace _obmerix.ApiCalls.Services.Api;

public class FactoryApiService : BaseApiService
{
    private string API_KEY = "YOUR_API_KEY";

    public FactoryApiService(string token,string API_KEY,
        string baseUrlAddress,
        string userAgent = "ApiFActory2net8 HttpClient",
        string contentType = "application/json") : base(token, baseUrlAddress, userAgent, contentType)
    {
        // The base constructor has already built a client while this field still held its
        // initializer value. Rebuilding the client here puts the passed key into its headers.
        this.API_KEY = API_KEY;
        client.Dispose();
        client = GetHttpClient();
    }

    protected override void AddCustomHeaders(HttpClient myclient)
    {
        base.AddCustomHeaders(myclient);
        myclient.DefaultRequestHeaders.Add("Authorization", this.Token);
        myclient.DefaultRequestHeaders.Add("X_API_KEY", API_KEY);
    }
}
