/*
 * Wraps the PressFlow REST API on top of BaseApiService. GetToken or RefreshToken posts to an auth
 * route and stores the returned access token in Token. AddCustomHeaders sends that token as a
 * Bearer header along with a lang header. The catalog methods each send a GET with an empty
 * BaseApiObject to one /PressFlow route and return the deserialized body, which may be null. Token
 * has to be set before catalog calls are made.
 */
using _obmerix.ApiCalls.Models.Api;
using _obmerix.ApiCalls.Models.Base;
using _obmerix.ApiCalls.Models.PressingFlow;
using System.Net.Http;
using System.Text.Json;

namespace _obmerix.ApiCalls.Services.Api
{
    public class PressFlow5netApiService : BaseApiService
    {
        public string Lang { get; }
        public PressFlow5netApiService(string baseUrlAddress, string lang = "frFR", string userAgent = "ApiFActory2net8HttpClient", string contentType = "application/json")
            : base("", baseUrlAddress, userAgent, contentType)
        {

            Lang = lang;

        }

        /// <summary>
        /// Reads Token and Lang when this hook runs. If Token is still null, string.Format leaves
        /// the header as "Bearer " with nothing after it.
        /// </summary>
        protected override void AddCustomHeaders(HttpClient myclient)
        {
            base.AddCustomHeaders(myclient);
            myclient.DefaultRequestHeaders.Add("Authorization", string.Format("Bearer {0}", Token));
            myclient.DefaultRequestHeaders.Add("lang", Lang);
        }
        public TokenResponseRes RefreshToken(string refreshToken)
        {
            // Only the refresh token is sent in the request body.
            TokenResponse login = new TokenResponse() { refreshToken = refreshToken };
            ApiCallObject<TokenResponse, TokenResponse> api2 = new ApiCallObject<TokenResponse, TokenResponse>()
            {
                BodyToSend = login,
                Method = HttpMethod.Post,
                Route = "/auth/Refresh",

            };
            var ret = CallAPI(api2);
            // If the call returns no body, login becomes null and the next line throws. Otherwise
            // the new access token replaces Token for later calls.
            login = ret.BodyToReceive;
            Token = login.accessToken;
            // status holds StatusCode as text, and message holds the call's message.
            TokenResponseRes tokenResponseRes = new TokenResponseRes() { tokenResponse = login, status = ret.StatusCode.ToString(), message = ret.Message };

            return tokenResponseRes;
        }
        public TokenResponseRes GetToken(string ApiKey = "YOUR_API_KEY",
            string Country = "FRT", string Name = "name")

        {
            // Logs in with an API key, a country and a name. The access token from the reply
            // replaces Token, with the same no-body behaviour as RefreshToken.
            NLoginRequest login = new NLoginRequest() { ApiKey = ApiKey, Country = Country, Name = Name };
            ApiCallObject<NLoginRequest, TokenResponse> api2 = new ApiCallObject<NLoginRequest, TokenResponse>()
            {
                BodyToSend = login,
                Method = HttpMethod.Post,
                Route = "/auth/login",

            };
            var ret = CallAPI(api2);
            TokenResponse res = ret.BodyToReceive;
            Token = res.accessToken;
            TokenResponseRes tokenResponseRes = new TokenResponseRes() { tokenResponse = res, status = ret.StatusCode.ToString(), message = ret.Message };
            
            return tokenResponseRes;
        }

        /// <summary>
        /// Returns articles as LstPfWG items, the same shape GetArticleGroups returns.
        /// </summary>
        public LstPfWG? GetArticles()
        {
            BaseApiObject iobjSend = new BaseApiObject();
            ApiCallObject<BaseApiObject, LstPfWG> api = new ApiCallObject<BaseApiObject, LstPfWG>()
            {
                BodyToSend = iobjSend,
                Method = HttpMethod.Get,
                Route = "/PressFlow/Articles",

            };
            var ret = CallAPI(api);
            return ret.BodyToReceive;
        }

        public LstPfWG? GetArticleGroups()
        {
            BaseApiObject iobjSend = new BaseApiObject();
            ApiCallObject<BaseApiObject, LstPfWG> api = new ApiCallObject<BaseApiObject, LstPfWG>()
            {
                BodyToSend = iobjSend,
                Method = HttpMethod.Get,
                Route = "/PressFlow/ArticleGroups",

            };
            var ret = CallAPI(api);
            return ret.BodyToReceive;
        }
        /// <summary>
        /// Price lists come back as LstPf, the same short item shape used for services, service
        /// groups and reserves.
        /// </summary>
        public LstPf? GetPriceLists()
        {
            BaseApiObject iobjSend = new BaseApiObject();
            ApiCallObject<BaseApiObject, LstPf> api = new ApiCallObject<BaseApiObject, LstPf>()
            {
                BodyToSend = iobjSend,
                Method = HttpMethod.Get,
                Route = "/PressFlow/PriceLists",

            };
            var ret = CallAPI(api);
            return ret.BodyToReceive;
        }
       
        /// <summary>
        /// id goes into the route, so id 12 requests /PressFlow/PriceLists/12. The full price list
        /// is returned as PFPriceListRes.
        /// </summary>
        public PFPriceListRes? GetPriceList(int id)
        {
            BaseApiObject iobjSend = new BaseApiObject();
            ApiCallObject<BaseApiObject, PFPriceListRes> api = new ApiCallObject<BaseApiObject, PFPriceListRes>()
            {
                BodyToSend = iobjSend,
                Method = HttpMethod.Get,
                Route = $"/PressFlow/PriceLists/{id}",

            };
            var ret = CallAPI(api);
            return ret.BodyToReceive;
        }


        public LstPf? GetServices()
        {
            BaseApiObject iobjSend = new BaseApiObject();
            ApiCallObject<BaseApiObject, LstPf> api = new ApiCallObject<BaseApiObject, LstPf>()
            {
                BodyToSend = iobjSend,
                Method = HttpMethod.Get,
                Route = $"/PressFlow/Services",

            };
            var ret = CallAPI(api);
            return ret.BodyToReceive;
        }
        public LstPf? GetServiceGroups()
        {
            BaseApiObject iobjSend = new BaseApiObject();
            ApiCallObject<BaseApiObject, LstPf> api = new ApiCallObject<BaseApiObject, LstPf>()
            {
                BodyToSend = iobjSend,
                Method = HttpMethod.Get,
                Route = $"/PressFlow/ServiceGroups",

            };
            var ret = CallAPI(api);
            return ret.BodyToReceive;
        }
        public LstPf? GetReserves()
        {
            BaseApiObject iobjSend = new BaseApiObject();
            ApiCallObject<BaseApiObject, LstPf> api = new ApiCallObject<BaseApiObject, LstPf>()
            {
                BodyToSend = iobjSend,
                Method = HttpMethod.Get,
                Route = $"/PressFlow/Reserves",

            };
            var ret = CallAPI(api);
            return ret.BodyToReceive;
        }
    }

    /// <summary>
    /// Adds the System.Text.Json serialize and deserialize members to PFPriceList; GetPriceList
    /// uses it as its response type, as the catalog calls use LstPf.
    /// </summary>
    public class PFPriceListRes : PFPriceList, IBaseApiObject
    {
        public string Serialize()
        {
            var strRes = JsonSerializer.Serialize(this, GetType());
            return strRes;
        }

        public T? Deserialize<T>(string strObj)
        {
            return JsonSerializer.Deserialize<T?>(strObj);
        }
        public static T? Deserializes<T>(string strObj)
        {
            return JsonSerializer.Deserialize<T?>(strObj);
        }
    }
}
