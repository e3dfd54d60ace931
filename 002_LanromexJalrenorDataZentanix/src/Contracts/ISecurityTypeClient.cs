/*
 * Async client contract that turns a GetSecurityCodeRequestType, a secured token and a key token
 * into a GetSecurityCodeResponseType.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface ISecurityTypeClient
	{
		Task<GetSecurityCodeResponseType> GetSecurityCode(GetSecurityCodeRequestType getSecurityCodeRequestType, string securedToken, string keyToken);
	}
}
