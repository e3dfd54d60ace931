/*
 * Fetches a vehicle's network description by VIN through the injected IVehicleNetworkClient.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class VehicleNetworkRepository : IVehicleNetworkRepository
    {
        private readonly IVehicleNetworkClient _client;

        public VehicleNetworkRepository(IVehicleNetworkClient client)
        {
            _client = client;
        }

        public Task<VehicleNetwork> GetVehicleNetwork(string vin, string securedToken)
        {
            // The client's task is returned without being awaited here, so a fault the task
            // carries appears only when the caller awaits it.
            return _client.GetVehicleNetwork(vin, securedToken);
        }
    }
}
