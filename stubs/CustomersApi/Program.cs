// Stand-in for the customers Web API that CustomerService calls, which is not part of the project.
// It keeps customers in memory while it runs and sends each back as the JSON it was sent in. Run
// as the client's http_proxy, it also answers for localhost.fiddler, as the Fiddler proxy would.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.Create(args);
var customers = new SortedDictionary<int, JsonObject>();

app.MapGet("/api/Customers", () => { lock (customers) return Results.Ok(customers.Values.ToList()); });
app.MapGet("/api/Customers/{id:int}", (int id) =>
{
    lock (customers) return customers.TryGetValue(id, out var c) ? Results.Ok(c) : Results.NotFound();
});
app.MapPost("/api/Customers", (JsonObject customer) =>
{
    lock (customers)
    {
        int id = (int)customer["Id"];
        if (id == 0)
        {
            // As the database's identity column would give it.
            id = customers.Keys.LastOrDefault() + 1;
            customer["Id"] = id;
        }
        if (customers.ContainsKey(id)) return Results.Conflict();
        customers[id] = customer;
        return Results.Created($"/api/Customers/{id}", customer);
    }
});
app.MapPut("/api/Customers/{id:int}", (int id, JsonObject customer) =>
{
    lock (customers)
    {
        if (!customers.ContainsKey(id)) return Results.NotFound();
        customers[id] = customer;
        return Results.NoContent();
    }
});
app.MapDelete("/api/Customers/{id:int}", (int id) =>
{
    lock (customers) return customers.Remove(id, out var c) ? Results.Ok(c) : Results.NotFound();
});

app.Run("http://127.0.0.1:16541");
