/*
 * Async client contract fetching a VehicleNetwork for a VIN, using a secured token.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IVehicleNetworkClient
	{
		Task<VehicleNetwork> GetVehicleNetwork(string vin, string securedToken);
	}
}
