/*
 * Tests both SQLite stores against a new database file for each test. The constructor points
 * App.DBPath at a fresh temporary folder and runs App to create the Customer table. Row reads
 * straight from that file without going through a store, so the sync test can check the IsDirty,
 * IsTombstone and DateModified flags the store set. Tests run one at a time because they share the
 * static path.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JalsaTra.DORMEREX;
using JalsaTra.DORMEREX.Sync.Models;
using SQLite;
using Xunit;
using SyncStore = JalsaTra.DORMEREX.Sync.Services.SQLiteCustomerService;
using LocalStore = JalsaTra.DORMEREX.Services.SQLiteCustomerService;

// App.DBPath is static, so the tests that set it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalsaTra.DORMEREX.Tests
{
    public class LocalStoreTests
    {
        public LocalStoreTests()
        {
            // A new Guid folder gives each test an empty table, which the sync test's fixed ids 1
            // and 2 depend on.
            App.DBPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "DORMEREX.sqlite");
            new App();
        }

        private static Customer Row(int id)
        {
            using (var conn = new SQLiteConnection(App.DBPath))
            {
                // Single throws if no row has this id.
                return conn.Table<Customer>().Single(c => c.Id == id);
            }
        }

        [Fact]
        public async Task LocalStoreAddsListsAndChangesCustomers()
        {
            var store = new LocalStore();
            Assert.Equal("Success", await store.Add(new Customer { Name = "Ana", City = "Lima" }));
            await store.Add(new Customer { Name = "Bo", City = "Oslo" });
            // A null customer gives this status string, not an exception.
            Assert.Equal("This customer was not saved.", await store.Add(null));

            var all = (await store.GetAll()).ToList();
            Assert.Equal(new[] { "Ana", "Bo" }, all.Select(c => c.Name));
            var bo = await store.Get(all[1].Id);
            Assert.Equal("Oslo", bo.City);

            bo.City = "Bergen";
            // Passing a customer with an existing Id changes that row, so the count stays at 2.
            await store.Add(bo);
            Assert.Equal(2, (await store.GetAll()).Count());
            Assert.Equal("Bergen", (await store.Get(bo.Id)).City);
        }

        [Fact]
        public void SyncStoreSavesDirtyRowsAndDeletesAsTombstones()
        {
            var store = new SyncStore();
            Assert.Equal("Success", store.SaveCustomer(new Customer { Name = "Ana", City = "Lima" }));
            Assert.Equal("Success", store.SaveCustomer(new Customer { Name = "Bo", City = "Oslo" }));
            // Id 2 is Bo's because the table started empty.
            var saved = store.GetCustomer(2);
            saved.City = "Bergen";
            Assert.Equal("Success", store.SaveCustomer(saved));

            var row = Row(2);
            Assert.Equal("Bergen", row.City);
            Assert.True(row.IsDirty);
            Assert.False(row.IsTombstone);

            Assert.Equal("Success", store.DeleteCustomer(1));
            row = Row(1);
            Assert.True(row.IsDirty);
            Assert.True(row.IsTombstone);
            // The delete must also stamp DateModified with a UTC time from the last minute.
            Assert.True(row.DateModified > DateTime.UtcNow.AddMinutes(-1));
        }

        [Fact]
        public void SyncStoreRejectsMissingCustomers()
        {
            var store = new SyncStore();
            Assert.Equal("This customer was not saved.", store.SaveCustomer(null));
            // A missing id throws InvalidOperationException for both get and delete, instead of
            // returning null or a status string.
            Assert.Throws<InvalidOperationException>(() => store.GetCustomer(7));
            Assert.Throws<InvalidOperationException>(() => store.DeleteCustomer(7));
        }
    }
}
