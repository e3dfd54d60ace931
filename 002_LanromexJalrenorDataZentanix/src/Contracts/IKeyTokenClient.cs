/*
 * Async client contract that needs a secured token for each call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IKeyTokenClient
	{
		/// <summary>
		/// Turns a KeyTokenRequest plus the secured token into a key token string.
		/// </summary>
		Task<string> RequestKeyToken(KeyTokenRequest request, string securedToken);
		Task<List<string>> RequestSERMICountries(string securedToken);
	}
}
