// Stand-in for Business Central's OData and API endpoints, served under /bc for one tenant,
// environment and company: vendors (the shops), customers and cards kept in memory.
using System.Text.Json;
using System.Text.RegularExpressions;
using _obmerix.ApiCalls.Models.BusinessCentral;

/// <summary>
/// Maps Business Central-style endpoints under /bc onto in-memory vendors, customers, card balances
/// and transactions. A group filter checks the bearer header and the tenant, environment and
/// company before any handler runs, and CreateTransaction debits the card by the summed service
/// points.
/// </summary>
public static class BusinessCentralStub
{
    public const string Tenant = "stub-tenant", Environment = "sandbox", Company = "stub-company";

    /// <summary>The body that BusinessCentralService.CreateTransaction sends.</summary>
    record CreateBody(string transactionDate, string transactionTime, string itemsJson, string vendorNo, string cardNo, string comment, string ticketNo);

    static IResult OData(object value) => Results.Json(new Dictionary<string, object> { ["@odata.context"] = "$metadata", ["value"] = value });
    static IResult Error(int status, string code, string message) => Results.Json(new { error = new ODataError { code = code, message = message } }, statusCode: status);

    /// <summary>Applies an OData "$filter=prop eq 'value'" (quotes doubled in the value) to the items.</summary>
    static IResult Filtered<T>(IEnumerable<T> items, string filter)
    {
        if (filter == null) return OData(items);
        // Only one equality on one property is understood here, and anything else gives 400,
        // whereas Business Central's OData $filter also takes and/or, other comparisons and
        // functions.
        var match = Regex.Match(filter, @"^\s*(\w+) eq '(.*)'\s*$");
        var property = match.Success ? typeof(T).GetProperty(match.Groups[1].Value) : null;
        if (property == null) return Error(400, "BadRequest", $"Unsupported filter {filter}");
        var value = match.Groups[2].Value.Replace("''", "'");
        return OData(items.Where(i => property.GetValue(i)?.ToString() == value).ToList());
    }

    public static void MapBusinessCentral(this WebApplication app)
    {
        var vendors = new List<BCShopGetItem>
        {
            new() { no = "V0001", name = "Pressing Oberkampf", city = "Paris", postCode = "75011", cfc5AS5ASecID = "S-011" },
            new() { no = "V0002", name = "L'Atelier d'Anne", city = "Lyon", postCode = "69002", cfc5AS5ASecID = "S-069" },
        };
        var customers = new List<OdCompany>
        {
            new() { no = "C0001", name = "Hotel Lutetia", city = "Paris", postCode = "75006" },
            new() { no = "C0002", name = "Clinique du Parc", city = "Lyon", postCode = "69006" },
            new() { no = "C0003", name = "Opera Bastille", city = "Paris", postCode = "75012" },
        };
        var cards = new Dictionary<string, int> { ["FR1234567895"] = 500, ["FR1111111111"] = 300, ["[FR123456789E"] = 1000 };
        var services = new List<BCTransactServiceValid>
        {
            new() { categoryCode = "CLOTHES", itemCode = "SHIRT", serviceCode = "DRYCLEAN", serviceDescription = "Dry cleaning", pointNos = 10, unitPrice = 4.5, @default = true },
            new() { categoryCode = "HOUSEHOLD", itemCode = "DUVET", serviceCode = "WASH", serviceDescription = "Washing", pointNos = 40, unitPrice = 19.9 },
        };
        var transactions = new List<CreateBody>();
        var cardCheck = new BctCardTypeCheck();

        var bc = app.MapGroup("/bc/{tenant}/{environment}").AddEndpointFilter(async (ctx, next) =>
        {
            var request = ctx.HttpContext.Request;
            var company = request.Query["company"].FirstOrDefault() ?? (string)request.RouteValues["company"];
            var auth = request.Headers.Authorization.ToString();
            // Any non-empty bearer token passes here, while Business Central itself validates the
            // token.
            if (!auth.StartsWith("Bearer ") || auth.Length == "Bearer ".Length)
                return Error(401, "Authentication_InvalidCredentials", "A bearer token is needed");
            if ((string)request.RouteValues["tenant"] != Tenant || (string)request.RouteValues["environment"] != Environment || company != Company)
                return Error(404, "BadRequest_NotFound", $"Unknown company {company}");
            return await next(ctx);
        });

        bc.MapPost("/ODataV4/PressingTransactionValidator_ValidateTransactionPrerequisites", (BCTransactionValidatorParams sent) =>
        {
            var vendor = vendors.FirstOrDefault(v => v.no == sent.vendorNo);
            var cardType = cardCheck.GetCardType(sent.cardNo);
            if (vendor == null) return Error(400, "Internal_UnknownVendor", $"Unknown vendor {sent.vendorNo}");
            if (cardType == null) return Error(400, "Internal_InvalidCard", $"Invalid card {sent.cardNo}");
            lock (cards)
                return OData(JsonSerializer.Serialize(new BCTransactionValidated
                {
                    transactionNo = "", vendorNo = vendor.no, payToVendorNo = vendor.no, cardType = cardType.ToString(),
                    pointsBalance = cards.GetValueOrDefault(sent.cardNo), service = services,
                }));
        });
        bc.MapPost("/ODataV4/PressingTransactionValidator_CreateTransaction", (CreateBody sent) =>
        {
            if (vendors.All(v => v.no != sent.vendorNo)) return Error(400, "Internal_UnknownVendor", $"Unknown vendor {sent.vendorNo}");
            var items = JsonSerializer.Deserialize<ItemsJson>(sent.itemsJson ?? "{}");
            lock (cards)
            {
                if (!cards.ContainsKey(sent.cardNo ?? "")) return Error(400, "Internal_UnknownCard", $"Unknown card {sent.cardNo}");
                cards[sent.cardNo] -= items.items.SelectMany(i => i.services).Sum(s => s.serviceQuantity * s.unitPoints);
                transactions.Add(sent);
                return OData($"TR{transactions.Count:D6}");
            }
        });
        bc.MapGet("/api/calliope/gartedex/v1.0/companies({company})/vendors", (HttpRequest request) => Filtered(vendors, request.Query["$filter"].FirstOrDefault()));
        bc.MapGet("/api/calliope/gartedex/v1.0/companies({company})/customers", (HttpRequest request) => Filtered(customers, request.Query["$filter"].FirstOrDefault()));
    }
}
