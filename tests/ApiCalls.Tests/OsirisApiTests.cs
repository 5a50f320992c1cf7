/*
 * Runs OsirisApiService against the osiris path of the server at StandIn.Url. Given an empty
 * token, the constructor signs in by itself, exposes the token through Token and passes it to the
 * callback. A second instance can take that token and make calls without signing in again. The
 * order test checks the exact status and message for end of production, detail updates and status
 * changes, and checks that an unknown order or status is refused.
 */
using _obmerix.ApiCalls.Models.Osiris;
using _obmerix.ApiCalls.Services.Api;

namespace ApiCalls.Tests;

public class OsirisApiTests
{
    static readonly string Osiris = StandIn.Url + "/osiris";

    [Fact]
    public void ConstructorSignsInAndHandsTheToken()
    {
        string handed = null;
        // The empty token makes the constructor sign in, and the lambda records the token it
        // receives.
        var service = new OsirisApiService("", Osiris, token => handed = token);

        Assert.Equal(handed, service.Token);
        // A null callback is accepted when a token is already given.
        var again = new OsirisApiService(handed, Osiris, null);
        Assert.Equal("OK", again.CallEndOfProd(OsirisStub.OrderIds[0]).status);
        // Wrong credentials give a null payload instead of an exception.
        Assert.Null(again.GetToken("admin@service.example", "wrong").payload);
    }

    [Fact]
    public void OrderUpdatesAreApplied()
    {
        var service = new OsirisApiService("", Osiris, null);
        var order = OsirisStub.OrderIds[1];
        var details = new OsiOrderUpdateSend
        {
            orderId = order,
            orderDetails = new()
            {
                new() { idArticle5net = 101, itemName = "Shirt", services = new() { new() { idService5net = 1, serviceName = "Dry cleaning", price = 5 } } },
                new() { idArticle5net = 201, itemName = "Duvet", reservations = "Stain" },
            }
        };

        var endOfProd = service.CallEndOfProd(order);
        var updated = service.CallUpdateOrder(details);
        var delivered = service.UpdateOrderStatus(order, EOrderStats.DELIVERED);

        Assert.Equal(("OK", $"Order {order} status set to awaitingDelivery"), (endOfProd.status, endOfProd.message));
        // The count in the message must match the two orderDetails entries sent above.
        Assert.Equal(("OK", $"Order {order}: 2 details stored"), (updated.status, updated.message));
        Assert.Equal(("OK", $"Order {order} status set to Livrée"), (delivered.status, delivered.message));
        // An unknown order id must be refused by a status other than "OK", not by an exception.
        Assert.NotEqual("OK", service.UpdateOrderStatus(9999, EOrderStats.DELIVERED).status);
        // A status made up here with new EOrdStat must be refused in the same way.
        Assert.NotEqual("OK", service.UpdateOrderStatus(order, new EOrdStat(99, "Lost")).status);
    }
}
