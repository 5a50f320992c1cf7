// Stand-in for the OnFleet delivery API, served under /onfleet/: HTTP Basic auth with an API key as
// the user name, the key's organization, its team and workers, destinations and tasks in memory.
using System.Text;
using _obmerix.ApiCalls.Models.OnFleet;

/// <summary>
/// Maps an OnFleet-style API under /onfleet. Each request must carry Basic auth whose user name is
/// a known key. Handlers then read a fixed organization, team and workers, or create and look up
/// destinations and tasks held in locked lists, and a task can only point at a destination created
/// earlier.
/// </summary>
public static class OnFleetStub
{
    /// <summary>The API key that the stand-in knows, and the id of one of its workers.</summary>
    public const string DemoKey = "stub-onfleet-key", WorkerId = "wkr0000000000000000000001";

    static string NewId() => Guid.NewGuid().ToString("N")[..24];
    static long Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    static IResult Error(int status, string message) => Results.Json(new { code = "InvalidArgument", message }, statusCode: status);

    public static void MapOnFleet(this WebApplication app)
    {
        var organization = new OfOrganization
        {
            id = "org0000000000000000000001", timeCreated = Now(), timeLastModified = Now(), name = "Stand-in Deliveries",
            email = "dispatch@stand-in.example", timezone = "Europe/Paris", country = "FR", delegatees = new()
        };
        var keys = new Dictionary<string, OfOrganization> { [DemoKey] = organization };
        var workers = new List<Dictionary<string, object>>
        {
            new() { ["id"] = WorkerId, ["name"] = "Ana Lopes", ["phone"] = "+33600000001", ["onDuty"] = true, ["organization"] = organization.id },
            new() { ["id"] = "wkr0000000000000000000002", ["name"] = "Marc Petit", ["phone"] = "+33600000002", ["onDuty"] = false, ["organization"] = organization.id },
        };
        var teams = new List<OfTeam>
        {
            new() { id = "team000000000000000000001", timeCreated = Now(), timeLastModified = Now(), name = "Paris",
                workers = workers.Select(w => (string)w["id"]).ToList(), managers = new(), tasks = new() }
        };
        var destinations = new List<OfDestination>();
        var tasks = new List<OfTask>();

        var onFleet = app.MapGroup("/onfleet").AddEndpointFilter(async (ctx, next) =>
        {
            var auth = ctx.HttpContext.Request.Headers.Authorization.ToString();
            var key = "";
            if (auth.StartsWith("Basic "))
                try { key = Encoding.UTF8.GetString(Convert.FromBase64String(auth["Basic ".Length..])).Split(':')[0]; }
                catch (FormatException) { }
            return keys.ContainsKey(key) ? await next(ctx) : Error(401, "Unknown API key");
        });

        onFleet.MapGet("auth/test", () => new { message = $"Hello {organization.name}!" });
        onFleet.MapGet("organization", () => organization);
        onFleet.MapGet("teams", () => teams);
        onFleet.MapGet("workers/{id}", (string id, string? filter) =>
            workers.FirstOrDefault(w => (string)w["id"] == id) is { } worker
                ? Results.Json(filter == null ? worker : filter.Split(',').Where(worker.ContainsKey).ToDictionary(f => f, f => worker[f]))
                : Error(404, "Unknown worker"));

        onFleet.MapPost("destinations", (OfDestinationShort sent) =>
        {
            if (string.IsNullOrWhiteSpace(sent.address?.street) || string.IsNullOrWhiteSpace(sent.address?.city))
                return Error(400, "The address needs a street and a city");
            // No geocoding is done here, so the destination gets no location, unlike OnFleet,
            // which fills one in from the address.
            var dest = new OfDestination { id = NewId(), timeCreated = Now(), timeLastModified = Now(), address = sent.address, notes = sent.notes, metadata = new(), warnings = new() };
            lock (destinations) destinations.Add(dest);
            return Results.Json(dest);
        });
        onFleet.MapGet("destinations/{id}", (string id) =>
        {
            lock (destinations)
                return destinations.FirstOrDefault(d => d.id == id) is { } dest ? Results.Json(dest) : Error(404, "Unknown destination");
        });

        onFleet.MapPost("tasks", (OfTaskCreate sent) =>
        {
            OfDestination dest;
            lock (destinations) dest = destinations.FirstOrDefault(d => d.id == sent.destination);
            if (dest == null) return Error(400, $"Unknown destination {sent.destination}");
            var task = new OfTask
            {
                id = NewId(), shortId = NewId()[..8], organization = organization.id, timeCreated = Now(), timeLastModified = Now(), state = 0,
                notes = sent.notes, pickupTask = sent.pickupTask, completeAfter = sent.completeAfter, completeBefore = sent.completeBefore,
                container = sent.container, destination = dest,
                customFields = sent.customFields.Select(f => new OfCustomField { key = f.key, name = f.key, type = "SingleLineText", value = f.value }).ToList(),
            };
            lock (tasks) tasks.Add(task);
            return Results.Json(task);
        });
        onFleet.MapGet("tasks/all", (long from) =>
        {
            lock (tasks) return new OfTasks { tasks = tasks.Where(t => t.timeCreated >= from).ToList() };
        });
        onFleet.MapGet("tasks/{id}", (string id) =>
        {
            lock (tasks) return tasks.FirstOrDefault(t => t.id == id) is { } task ? Results.Json(task) : Error(404, "Unknown task");
        });
    }
}
