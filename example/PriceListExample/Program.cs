// Signs in to the factory API and prints its price lists and the items of the first one.
// Usage: dotnet run --project example/PriceListExample -- <base address> [api key]
using _obmerix.ApiCalls.Services.Api;

var baseAddress = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/factory";
var apiKey = args.Length > 1 ? args[1] : "stub-factory-key-frt"; // a key the stand-in in stubs/ knows

var service = new PressFlow5netApiService(baseAddress);
var login = service.GetToken(apiKey);
if (login.tokenResponse.accessToken == null)
{
    Console.WriteLine($"Sign-in refused: {login.status} {login.message}");
    return 1;
}

var lists = service.GetPriceLists();
foreach (var list in lists)
    Console.WriteLine($"{list.Codigo} {list.Name}");

var first = service.GetPriceList(lists[0].Codigo);
Console.WriteLine($"Items of {first.Name}:");
foreach (var item in first.Items)
    Console.WriteLine($"  article {item.CodigoPeca}, service {item.CodigoServico}: {item.Value} {item.UM}");
return 0;
