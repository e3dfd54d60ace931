/*
 * Repository contract for fetching the ZentanixVcmLiteDeviceAuditResponse asynchronously.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	/// <summary>
	/// Mirrors IZentanixVcmLiteDeviceAuditClient exactly.
	/// </summary>
	public interface IZentanixVcmLiteDeviceAuditRepository
	{
		/// <summary>
		/// Takes only the secured token, with no device or VIN parameter.
		/// </summary>
		Task<ZentanixVcmLiteDeviceAuditResponse> GetZentanixVcmLiteDeviceAuditResponse(string securedToken);
	}
}
