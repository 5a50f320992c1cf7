/*
 * Holds one shared HttpClient per service and sends typed JSON requests through it. CallAPI
 * serializes the call object's body in camelCase and sends it synchronously to BaseUrlAddress +
 * Route + QueryStringParams. It writes either the deserialized reply or the error details back
 * into the same call object. Subclasses shape requests through AddCustomHeaders for headers fixed
 * on the client, AddCustomeMessageHeaders for headers set per request, and GetContent for the
 * body. Assigning a non-blank Token replaces the client, so client-level headers reflect the
 * values current at that moment.
 */
using _obmerix.ApiCalls.Models.Api;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace _obmerix.ApiCalls.Services.Api;

public class BaseApiService
{
    protected HttpClient client;
    private string _Token;

    /// <summary>
    /// AddCustomHeaders is virtual and runs from here, through the Token setter or GetHttpClient,
    /// before any derived constructor body. Overrides therefore see derived fields that the derived
    /// constructor has not yet set.
    /// </summary>
    public BaseApiService(string token, string baseUrlAddress, string userAgent = "ApiFactory2net8HttpClient", string contentType = "application/json")
    {
        this.UserAgent = userAgent;
        this.ContentType = contentType;
        this.BaseUrlAddress = baseUrlAddress;
        this.Token = token;
        // The Token setter has already built a client for a non-blank token; this builds one for a
        // blank token, so the client is never null.
        client ??= GetHttpClient();
    }

    public string Token { get { return _Token; }
        set
        {
            this._Token = value;
            // Blank or whitespace tokens keep the current client and its old headers; otherwise the
            // old client is released for the new one.
            if(!string.IsNullOrWhiteSpace(value))
            {
                client?.Dispose();
                client= GetHttpClient();
            }
            
        }
    }

    public string UserAgent { get; set; }
    public string ContentType { get; set; }
    public string BaseUrlAddress { get; set; }

    protected virtual HttpClient GetHttpClient()
    {
        var client = new HttpClient();
        AddCustomHeaders(client);
        return client;
    }

    protected virtual void AddCustomHeaders(HttpClient myclient)
    {
        var MimeType = "application/json";
        myclient.DefaultRequestHeaders.Accept.Add(
            new MediaTypeWithQualityHeaderValue(MimeType));

        myclient.DefaultRequestHeaders.Add("User-Agent", this.UserAgent);

    }

    protected virtual HttpContent GetContent(string payload)
    {
        var rst = new StringContent(payload, Encoding.UTF8, "application/json");
        return rst;
    }

    protected virtual void AddCustomeMessageHeaders(HttpRequestMessage msg)
    {

    }

    public ApiCallObject<S, R> CallAPI<S, R>(ApiCallObject<S, R> callObject) where S : IBaseApiObject, new()
                                                                          where R : IBaseApiObject, new()
    {
        // This runs against the shared client, so anything it changes on DefaultRequestHeaders
        // stays in place for every later call.
        callObject.AddCustomParams?.Invoke(client);

        var jsonToSend = "";

        if (callObject.BodyToSend != null)
        {
            JsonSerializerOptions opts = new() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase, WriteIndented = true };
            jsonToSend = JsonSerializer.Serialize(callObject.BodyToSend, opts);
        }

        // The parts are joined with no separator, so either Route must begin with a slash or the
        // base address must end with one. For example, a base ending in "/" plus "workers/" + id +
        // "?filter=id,name,phone".
        using var Msg = new HttpRequestMessage(callObject.Method, this.BaseUrlAddress + callObject.Route + callObject.QueryStringParams);

        AddCustomeMessageHeaders(Msg);

        // Content is attached even when jsonToSend is empty, so GET requests also carry an empty
        // application/json body.
        Msg.Content = GetContent(jsonToSend);

        using var res = client.Send(Msg);
        if (res.IsSuccessStatusCode)
        {
            var result = "";
            using (var reader = new System.IO.StreamReader(res.Content.ReadAsStream(), Encoding.UTF8))
            {
                result = reader.ReadToEnd();
            }
            // Default options match property names case-sensitively, unlike the camelCase naming
            // used for sending. StatusCode, Status and IsError are left untouched on success.
            callObject.BodyToReceive = JsonSerializer.Deserialize<R>(result);

        }
        else
        {
            var result = "";
            using (var reader = new System.IO.StreamReader(res.Content.ReadAsStream(), Encoding.UTF8))
            {
                result = reader.ReadToEnd();
            }
            // A missing body is replaced by an empty R, so a caller reading BodyToReceive after an
            // error gets an object instead of null.
            if (callObject.BodyToReceive == null)
                callObject.BodyToReceive = new();

            callObject.Status = res.StatusCode.ToString();

            callObject.StatusCode = (int)res.StatusCode;

            var aut = res.Headers.WwwAuthenticate.ToList().FirstOrDefault();
            var dto = aut?.Parameter ?? "";

            // Message joins the reason phrase, the response body and the first WWW-Authenticate
            // parameter with CRLF. With no such header, the last part is empty.
            callObject.Message = res.ReasonPhrase + "\r\n" + result + "\r\n" + dto;
            callObject.IsError = true;
        }

        return callObject;
    }
}
