/*
 * Posts an Actualization as JSON to the Update/Actualization endpoint with an X-API-KEY header and
 * returns the server's reply, deserialized. A new WebClient is opened for each call, so nothing is
 * shared between calls.
 */
using _obmerix.ApiCalls.Models.Api;
using _obmerix.ApiCalls.Models.Update;
using System;
using System.Net;

namespace _obmerix.ApiCalls.Services.Api;

public class ApiFact2net8VersionService
{
    public string BaseUrlAddress { get; }
    public string X_API_KEY { get; }
    public string UserAgent { get; }

    public ApiFact2net8VersionService(string baseUrlAddress, string x_API_key, string userAgent = "VersionCreator")
    {
        BaseUrlAddress = baseUrlAddress;
        X_API_KEY = x_API_key;
        UserAgent= userAgent;
    }


    public Actualization CreateActualization(Actualization at)
    {
        Actualization? ats = null;
        using var client = new WebClient();
        client.Headers.Add("Content-Type", "application/json");
        client.Headers.Add("X-API-KEY", X_API_KEY);
        var url = BaseUrlAddress + "/Update/Actualization";

        try
        {
            // UploadString sends a POST and throws a WebException on a non-success status. That
            // exception propagates, so the return below is reached only after a successful
            // response.
            var uploadstring= client.UploadString(url, at.Serialize());
            ats= BaseApiObject.Deserializes<Actualization>(uploadstring);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return ats;

    }




}
