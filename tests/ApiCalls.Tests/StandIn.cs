namespace ApiCalls.Tests;

/// <summary>The stubs/ stand-in program, started once for the whole test run on a free loopback port.</summary>
static class StandIn
{
    static readonly Lazy<string> url = new(() =>
    {
        var app = StubServer.Build(["--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning"]);
        app.StartAsync().GetAwaiter().GetResult();
        return app.Urls.First();
    });

    public static string Url => url.Value;
}
