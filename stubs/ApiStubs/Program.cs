// Stand-in for the remote APIs that the library calls and that can't be reached here: one
// ASP.NET Core program serving each API under its own path prefix, its data kept in memory.
// Start it with: dotnet run --project stubs/ApiStubs -- --urls http://127.0.0.1:5080

StubServer.Build(args).Run();

public static class StubServer
{
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        // Replies carry the property names exactly as the library's models declare them.
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
        var app = builder.Build();
        app.MapFactory();
        app.MapOnFleet();
        app.MapOsiris();
        app.MapBusinessCentral();
        return app;
    }
}
