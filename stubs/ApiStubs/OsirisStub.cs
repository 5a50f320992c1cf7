// Stand-in for the Osiris order platform, served under /osiris: sign-in with e-mail and password
// (unsigned JWTs carrying exp), and order status and detail updates on orders kept in memory.
using System.Buffers.Text;
using System.Reflection;
using System.Text.Json;
using _obmerix.ApiCalls.Models.Osiris;

/// <summary>
/// Maps an order API under /osiris onto in-memory users, tokens, three orders and their details.
/// Login with a listed e-mail and password returns an unsigned JWT-shaped token whose payload
/// carries exp one hour ahead, and the group filter admits only a held, unexpired bearer token.
/// Order changes go through OnOrder, which locks the orders and gives 404 for an unknown id.
/// </summary>
public static class OsirisStub
{
    /// <summary>Ids of the orders that the stand-in holds.</summary>
    public static readonly int[] OrderIds = { 5001, 5002, 5003 };

    static string Base64(object part) => Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(part));
    static BaseOsiRes Answer(string message) => new() { status = "OK", message = message };

    static IResult SetStatus(OsiOrderStatusUpdateRec order, string status)
    {
        order.ordStatus = status;
        return Results.Json(Answer($"Order {order.id} status set to {status}"));
    }

    public static void MapOsiris(this WebApplication app)
    {
        // The client's constructor signs in with the e-mail and password written in it.
        var users = new List<(OsiLoginSend Login, UserData Data)>
        {
            (new() { email = "admin@service.example", password = "YOUR_PASSWORD" }, new() { id = 1, fistName = "Service", lastName = "Admin", fullName = "Service Admin", role = "admin" }),
            (new() { email = "shop@service.example", password = "shop-pass-1" }, new() { id = 2, fistName = "Shop", lastName = "Desk", fullName = "Shop Desk", role = "shop" }),
        };
        var tokens = new Dictionary<string, DateTimeOffset>();
        var orders = OrderIds.ToDictionary(id => id, id => new OsiOrderStatusUpdateRec { id = id, ordNum = $"ORD-{id}", ordDate = DateTime.UtcNow, ordStatus = EOrderStats.INPREPARATION.Caption });
        var details = new Dictionary<int, List<OsiOrderDetail>>();
        var captions = typeof(EOrderStats).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => ((EOrdStat)f.GetValue(null)).Caption).ToList();

        IResult Refused(int status, string message) => Results.Json(new BaseOsiRes { status = "ERROR", message = message, errorCode = status }, statusCode: status);
        IResult OnOrder(int id, Func<OsiOrderStatusUpdateRec, IResult> change)
        {
            lock (orders) return orders.TryGetValue(id, out var order) ? change(order) : Refused(404, $"Unknown order {id}");
        }

        var osiris = app.MapGroup("/osiris");
        osiris.MapPost("/login", (OsiLoginSend login) =>
        {
            var user = users.FirstOrDefault(u => u.Login.email == login.email && u.Login.password == login.password);
            if (user.Data == null) return Refused(401, "Wrong e-mail or password");
            var exp = DateTimeOffset.UtcNow.AddHours(1);
            var token = $"{Base64(new { alg = "none", typ = "JWT" })}.{Base64(new { sub = user.Data.id, email = login.email, exp = exp.ToUnixTimeSeconds() })}.";
            lock (tokens) tokens[token] = exp;
            return Results.Json(new OsiLoginRec { userData = user.Data, payload = new Payload { token = token } });
        });

        var orderApi = osiris.MapGroup("").AddEndpointFilter(async (ctx, next) =>
        {
            var auth = ctx.HttpContext.Request.Headers.Authorization.ToString();
            bool live;
            lock (tokens) live = auth.StartsWith("Bearer ") && tokens.TryGetValue(auth["Bearer ".Length..], out var exp) && exp > DateTimeOffset.UtcNow;
            return live ? await next(ctx) : Refused(401, "A live token is needed");
        });
        orderApi.MapPost("/osiris/EndOfProdOrder/{orderId:int}/", (int orderId, OsiEndOfProdSend sent) => OnOrder(orderId, order => SetStatus(order, sent.ordStatus)));
        orderApi.MapPut("/order_details/order/{orderId:int}", (int orderId, OsiOrderUpdateSend sent) => OnOrder(orderId, order =>
        {
            details[orderId] = sent.orderDetails ?? new();
            return Results.Json(Answer($"Order {orderId}: {details[orderId].Count} details stored"));
        }));
        orderApi.MapPut("/order/order_status/{orderId:int}", (int orderId, OsiOrderStatusUpdateSend sent) => OnOrder(orderId, order =>
            captions.Contains(sent.ordStatus) ? SetStatus(order, sent.ordStatus) : Refused(400, $"Unknown order status {sent.ordStatus}")));
    }
}
