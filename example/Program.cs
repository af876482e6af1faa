// Stand-in for the phone's host, which no machine here runs: starts the app, then uses each store
// and the Web API client the way the app's pages would.
using System;
using System.Linq;
using JalsaTra.DORMEREX;
using JalsaTra.DORMEREX.Services;
using JalsaTra.DORMEREX.Sync.Models;
using SyncStore = JalsaTra.DORMEREX.Sync.Services.SQLiteCustomerService;
using LocalStore = JalsaTra.DORMEREX.Services.SQLiteCustomerService;

// The Id comes first so that lines printed from the local store and the sync store can be matched
// by key.
static string Show(Customer c) => $"{c.Id} {c.Name}, {c.City}, {c.Contact}";

// The constructor creates the database folder and the Customer table at App.DBPath, so it has to
// run before either SQLite store is used.
new App();
Console.WriteLine("Database: " + App.DBPath);

var local = new LocalStore();
await local.Add(new Customer { Name = "Ana", City = "Lima", Contact = "555-0101" });
await local.Add(new Customer { Name = "Bo", City = "Oslo", Contact = "555-0102" });
var all = (await local.GetAll()).ToList();
foreach (var c in all) Console.WriteLine("Local store: " + Show(c));
var changed = all.Last();
changed.City = "Bergen";
// This customer already has an Id, so Add changes that row (the local store tests expect the count
// to stay at 2) rather than inserting a third one.
await local.Add(changed);
Console.WriteLine("Local store, changed: " + Show(await local.Get(changed.Id)));

var sync = new SyncStore();
Console.WriteLine("Sync store, save: " + sync.SaveCustomer(new Customer { Name = "Cy", City = "Quito" }));
// The local store tests expect DeleteCustomer to keep the row, flagged IsDirty and IsTombstone,
// rather than remove it.
Console.WriteLine($"Sync store, delete {all[0].Id}: " + sync.DeleteCustomer(all[0].Id));
Console.WriteLine("Sync store, read: " + Show(sync.GetCustomer(changed.Id)));

ICustomerService web = new CustomerService();
// These customers carry no Id, so the stub API numbers them from the highest existing key plus
// one: 1 and 2 on a fresh API.
await web.Add(new Customer { Name = "Di", City = "Accra", Contact = "555-0201" });
await web.Add(new Customer { Name = "Ed", City = "Riga", Contact = "555-0202" });
var remote = (await web.GetAll()).ToList();
foreach (var c in remote) Console.WriteLine("Web API: " + Show(c));
var moved = remote.Last();
moved.City = "Tartu";
// The stub accepts a PUT only for an existing id. With a fresh API, the list that follows holds
// only the moved customer.
await web.Update(moved);
await web.Delete(remote[0].Id);
foreach (var c in await web.GetAll()) Console.WriteLine("Web API, after update and delete: " + Show(c));
