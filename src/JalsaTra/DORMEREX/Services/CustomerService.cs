/*
 * Wraps an HTTP JSON endpoint for Customer records in async get, list, add, update and delete
 * calls that share one HttpClient. Reads turn the response stream into objects with a
 * DataContractJsonSerializer from CreateDataContractJsonSerializer. Writes build their JSON body
 * through Serialize, which uses the same factory, so both directions use one date format. Each
 * call runs EnsureSuccessStatusCode, so a non-success status faults the returned task instead of
 * returning a value.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;
using JalsaTra.DORMEREX.Sync.Models;

namespace JalsaTra.DORMEREX.Services
{
    public class CustomerService : ICustomerService
    {
        private const string ServiceUrl = "http://localhost.fiddler:16541/api/Customers";
        /// <summary>
        /// One client instance serves every request this object makes.
        /// </summary>
        private readonly HttpClient _client = new HttpClient();

        public async Task<IEnumerable<Customer>> GetAll()
        {
            // An error status throws here, before its body reaches the deserializer.
            HttpResponseMessage response = await _client.GetAsync(ServiceUrl);
            response.EnsureSuccessStatusCode();
            DataContractJsonSerializer jsonSerializer = CreateDataContractJsonSerializer(typeof(Customer[]));
            Stream stream = await response.Content.ReadAsStreamAsync();
            // The body must be a JSON array, matching the Customer[] type given to the serializer;
            // the array is returned as the IEnumerable.
            return (Customer[])jsonSerializer.ReadObject(stream);
        }

        public async Task<Customer> Get(int id)
        {
            // The id becomes a path segment, so id 7 requests ServiceUrl followed by "/7".
            HttpResponseMessage response = await _client.GetAsync(string.Format("{0}/{1}", ServiceUrl, id));
            response.EnsureSuccessStatusCode();
            DataContractJsonSerializer jsonSerializer = CreateDataContractJsonSerializer(typeof(Customer));
            Stream stream = await response.Content.ReadAsStreamAsync();
            return (Customer)jsonSerializer.ReadObject(stream);
        }

        public async Task Add(Customer item)
        {
            string json = Serialize(item);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // A rejected POST throws, so the task faults.
            HttpResponseMessage response = await _client.PostAsync(ServiceUrl, content);
            response.EnsureSuccessStatusCode();
        }

        public async Task Delete(int id)
        {
            HttpResponseMessage response = await _client.DeleteAsync(string.Format("{0}/{1}", ServiceUrl, id));
            response.EnsureSuccessStatusCode();
        }

        public async Task Update(Customer item)
        {
            string json = Serialize(item);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // The PUT address comes from item.Id, while the body carries the whole serialized
            // item.
            HttpResponseMessage response = await _client.PutAsync(string.Format("{0}/{1}", ServiceUrl, item.Id), content);
            response.EnsureSuccessStatusCode();
        }

        private static DataContractJsonSerializer CreateDataContractJsonSerializer(Type type)
        {
            // Dates are read and written with seven fractional-second digits and a literal Z
            // suffix.
            var settings = new DataContractJsonSerializerSettings
            {
                DateTimeFormat = new DateTimeFormat("yyyy-MM-ddTHH:mm:ss.fffffffZ")
            };
            return new DataContractJsonSerializer(type, settings);
        }

        private string Serialize(Customer item)
        {
            DataContractJsonSerializer serializer = CreateDataContractJsonSerializer(typeof(Customer));
            byte[] buffer = null;
            using (var ms = new MemoryStream())
            {
                serializer.WriteObject(ms, item);
                // The bytes are copied out before the using block disposes the stream.
                buffer = ms.ToArray();
            }
            // The serializer writes UTF-8 JSON, so decoding with UTF-8 gives back the same text.
            string json = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
            return json;
        }
    }
}
