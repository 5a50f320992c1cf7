/*
 * Checks rules held in the model classes themselves, with no server: card type detection, merging
 * of order details, and OfTaskCreate keeping its tickets custom field and its completion time in
 * step.
 */
using System.Collections.ObjectModel;
using _obmerix.ApiCalls.Models.BusinessCentral;
using _obmerix.ApiCalls.Models.OnFleet;
using _obmerix.ApiCalls.Models.PressingFlow;

namespace ApiCalls.Tests;

public class ModelRulesTests
{
    [Fact]
    public void CardTypeFollowsFormatAndDigitSum()
    {
        var check = new BctCardTypeCheck();
        Assert.Equal(EBctCardType.BC_Card, check.GetCardType("FR1234567895"));
        Assert.Equal(EBctCardType.B2B_Card, check.GetCardType("[FR123456789E"));
        // This number differs from the first only in its last digit and is rejected; an empty
        // string gives null, not an exception.
        Assert.Null(check.GetCardType("FR1234567894"));
        Assert.Null(check.GetCardType(""));
    }

    static PFOrderDetail Detail(int article, int qty, decimal price, params int[] reserves) => new()
    {
        ID_Article = article,
        Qty = qty,
        Reserves = reserves.ToList(),
        Services = new() { new() { ID_Service = 1, Price = price }, new() { ID_Service = 2, Price = 3m } },
    };

    [Fact]
    public void RegroupMergesOnlyEqualNeighbours()
    {
        // This detail has the same article as the one before it but its reserves and services in
        // the other order, and it still merges with it, giving (7,3). The later (7,4) stays apart
        // because (8,1) lies between them, and the last detail differs in price.
        var reordered = Detail(7, 2, 5m, 3, 1);
        reordered.Services.Reverse();
        var order = new PFOrder
        {
            Details = { Detail(7, 1, 5m, 1, 3), reordered, Detail(8, 1, 5m), Detail(7, 4, 5m, 1, 3), Detail(7, 1, 6m, 1, 3) }
        };

        order.RegroupDetails();

        Assert.Equal(new[] { (7, 3), (8, 1), (7, 4), (7, 1) }, order.Details.Select(d => (d.ID_Article, d.Qty)));
    }

    [Fact]
    public void TicketsArePackedIntoTheCustomField()
    {
        var task = new OfTaskCreate();
        task.Tickets.Add(new OfTicket { Serie = 1, Numero = 25 });
        task.Tickets.Add(new OfTicket { Serie = 2, Numero = 7 });

        var field = Assert.Single(task.customFields);
        Assert.Equal(("tickets", "1,25|2,7"), (field.key, field.value));
        Assert.Equal("1,25|2,7", new OfTaskWM { Tickets = task.Tickets.ToList() }.TicketsString());

        // Emptying the collection removes the field, and a replaced collection is watched just as
        // the first one was.
        task.Tickets.Clear();
        Assert.Empty(task.customFields);
        task.Tickets = new ObservableCollection<OfTicket>();
        task.Tickets.Add(new OfTicket { Serie = 3, Numero = 1 });
        Assert.Equal("3,1", Assert.Single(task.customFields).value);

        var date = new DateTime(2026, 3, 5, 14, 30, 0, DateTimeKind.Utc);
        task.CompleteAfterDt = date;
        Assert.Equal(date, task.CompleteAfterDt);
        // completeAfter holds the UTC time as Unix milliseconds.
        Assert.Equal(1772721000000, task.completeAfter);
    }
}
