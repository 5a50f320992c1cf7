/*
 * Calls an order API with bearer tokens. Construction logs in at once through GetToken with
 * built-in credentials, then assigns the returned token, which rebuilds the shared client with a
 * bearer header. It then passes the token to OnNewToken. The login reply is also kept in a field,
 * and the order update methods re-apply its token to the client's Authorization header before each
 * call. All other methods swallow exceptions from CallAPI and return whatever BodyToReceive holds;
 * GetToken does not.
 */
using _obmerix.ApiCalls.Models.Api;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using _obmerix.ApiCalls.Models.Osiris;
using _obmerix.Utils;
namespace _obmerix.ApiCalls.Services.Api;

public class OsirisApiService : BaseApiService
{
    /// <summary>
    /// Holds the last login reply. CallUpdateOrder and UpdateOrderStatus read its payload token, so
    /// GetToken must have run first.
    /// </summary>
    private OsiLoginRec login;
   


    public OsirisApiService(string token,
        string baseUrlAddress,
        Action<string> OnNewToken) : base(token, baseUrlAddress,
            "ApiFActory2net8 HttpClient",
            "application/json")
    {
        ApiUtils.GetJwtTokenExp(token);

        // The login goes out on the client built in the base constructor: with a bearer of the
        // passed token if that token is non-blank, otherwise with an empty bearer.
        var lrec = GetToken("admin@service.example", "YOUR_PASSWORD");
        // Replacing the token disposes the client used for the login and builds one with the new
        // bearer header.
        this.Token = lrec.payload.token;

        OnNewToken?.Invoke(this.Token);
    }

    protected override void AddCustomHeaders(HttpClient myclient)
    {
        base.AddCustomHeaders(myclient);
        myclient.DefaultRequestHeaders.Add("Authorization", $"Bearer {this.Token}");

    }

    /// <summary>
    /// The reply is deserialized as OsiEndOfProdRec and returned through its BaseOsiRes type. The
    /// route keeps a trailing slash after the order id.
    /// </summary>
    public BaseOsiRes CallEndOfProd(int orderId,string ordStatus= "awaitingDelivery")
    {
        var callObject = new ApiCallObject<OsiEndOfProdSend, OsiEndOfProdRec>
        {
            BodyToSend = new OsiEndOfProdSend()
            {
                ordStatus= ordStatus
            },
            Method = HttpMethod.Post,
            Route = $"/osiris/EndOfProdOrder/{orderId}/",
        };

        var callResult = callObject;

        try
        {
            callResult = CallAPI(callObject);
        }
        catch (Exception ex)
        {
        }

        return callResult.BodyToReceive;
    }


    public OsiLoginRec GetToken(string Email= "admin@service.example", string Password= "YOUR_PASSWORD")
    {
        var callObject = new ApiCallObject<OsiLoginSend, OsiLoginRec>()
        {
            BodyToSend = new OsiLoginSend()
            {
                email= Email,
                password= Password
            },
           
            Method = HttpMethod.Post,
            Route = "/login"

        };


        // This call is not wrapped in a try, so its exceptions propagate, including out of the
        // constructor.
        var callResult = CallAPI(callObject);

        // Stored without checking IsError, so after an HTTP error it is the empty object CallAPI
        // created.
        this.login= callResult.BodyToReceive;
          
        return this.login;
    }

    public BaseOsiRes CallUpdateOrder(OsiOrderUpdateSend updateOrder)
    {
        var callObject = new ApiCallObject<OsiOrderUpdateSend, BaseOsiRes>
        {
            BodyToSend = updateOrder,
            Method = HttpMethod.Put,
            Route = $"/order_details/order/{updateOrder.orderId}",
            AddCustomParams =(hCli) =>
            {
                // This runs on the shared client, so the Authorization value stays for later
                // calls. It takes the token from the last login, not from Token.
                hCli.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", login .payload.token);
            }
        };

        var callResult = callObject;

        try
        {
            callResult = CallAPI(callObject);
        }
        catch (Exception ex)
        {
        }

        var response = callResult.BodyToReceive;

        return response;
    }
    /// <summary>
    /// Follows the same flow as CallUpdateOrder, but the order id comes from the argument rather
    /// than the body, and the status's Caption is sent as ordStatus.
    /// </summary>
    public BaseOsiRes UpdateOrderStatus(int ExtOrderId, EOrdStat stat)
    {
        var callObject = new ApiCallObject<OsiOrderStatusUpdateSend, BaseOsiRes>()
        {
            BodyToSend = new OsiOrderStatusUpdateSend()
            {
                ordStatus = stat.Caption
            },
            Method = HttpMethod.Put,
            Route = $"/order/order_status/{ExtOrderId}",
            AddCustomParams = (hCli) =>
            {
                hCli.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", login.payload.token);
            }
        };

        var callResult = callObject;

        try
        {
            callResult = CallAPI(callObject);
        }
        catch (Exception ex)
        {
        }

        var response = callResult.BodyToReceive;

        return response;
    }
}
