using System;
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;
using _obmerix.ApiCalls.Models.OnFleet;
using _obmerix.ApiCalls.Models.Api;
using _obmerix.Utils.Extensions;

namespace _obmerix.ApiCalls.Services.Api;

/// <summary>
/// Authenticates with HTTP Basic, using the token as the user name and an empty password.
/// </summary>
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
        // Set on each request message rather than on the client, so a token change takes effect
        // without rebuilding the client.
        msg.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(this.Token + ":")));

    }


    public GetTeamCallReceive GetTeams()
    {
        var trq = new GetTeamCallSend();

        var rdogo = new ApiCallObject<GetTeamCallSend, GetTeamCallReceive>()
        {
            BodyToSend = trq,
            Method = HttpMethod.Get,

            Route = "teams"
        };

        // The request object is returned unchanged if CallAPI throws. Its BodyToReceive is then
        // null, so callers get null on a network failure and an empty object on an HTTP error.
        var rsogo = rdogo;

        try
        {
            rsogo = CallAPI(rdogo);
        }
        catch (Exception ex)
        {
        }

        return rsogo.BodyToReceive;
    }

    public OfDestination GetDestination(string sid)
    {
        var trq = new BaseApiObject();

        var rdogo = new ApiCallObject<BaseApiObject, OfDestination>()
        {
            BodyToSend = trq,
            Method = HttpMethod.Get,

            Route = "destinations/" + sid
        };

        var rsogo = rdogo;

        try
        {
            rsogo = CallAPI(rdogo);
        }
        catch (Exception ex)
        {
        }

        return rsogo.BodyToReceive;
    }

    public OfDestination CreateDestination(OfDestinationShort dest)
    {
        var rdogo = new ApiCallObject<OfDestinationShort, OfDestination>()
        {
            BodyToSend = dest,
            Method = HttpMethod.Post,

            Route = "destinations"
        };

        var rsogo = rdogo;

        try
        {
            rsogo = CallAPI(rdogo);
        }
        catch (Exception ex) { }

        return rsogo.BodyToReceive;
    }

    public BaseApiObjectRes? TestAuthKey()
    {
        var rdogo = new ApiCallObject<BaseApiObject, BaseApiObjectRes>()
        {
            BodyToSend = null,
            Method = HttpMethod.Get,
            Route = "auth/test",
            QueryStringParams = ""
        };

        var rsogo = rdogo;

        try
        {
            rsogo = CallAPI(rdogo);
        }
        catch (Exception ex)
        { }

        return rsogo.BodyToReceive;
    }

    public OfWorker? GetWorker(string wid)
    {
        var rdogo = new ApiCallObject<BaseApiObject, OfWorker>()
        {
            BodyToSend = null,
            Method = HttpMethod.Get,
            Route = "workers/" + wid,
            QueryStringParams = "?filter=id,name,phone"
        };

        var rsogo = rdogo;

        try
        {
            rsogo = CallAPI(rdogo);
        }
        catch (Exception ex)
        {
        }

        return rsogo.BodyToReceive;
    }

    public OfOrganization? GetOrganization()
    {
        var rdogo = new ApiCallObject<BaseApiObject, OfOrganization>()
        {
            BodyToSend = new BaseApiObject(),
            Method = HttpMethod.Get,
            Route = "organization"
        };

        var rsogo = rdogo;

        try
        {
            rsogo = CallAPI(rdogo);
        }
        catch (Exception ex)
        { }

        return rsogo.BodyToReceive;
    }

    public OfTasks? GetTasks(DateTime startDate)
    {
        // Converts the start date to Unix epoch milliseconds for the from filter. A value already
        // in the query string means QueryStringParams must stay empty.
        var dtms = startDate.ToUnixTimeMillisec();

        var rdogo = new ApiCallObject<BaseApiObject, OfTasks>()
        {
            BodyToSend = new BaseApiObject(),
            Method = HttpMethod.Get,
            Route = $"tasks/all?from={dtms}"
        };

        var rsogo = rdogo;

        try
        {
            rsogo = CallAPI(rdogo);
        }
        catch (Exception ex)
        {
        }

        return rsogo.BodyToReceive;
    }

    public OfTask? GetTask(string TaskId)
    {
        var rdogo = new ApiCallObject<BaseApiObject, OfTask>()
        {
            BodyToSend = new BaseApiObject(),
            Method = HttpMethod.Get,
            Route = "tasks/" + TaskId
        };

        var rsogo = rdogo;

        try
        {
            rsogo = CallAPI(rdogo);
        }
        catch (Exception ex)
        { }

        return rsogo.BodyToReceive;
    }

    /// <summary>
    /// Unlike the other calls, this one surfaces failures: transport errors are rethrown and HTTP
    /// errors become OfApiCallException.
    /// </summary>
    public OfTask CreateTask(OfTaskCreate tcre)
    {
        var rdogo = new ApiCallObject<OfTaskCreate, OfTask>()
        {
            BodyToSend = tcre,
            Method = HttpMethod.Post,

            Route = "tasks"
        };

        var rsogo = rdogo;

        try
        {
            rsogo = CallAPI(rdogo);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        if (rsogo.IsError)
            throw new OfApiCallException(rsogo.StatusCode, rsogo.Status, rsogo.Message);

        return rsogo.BodyToReceive;
    }
}
