// Stand-in for the Zentanix usage-event and error-log feedback services: each event and each
// error report the app posts is checked, kept in memory and echoed on the console; the GET
// endpoints list what the signed-in user sent. Server.StartAsync maps them.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

namespace ZentanixServer;

public static class Events
{
    private static readonly string[] Tactics = { "PHASE_START", "PHASE_EXIT" };

    /// <summary>
    /// POST /events (signed in): an event of a tool {eventType, tactic, state, appId, title, vin,
    /// timestamp}; answers its number. GET /events: the signed-in user's events.
    /// POST /feedback/errorlog: an error report {errorId (a GUID), text}; answers the id and the
    /// report's size in lines. GET /feedback/errorlog: the signed-in user's reports.
    /// </summary>
    public static void Map(WebApplication app, Func<HttpRequest, JsonNode> signed)
    {
        var events = new ConcurrentQueue<JsonObject>();
        var reports = new ConcurrentQueue<JsonObject>();

        app.MapPost("/events", async (HttpRequest r) =>
        {
            var user = signed(r);
            if (user == null)
                return Results.Text("Missing, invalid or expired token", statusCode: 401);
            var e = JsonNode.Parse(await Server.Body(r))?.AsObject();
            if (e == null || !Tactics.Contains((string)e["tactic"]) || string.IsNullOrEmpty((string)e["appId"]) || string.IsNullOrEmpty((string)e["state"]))
                return Results.Text("An event needs a tactic (PHASE_START or PHASE_EXIT), a state and an appId", statusCode: 400);
            e["userId"] = (string)user["sub"];
            lock (events)
            {
                e["number"] = events.Count + 1;
                events.Enqueue(e);
            }
            Console.WriteLine($"[zentanix] event {e["number"]}: {e["tactic"]} {e["state"]} {e["appId"]} {e["title"]} vin {e["vin"]} user {e["userId"]}");
            return Results.Text(new JsonObject { ["number"] = (int)e["number"] }.ToJsonString(), "application/json");
        });
        app.MapGet("/events", (HttpRequest r) => List(events, signed(r)));

        app.MapPost("/feedback/errorlog", async (HttpRequest r) =>
        {
            var report = JsonNode.Parse(await Server.Body(r))?.AsObject();
            var id = (string)report?["errorId"];
            if (!Guid.TryParse(id, out _) || string.IsNullOrEmpty((string)report["text"]))
                return Results.Text("An error report needs an errorId (a GUID) and a text", statusCode: 400);
            var lines = ((string)report["text"]).Split('\n').Length;
            report["userId"] = (string)signed(r)?["sub"];
            report["lines"] = lines;
            reports.Enqueue(report);
            Console.WriteLine($"[zentanix] error log {id}: {lines} lines, user {report["userId"]}");
            return Results.Text(new JsonObject { ["errorId"] = id, ["lines"] = lines }.ToJsonString(), "application/json");
        });
        app.MapGet("/feedback/errorlog", (HttpRequest r) => List(reports, signed(r)));
    }

    internal static IResult List(IEnumerable<JsonObject> records, JsonNode user) => user == null
        ? Results.Text("Missing, invalid or expired token", statusCode: 401)
        : Results.Text(new JsonArray(records.Where(e => (string)e["userId"] == (string)user["sub"]).Select(e => e.DeepClone()).ToArray()).ToJsonString(), "application/json");
}
