/*
 * Repository contract with the same GetVehicleNetwork signature as IVehicleNetworkClient, keyed by
 * VIN and secured token.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IVehicleNetworkRepository
	{
		Task<VehicleNetwork> GetVehicleNetwork(string vin, string securedToken);
	}
}
