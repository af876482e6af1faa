/*
 * Reads and saves Customer rows in the SQLite database at App.DBPath, running each operation on a
 * task started with Task.Factory.StartNew. Each call opens its own connection and disposes it
 * inside the task, so calls share no connection state. Get and GetAll let exceptions surface
 * through the returned task, while Add catches them and reports success or failure as a message
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using JalsaTra.DORMEREX.Sync.Models;

using SQLite;

namespace JalsaTra.DORMEREX.Services
{
    public class SQLiteCustomerService
    {
        public Task<IEnumerable<Customer>> GetAll()
        {
            return Task.Factory.StartNew(() =>
            {
                using (var connector = new SQLiteConnection(App.DBPath))
                {
                    // ToList reads the rows here, before the connection above is disposed.
                    return connector.Table<Customer>().ToList().AsEnumerable();
                }
            });         
        }

        public Task<Customer> Get(int id)
        {
            return Task.Factory.StartNew(() =>
            {
                using (var connector = new SQLiteConnection(App.DBPath))
                {
                    // Single throws when no row has this Id, so a missing customer faults the
                    // returned task instead of yielding null.
                    return connector.Table<Customer>().Single(c => c.Id == id);
                }
            });
        }

        public Task<string> Add(Customer item)
        {
            return Task.Factory.StartNew(() =>
            {
                var msg = string.Empty;
                using (var connector = new SQLiteConnection(App.DBPath))
                {
                    try
                    {
                        // A null result means no row has this Id and selects the insert branch
                        // below.
                        var customer = connector.Table<Customer>().Where(c => c.Id == item.Id).SingleOrDefault();
                        if (customer != null)
                        {
                            // it exists, it modifies it
                            customer.Id = item.Id;
                            customer.Name = item.Name;
                            customer.City = item.City;
                            customer.Contact = item.Contact;
                            connector.Update(customer);
                        }
                        else
                        {
                            // A fresh Customer is built from the four fields rather than inserting
                            // item itself.
                            connector.Insert(new Customer()
                            {
                                Id = item.Id,
                                Name = item.Name,
                                City = item.City,
                                Contact = item.Contact
                            });
                        }
                        msg = "Success";
                    }
                    catch
                    {
                        // Any exception from the lookup, update or insert ends here, so callers
                        // learn of failure only by comparing this message.
                        msg = "This customer was not saved.";
                    }
                }
                return msg;

            });
        }
    }
}
