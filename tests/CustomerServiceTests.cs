/*
 * Runs one CustomerService round trip against a fresh customers Web API: two adds, a list, a read,
 * a rejected re-add, an update and a delete. The stub rejects a call with a Conflict or NotFound
 * answer, and the tests expect CustomerService to raise each of these as HttpRequestException.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using JalsaTra.DORMEREX.Services;
using JalsaTra.DORMEREX.Sync.Models;
using Xunit;

namespace JalsaTra.DORMEREX.Tests
{
    // Needs the customers Web API, fresh: run through stubs/with-api.sh, as the README does.
    public class CustomerServiceTests
    {
        [Fact]
        public async Task ListsReadsAddsUpdatesAndDeletesOverHttp()
        {
            ICustomerService service = new CustomerService();
            await service.Add(new Customer { Name = "Ana", City = "Lima", Contact = "555-0101" });
            await service.Add(new Customer { Name = "Bo", City = "Oslo", Contact = "555-0102" });

            var added = (await service.GetAll()).ToList();
            Assert.Equal(new[] { "Ana", "Bo" }, added.Select(c => c.Name));
            var bo = await service.Get(added[1].Id);
            Assert.Equal("Oslo", bo.City);
            // bo already carries an Id that the API holds (2 on a fresh API), so the stub answers
            // Conflict.
            await Assert.ThrowsAsync<HttpRequestException>(() => service.Add(bo));

            bo.City = "Bergen";
            await service.Update(bo);
            Assert.Equal("Bergen", (await service.Get(bo.Id)).City);

            await service.Delete(bo.Id);
            Assert.DoesNotContain(bo.Id, (await service.GetAll()).Select(c => c.Id));
            // The second delete of the same id gets NotFound from the stub.
            await Assert.ThrowsAsync<HttpRequestException>(() => service.Delete(bo.Id));
        }
    }
}
