/*
 * Async client contract that turns a GetSecurityLevelRequestType, a secured token and a key token
 * into a GetSecurityLevelResponseType.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface ISecurityClient
	{
		Task<GetSecurityLevelResponseType> GetSecurityLevel(GetSecurityLevelRequestType getSecurityLevelRequestType, string securedToken, string keyToken);
	}
}
