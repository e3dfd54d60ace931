/*
 * Repository contract with the same GetSecurityLevel signature as ISecurityClient, taking both a
 * secured token and a key token.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface ISecurityRepository
	{
		Task<GetSecurityLevelResponseType> GetSecurityLevel(GetSecurityLevelRequestType getSecurityLevelRequestType, string securedToken, string keyToken);
	}
}
