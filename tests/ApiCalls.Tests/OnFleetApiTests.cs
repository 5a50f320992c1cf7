/*
 * Runs OnFleetApiService against the onfleet path of the server at StandIn.Url: the key check and
 * reads, creating a destination and reading it back, and creating tasks that carry tickets. Each
 * test builds its own service with OnFleetStub.DemoKey. A service with an unknown key is expected
 * to return empty or null-filled results without throwing, while creating a task with an unknown
 * destination throws OfApiCallException.
 */
using _obmerix.ApiCalls.Models.OnFleet;
using _obmerix.ApiCalls.Services.Api;

namespace ApiCalls.Tests;

public class OnFleetApiTests
{
    static readonly string OnFleet = StandIn.Url + "/onfleet/";

    /// <summary>
    /// Only the street varies, so each test can recognise its own destination when it reads it
    /// back.
    /// </summary>
    static OfDestinationShort Address(string street) => new()
    {
        address = new OfAddress { number = "12", street = street, city = "Paris", postalCode = "75011", country = "France" },
        notes = "Code 1234"
    };

    [Fact]
    public void KeyCheckAndReads()
    {
        var service = new OnFleetApiService(OnFleetStub.DemoKey, OnFleet);
        Assert.Contains("Stand-in Deliveries", service.TestAuthKey().message);
        Assert.Equal("Stand-in Deliveries", service.GetOrganization().name);
        var teams = service.GetTeams();
        var team = Assert.Single(teams);
        Assert.Contains(OnFleetStub.WorkerId, team.workers);
        ((GetTeamCallReceive)teams.Clone()).Clear();
        Assert.Same(team, Assert.Single(teams));
        var worker = service.GetWorker(OnFleetStub.WorkerId);
        Assert.Equal(("Ana Lopes", "+33600000001"), (worker.name, worker.phone));

        // With an unknown key, each call below still returns an object, but its fields are null or
        // its list is empty.
        var stranger = new OnFleetApiService("no-such-key", OnFleet);
        Assert.Null(stranger.TestAuthKey().message);
        Assert.Null(stranger.GetOrganization().id);
        Assert.Empty(stranger.GetTeams());
        Assert.Null(stranger.GetWorker(OnFleetStub.WorkerId).name);
    }

    [Fact]
    public void CreatedDestinationCanBeRead()
    {
        var service = new OnFleetApiService(OnFleetStub.DemoKey, OnFleet);

        var created = service.CreateDestination(Address("Rue Oberkampf"));
        var read = service.GetDestination(created.id);

        Assert.NotNull(created.id);
        Assert.Equal(("Rue Oberkampf", "Paris", "Code 1234"), (read.address.street, read.address.city, read.notes));
    }

    [Fact]
    public void TasksCarryTicketsAndAreListedSinceADate()
    {
        var service = new OnFleetApiService(OnFleetStub.DemoKey, OnFleet);
        // Going back one second makes sure a task created just afterwards falls after this date,
        // even with coarse clock steps.
        var before = DateTime.UtcNow.AddSeconds(-1);
        var create = new OfTaskCreate { destination = service.CreateDestination(Address("Rue de Lappe")).id, notes = "Two bags" };
        create.Tickets.Add(new OfTicket { Serie = 1, Numero = 25 });
        create.Tickets.Add(new OfTicket { Serie = 2, Numero = 7 });

        var task = service.CreateTask(create);

        // The tickets become the "tickets" custom field as "Serie,Numero" pairs joined by "|":
        // (1,25) and (2,7) give "1,25|2,7".
        Assert.Equal("1,25|2,7", task.customFields.Single(f => f.key == "tickets").value);
        Assert.Equal("Rue de Lappe", service.GetTask(task.id).destination.address.street);
        Assert.Contains(service.GetTasks(before).tasks, t => t.id == task.id);
        // A date one minute ahead must leave out the new task, so GetTasks filters by time and
        // does not return every task.
        Assert.DoesNotContain(service.GetTasks(DateTime.UtcNow.AddMinutes(1)).tasks, t => t.id == task.id);

        // The same request is reused with an unknown destination id, and the HTTP 400 must come
        // back through StatusCode.
        create.destination = "no-such-destination";
        Assert.Equal(400, Assert.Throws<OfApiCallException>(() => service.CreateTask(create)).StatusCode);
    }
}
