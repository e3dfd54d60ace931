/*
 * Async contract fetching an ArticleSerilizationHelper for a VIN, using a secured token.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface ITsbSsmClient
	{
		Task<ArticleSerilizationHelper> GetArticles(string vin, string securedToken);
	}
}
