/*
 * Reads, saves and soft-deletes Customer rows in the SQLite database at App.DBPath, opening a new
 * connection for each call and disposing it when the call ends. Saves and deletes both set IsDirty
 * on the stored row. Deletes keep the row and set IsTombstone instead of removing it. Save and
 * delete report their outcome as a string, where "Success" means the write went through.
 */
using System;
using System.Linq;
using JalsaTra.DORMEREX.Sync.Models;
using SQLite;

namespace JalsaTra.DORMEREX.Sync.Services
{
    public class SQLiteCustomerService
    {

        public Customer GetCustomer(int customerId)
        {
            // Only Id, Name, City and Contact are copied into this new object; IsDirty,
            // IsTombstone and DateModified are not copied from the stored row.
            var customerModel = new Customer();

            using (var conn = new SQLiteConnection(App.DBPath))
            {
                // Single throws unless exactly one row has this Id, and this method does not catch
                // that exception.
                var customer = conn.Table<Customer>().Where(c => c.Id == customerId).Single();

                customerModel.Id = customer.Id;
                customerModel.Name = customer.Name;
                customerModel.City = customer.City;
                customerModel.Contact = customer.Contact;
            }
            return customerModel;
        }

        public string SaveCustomer(Customer customer)
        {
            var result = string.Empty;
            using (var conn = new SQLiteConnection(App.DBPath))
            {
                try
                {
                    // SingleOrDefault gives null when no row matches, which sends the call to the
                    // insert branch; two matching rows would throw and land in the catch below.
                    var existingCustomer = conn.Table<Customer>().SingleOrDefault(c => c.Id == customer.Id);
                    if (existingCustomer != null)
                    {
                        existingCustomer.Name = customer.Name;
                        existingCustomer.City = customer.City;
                        existingCustomer.Contact = customer.Contact;
                        existingCustomer.IsDirty = true;
                        // Saving over a tombstoned row clears the flag, so a soft-deleted customer
                        // becomes live again.
                        existingCustomer.IsTombstone = false;
                        conn.Update(existingCustomer);
                    }
                    else
                    {
                        // The caller's Id is not set on the inserted object; only the three data
                        // fields and the two flags are.
                        conn.Insert(new Customer
                            {
                                Name = customer.Name,
                                City = customer.City,
                                Contact = customer.Contact,
                                IsDirty = true,
                                IsTombstone = false
                            });
                    }
                    result = "Success";
                }
                catch (Exception)
                {
                    // Any exception from the lookup, update or insert is turned into this message,
                    // so the caller gets only the string.
                    result = "This customer was not saved.";
                }
            }
            return result;
        }

        public string DeleteCustomer(int customerId)
        {
            var result = string.Empty;
            using (var conn = new SQLiteConnection(App.DBPath))
            {
                var customer = conn.Table<Customer>().Where(c => c.Id == customerId).Single();
			    // The row stays in the table, flagged as dirty and tombstoned with a UTC
			    // modification time; a missing Id throws from Single above, outside any catch.
			    customer.IsDirty = true;
				customer.IsTombstone = true;
				customer.DateModified = DateTime.UtcNow;
                // Update returns the number of rows changed, so a result of 0 yields the failure
                // message.
                result = conn.Update(customer) > 0 ? "Success" : "This customer was not removed";
            }
            return result;
        }
    }
}
