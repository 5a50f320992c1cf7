/*
 * Exercises the factory clients against FactoryStub's /factory endpoints: sign-in with an API key,
 * refresh, PressFlow catalogue calls that need a live access token, and release numbering.
 * Sessions and releases outlive each test, so assertions check relations, such as a refreshed
 * token differing or ids being positive and distinct, rather than fixed counts.
 */
using System.Net;
using _obmerix.ApiCalls.Models.Api;
using _obmerix.ApiCalls.Models.Update;
using _obmerix.ApiCalls.Services.Api;

namespace ApiCalls.Tests;

public class FactoryApiTests
{
    static readonly string Factory = StandIn.Url + "/factory";

    static ApiCallObject<BaseApiObject, LstPfWG> ArticlesCall() =>
        new() { BodyToSend = new(), Method = HttpMethod.Get, Route = "/PressFlow/Articles" };

    [Fact]
    public void BaseServiceSignsInAndRefreshes()
    {
        var service = new ApiFact2net8BaseService(Factory);
        var refused = service.GetToken("no-such-key");
        Assert.Equal("401", refused.status);
        Assert.Null(refused.tokenResponse.accessToken);
        // There is no token yet, so the PressFlow filter answers 401 and the call is flagged as an
        // error.
        Assert.True(service.CallAPI(ArticlesCall()).IsError);

        var first = service.GetToken(FactoryStub.DemoKey).tokenResponse;
        Assert.NotEmpty(service.CallAPI(ArticlesCall()).BodyToReceive);

        // A refresh removes the whole session the refresh token belongs to and issues a new pair,
        // so offering the first refresh token a second time finds nothing and gives 401.
        var second = service.RefreshToken(first.refreshToken).tokenResponse;
        Assert.NotEqual(first.accessToken, second.accessToken);
        Assert.NotEmpty(service.CallAPI(ArticlesCall()).BodyToReceive);
        Assert.Equal("401", service.RefreshToken(first.refreshToken).status);
    }

    [Fact]
    public void PressFlowServiceSignsInAndRefreshes()
    {
        var service = new PressFlow5netApiService(Factory);
        // ExpiredKey's end date lies a year back, so KnownKey rejects it.
        var expired = service.GetToken(FactoryStub.ExpiredKey);
        Assert.Equal("401", expired.status);
        Assert.Null(expired.tokenResponse.accessToken);

        var first = service.GetToken(FactoryStub.DemoKey).tokenResponse;
        Assert.NotNull(first.accessToken);
        var second = service.RefreshToken(first.refreshToken).tokenResponse;
        Assert.Equal(second.accessToken, service.Token);
        Assert.NotEmpty(service.GetServices());
        Assert.Equal("401", service.RefreshToken(first.refreshToken).status);
    }

    [Fact]
    public void CatalogueNeedsAToken()
    {
        var service = new PressFlow5netApiService(Factory);
        // Before sign-in the call is refused, and the service returns an empty list instead of
        // throwing.
        Assert.Empty(service.GetArticles());

        service.GetToken(FactoryStub.DemoKey);
        Assert.Contains(service.GetArticles(), a => a.Name == "Shirt" && a.CodigoGroup == 1);
        Assert.Contains(service.GetArticleGroups(), g => g.Name == "Clothes");
        var lists = service.GetPriceLists();
        ((LstPf)lists.Clone()).Clear();
        Assert.Equal(new[] { "Standard", "Business" }, lists.Select(l => l.Name));
        var list = service.GetPriceList(lists[0].Codigo);
        Assert.Equal("Standard", list.Name);
        Assert.Equal(new[] { 4.5m, 6m }, list.Items.Select(i => i.Value));
        // An unknown id gets 404 from the stub, yet the service still returns a price list object,
        // with Name null.
        Assert.Null(service.GetPriceList(999).Name);
    }

    [Fact]
    public void FactoryServiceSendsTokenAndApiKey()
    {
        var token = new PressFlow5netApiService(Factory).GetToken(FactoryStub.DemoKey).tokenResponse.accessToken;

        // FactoryApiService sends both the token and the key; a key header that names an unknown
        // key would make the PressFlow filter refuse even a live token.
        var answered = new FactoryApiService(token, FactoryStub.DemoKey, Factory).CallAPI(ArticlesCall());

        Assert.False(answered.IsError, answered.Message);
        Assert.Equal(3, answered.BodyToReceive.Count);
    }

    [Fact]
    public void CreateActualizationNumbersReleaseAndFiles()
    {
        var release = new Actualization
        {
            Date = DateTime.UtcNow, IdProject = 3, AppVersion = "5.2.0", MainApp = "Shop.exe",
            Files = { new() { FileName = "Shop.exe", Version = "5.2.0" }, new() { FileName = "Shop.dll", Version = "5.2.0" } }
        };

        var stored = new ApiFact2net8VersionService(Factory, FactoryStub.DemoKey).CreateActualization(release);

        Assert.True(stored.ID > 0);
        Assert.All(stored.Files, f => Assert.Equal(stored.ID, f.IdActualization));
        // The stub numbers files from one counter shared by all releases, so the two files get
        // different positive ids.
        Assert.Equal(2, stored.Files.Select(f => f.ID).Where(id => id > 0).Distinct().Count());
        // An unknown X-API-KEY gets 401, which this service surfaces as a WebException.
        Assert.Throws<WebException>(() => new ApiFact2net8VersionService(Factory, "no-such-key").CreateActualization(release));
    }
}
