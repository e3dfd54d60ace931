/*
 * Async contract sending image bytes as ByteArrayContent with a secured token and returning a
 * string.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IOcrClient
	{
		Task<string> SubmitImageForOcr(ByteArrayContent imageData, string securedToken);
	}
}
