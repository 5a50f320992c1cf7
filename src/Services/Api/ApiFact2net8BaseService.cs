/*
 * Authenticates against an API through BaseApiService and keeps the access token the API returns.
 * Every request then carries that token as a bearer header, along with a lang header. The base is
 * built with a blank token, so its first client has no usable bearer. GetToken or RefreshToken
 * must run first: assigning Token makes the base discard that client and build a new one carrying
 * the token and Lang.
 */
using _obmerix.ApiCalls.Models.Base;
using System.Net.Http;
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Services.Api;

public class ApiFact2net8BaseService : BaseApiService
{
    public string Lang { get; }
    public ApiFact2net8BaseService(string baseUrlAddress, string lang = "frFR", string userAgent = "ApiFActory2net8HttpClient", string contentType = "application/json") : base("", baseUrlAddress, userAgent, contentType)
    {
        this.Lang = lang;
    }

    /// <summary>
    /// Also called from the base constructor before Lang is assigned, so the first client's lang
    /// header lacks this instance's value. Clients built later by the Token setter carry both the
    /// token and Lang.
    /// </summary>
    protected override void AddCustomHeaders(HttpClient myclient)
    {
        base.AddCustomHeaders(myclient);
        myclient.DefaultRequestHeaders.Add("Authorization", $"Bearer {this.Token}");
        myclient.DefaultRequestHeaders.Add("lang", this.Lang);
    }

    public TokenResponseRes RefreshToken(string refreshToken)
    {
        var trq = new TokenResponse() { refreshToken = refreshToken };

        var callObject = new ApiCallObject<TokenResponse, TokenResponse>()
        {
            BodyToSend = trq,
            Method = HttpMethod.Post,

            Route = "/auth/Refresh"
        };

        var callResult = CallAPI(callObject);

        trq = callResult.BodyToReceive;

        // If accessToken comes back null or blank, for instance from the empty object CallAPI
        // leaves after an HTTP error, the Token setter keeps the current client and its old bearer
        // header.
        this.Token = trq.accessToken; 

        // CallAPI assigns StatusCode only on failure, so after a successful call status holds the
        // call object's initial value.
        var res = new TokenResponseRes()
        {
            tokenResponse = trq,
            status = callResult.StatusCode.ToString(),
            message = callResult.Message
        };

        return res;
    }

    public TokenResponseRes GetToken(string ApiKey = "YOUR_API_KEY", string Country = "FRT", string Name = "name")
    {
        var trq = new NLoginRequest() { Name = Name, ApiKey = ApiKey, Country = Country };

        var callObject = new ApiCallObject<NLoginRequest, TokenResponse>()
        {
            BodyToSend = trq,
            Method = HttpMethod.Post,

            Route = "/auth/login"
        };

        var callResult = CallAPI(callObject);

        var rst = callResult.BodyToReceive;

        this.Token = rst.accessToken;

        var res = new TokenResponseRes()
        {
            tokenResponse = rst,
            status= callResult.StatusCode.ToString(),
            message= callResult.Message
        };

        return res;
    }

    


}
