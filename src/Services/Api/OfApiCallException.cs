/*
 * Carries the numeric HTTP status and its name alongside the message, so a caller can act on a
 * failed call from the exception alone. CreateTask throws it with CallAPI's combined message.
 */
using System;

namespace _obmerix.ApiCalls.Services.Api;

public class OfApiCallException : Exception
{
    public OfApiCallException(int statusCode, string status, string message) : base(message)
    {
        StatusCode = statusCode;
        Status = status;
    }

    public int StatusCode { get; }
    public string Status { get; }
}
