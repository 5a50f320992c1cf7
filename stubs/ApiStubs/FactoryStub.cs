// Stand-in for the factory / PressFlow web API, served under /factory: sign-in with API keys,
// token refresh, the PressFlow catalogue and update releases, all kept in memory.
using _obmerix.ApiCalls.Models.Base;
using _obmerix.ApiCalls.Models.PressingFlow;
using _obmerix.ApiCalls.Models.Update;

/// <summary>
/// Maps the factory API under /factory onto in-memory API keys, token sessions, PressFlow catalogue
/// lists and releases. Sign-in with a key that is in date issues an access token for one hour and a
/// refresh token for one day. A refresh consumes the session it names and issues a new pair, and
/// the PressFlow group answers only requests that bear a live access token of a current session.
/// </summary>
public static class FactoryStub
{
    /// <summary>API keys that the stand-in knows; the expired one is refused at sign-in.</summary>
    public const string DemoKey = "stub-factory-key-frt", ExpiredKey = "stub-factory-key-expired";

    public static void MapFactory(this WebApplication app)
    {
        var now = DateTime.UtcNow;
        var keys = new List<ApiKeyMem>
        {
            new() { ID = 1, KeyValue = DemoKey, Country = "FRT", Role = "shop", StartDate = now.AddDays(-1), EndDate = now.AddYears(1) },
            new() { ID = 2, KeyValue = ExpiredKey, Country = "FRT", Role = "shop", StartDate = now.AddYears(-2), EndDate = now.AddYears(-1) },
        };
        var sessions = new List<(TokenMem Access, TokenMem Refresh)>();
        var articles = new List<PFPLShortWithGroup>
        {
            new() { Codigo = 101, Name = "Shirt", CodigoGroup = 1 },
            new() { Codigo = 102, Name = "Trousers", CodigoGroup = 1 },
            new() { Codigo = 201, Name = "Duvet", CodigoGroup = 2 },
        };
        var articleGroups = new List<PFPLShortWithGroup> { new() { Codigo = 1, Name = "Clothes" }, new() { Codigo = 2, Name = "Household" } };
        var services = new List<PFPLShort> { new() { Codigo = 1, Name = "Dry cleaning" }, new() { Codigo = 2, Name = "Ironing" } };
        var serviceGroups = new List<PFPLShort> { new() { Codigo = 1, Name = "Cleaning" } };
        var reserves = new List<PFPLShort> { new() { Codigo = 1, Name = "Stain" }, new() { Codigo = 2, Name = "Missing button" } };
        var priceLists = new List<PFPriceList>
        {
            new() { Codigo = 1, Name = "Standard", Items =
            {
                new() { CodigoPeca = 101, CodigoServico = 1, Order = 1, Value = 4.5m, Default = true, UM = "PC" },
                new() { CodigoPeca = 102, CodigoServico = 1, Order = 2, Value = 6m, Default = true, UM = "PC" },
            } },
            new() { Codigo = 2, Name = "Business", Items = { new() { CodigoPeca = 201, CodigoServico = 1, Order = 1, Value = 19.9m, UM = "PC" } } },
        };
        var actualizations = new List<Actualization>();
        var fileCount = 0;

        bool KnownKey(string value, string country = null) => keys.Any(k => k.KeyValue == value
            && (country == null || k.Country == country)
            && (k.StartDate == null || k.StartDate <= DateTime.UtcNow) && k.EndDate >= DateTime.UtcNow);
        bool Live(TokenMem token, string value) => token.TokenValue == value && token.EndDate > DateTime.UtcNow;
        TokenMem NewToken(TimeSpan life) => new() { TokenValue = Convert.ToHexString(Guid.NewGuid().ToByteArray()), StartDate = DateTime.UtcNow, EndDate = DateTime.UtcNow + life };
        IResult Refused(string why) => Results.Json(new ErrorWebResponse("invalid_grant", why), statusCode: 401);
        IResult Issue()
        {
            (TokenMem Access, TokenMem Refresh) session = (NewToken(TimeSpan.FromHours(1)), NewToken(TimeSpan.FromDays(1)));
            lock (sessions) sessions.Add(session);
            return Results.Json(new TokenResponse { accessToken = session.Access.TokenValue, refreshToken = session.Refresh.TokenValue });
        }

        var factory = app.MapGroup("/factory");
        factory.MapPost("/auth/login", (NLoginRequest login) =>
            KnownKey(login.ApiKey, login.Country) ? Issue() : Refused("Unknown or expired API key"));
        factory.MapPost("/auth/Refresh", (TokenResponse old) =>
        {
            lock (sessions)
                if (sessions.RemoveAll(s => Live(s.Refresh, old.refreshToken)) == 0)
                    return Refused("Unknown or already used refresh token");
            return Issue();
        });

        var pressFlow = factory.MapGroup("/PressFlow").AddEndpointFilter(async (ctx, next) =>
        {
            var headers = ctx.HttpContext.Request.Headers;
            var token = headers.Authorization.ToString();
            token = token.StartsWith("Bearer ") ? token["Bearer ".Length..] : token;
            bool authorized;
            lock (sessions) authorized = sessions.Any(s => Live(s.Access, token));
            if (headers.TryGetValue("X_API_KEY", out var key) && !KnownKey(key)) authorized = false;
            return authorized ? await next(ctx) : Refused("A live token is needed");
        });
        pressFlow.MapGet("/Articles", () => articles);
        pressFlow.MapGet("/ArticleGroups", () => articleGroups);
        pressFlow.MapGet("/PriceLists", () => priceLists.Select(p => new PFPLShort { Codigo = p.Codigo, Name = p.Name }));
        pressFlow.MapGet("/PriceLists/{id:int}", (int id) =>
            priceLists.FirstOrDefault(p => p.Codigo == id) is { } list ? Results.Json(list) : Results.NotFound());
        pressFlow.MapGet("/Services", () => services);
        pressFlow.MapGet("/ServiceGroups", () => serviceGroups);
        pressFlow.MapGet("/Reserves", () => reserves);

        factory.MapPost("/Update/Actualization", (HttpRequest request, Actualization at) =>
        {
            if (!KnownKey(request.Headers["X-API-KEY"])) return Refused("Unknown API key");
            lock (actualizations)
            {
                at.ID = actualizations.Count + 1;
                foreach (var file in at.Files)
                {
                    file.ID = ++fileCount;
                    file.IdActualization = at.ID;
                }
                actualizations.Add(at);
            }
            return Results.Json(at);
        });
    }
}
