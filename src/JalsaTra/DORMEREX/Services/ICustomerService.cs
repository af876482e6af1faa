/*
 * Async customer operations keyed by an int Id. CustomerService implements them, and the tests
 * reach it over HTTP.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JalsaTra.DORMEREX.Sync.Models;

namespace JalsaTra.DORMEREX.Services
{
    public interface ICustomerService
    {
        Task<IEnumerable<Customer>> GetAll();
        Task<Customer> Get(int id);
        Task Add(Customer item);
        Task Delete(int id);
        Task Update(Customer item);
    }
}
