/*
 * Wraps a REST service whose routes have no leading slash, so BaseUrlAddress must end with one.
 * Authentication is set per request as HTTP Basic, with the token as user name and an empty
 * password, rather than on the shared client. Each method builds an ApiCallObject and hands it to
 * CallAPI. All methods except CreateTask swallow exceptions from CallAPI and return whatever
 * BodyToReceive then holds, which after an HTTP error is the empty object CallAPI created.
 * CreateTask instead rethrows, and turns an HTTP error into OfApiCallException.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;
using _obmerix.ApiCalls.Models.OnFleet;
using _obmerix.ApiCalls.Models.Api;
using _obmerix.Utils.Extensions;

namespace _obmerix.ApiCalls.Services.Api;

public class OnFleetApiService : BaseApiService
{
    public OnFleetApiService(string token,
        string baseUrlAddress,
        string UserAgent = "ApiFActory2net8 HttpClient") : base(token, baseUrlAddress, UserAgent, "application/json")
    {
            
    }

    protected override void AddCustomHeaders(HttpClient myclient)
    {
        base.AddCustomHeaders(myclient);
    }


    protected override void AddCustomeMessageHeaders(HttpRequestMessage msg)
    {
        base.AddCustomeMessageHeaders(msg);
        // For example, token "abc" becomes "abc:" and the header is "Basic YWJjOg==". Because the
        // header is set on each message, a Token change needs no client rebuild for it.
        msg.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(this.Token + ":")));

    }


    public GetTeamCallReceive GetTeams()
    {
        var trq = new GetTeamCallSend();

        var callObject = new ApiCallObject<GetTeamCallSend, GetTeamCallReceive>()
        {
            BodyToSend = trq,
            Method = HttpMethod.Get,

            Route = "teams"
        };

        // This is kept as the fallback result: if CallAPI throws, the BodyToReceive the call
        // object held before the call is returned. The same pattern repeats in the methods below.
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

    public OfDestination GetDestination(string sid)
    {
        var trq = new BaseApiObject();

        var callObject = new ApiCallObject<BaseApiObject, OfDestination>()
        {
            BodyToSend = trq,
            Method = HttpMethod.Get,

            Route = "destinations/" + sid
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

    public OfDestination CreateDestination(OfDestinationShort dest)
    {
        var callObject = new ApiCallObject<OfDestinationShort, OfDestination>()
        {
            BodyToSend = dest,
            Method = HttpMethod.Post,

            Route = "destinations"
        };

        var callResult = callObject;

        try
        {
            callResult = CallAPI(callObject);
        }
        catch (Exception ex) { }

        return callResult.BodyToReceive;
    }

    /// <summary>
    /// BodyToSend is null, so CallAPI skips serialization and the request goes out with an empty
    /// body.
    /// </summary>
    public BaseApiObjectRes? TestAuthKey()
    {
        var callObject = new ApiCallObject<BaseApiObject, BaseApiObjectRes>()
        {
            BodyToSend = null,
            Method = HttpMethod.Get,
            Route = "auth/test",
            QueryStringParams = ""
        };

        var callResult = callObject;

        try
        {
            callResult = CallAPI(callObject);
        }
        catch (Exception ex)
        { }

        return callResult.BodyToReceive;
    }

    public OfWorker? GetWorker(string wid)
    {
        // Unlike GetTasks, the query string here goes in QueryStringParams, which CallAPI appends
        // after the route.
        var callObject = new ApiCallObject<BaseApiObject, OfWorker>()
        {
            BodyToSend = null,
            Method = HttpMethod.Get,
            Route = "workers/" + wid,
            QueryStringParams = "?filter=id,name,phone"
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

    public OfOrganization? GetOrganization()
    {
        var callObject = new ApiCallObject<BaseApiObject, OfOrganization>()
        {
            BodyToSend = new BaseApiObject(),
            Method = HttpMethod.Get,
            Route = "organization"
        };

        var callResult = callObject;

        try
        {
            callResult = CallAPI(callObject);
        }
        catch (Exception ex)
        { }

        return callResult.BodyToReceive;
    }

    public OfTasks? GetTasks(DateTime startDate)
    {
        // The start date goes into the route as Unix milliseconds from the ToUnixTimeMillisec
        // extension. The query is written into Route itself rather than QueryStringParams.
        var dtms = startDate.ToUnixTimeMillisec();

        var callObject = new ApiCallObject<BaseApiObject, OfTasks>()
        {
            BodyToSend = new BaseApiObject(),
            Method = HttpMethod.Get,
            Route = $"tasks/all?from={dtms}"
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

    public OfTask? GetTask(string TaskId)
    {
        var callObject = new ApiCallObject<BaseApiObject, OfTask>()
        {
            BodyToSend = new BaseApiObject(),
            Method = HttpMethod.Get,
            Route = "tasks/" + TaskId
        };

        var callResult = callObject;

        try
        {
            callResult = CallAPI(callObject);
        }
        catch (Exception ex)
        { }

        return callResult.BodyToReceive;
    }

    public OfTask CreateTask(OfTaskCreate tcre)
    {
        var callObject = new ApiCallObject<OfTaskCreate, OfTask>()
        {
            BodyToSend = tcre,
            Method = HttpMethod.Post,

            Route = "tasks"
        };

        var callResult = callObject;

        try
        {
            callResult = CallAPI(callObject);
        }
        catch (Exception ex)
        {
            // Exceptions from CallAPI, such as network or serialization failures, reach the caller
            // here, unlike in the other methods.
            throw ex;
        }

        // CallAPI does not throw on an HTTP error, so the error is checked here and raised with
        // the status code, the status name and the combined message.
        if (callResult.IsError)
            throw new OfApiCallException(callResult.StatusCode, callResult.Status, callResult.Message);

        return callResult.BodyToReceive;
    }
}
