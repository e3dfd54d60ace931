/*
 * Async client contract returning a ZentanixVcmLiteDeviceAuditResponse, needing only a secured
 * token as input.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IZentanixVcmLiteDeviceAuditClient
	{
		Task<ZentanixVcmLiteDeviceAuditResponse> GetZentanixVcmLiteDeviceAuditResponse(string securedToken);
	}
}
