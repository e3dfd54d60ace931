/*
 * Repository contract with the same two async members and signatures as IKeyTokenClient.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IKeyTokenRepository
	{
		Task<string> RequestKeyToken(KeyTokenRequest request, string securedToken);
		/// <summary>
		/// Needs only the secured token and yields a list of strings.
		/// </summary>
		Task<List<string>> RequestSERMICountries(string securedToken);
	}
}
