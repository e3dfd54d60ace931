/*
 * Repository contract matching the GetSecurityCode signature of ISecurityTypeClient, needing both
 * a secured token and a key token.
 */
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface ISecurityTypeRepository
	{
		Task<GetSecurityCodeResponseType> GetSecurityCode(GetSecurityCodeRequestType getSecurityCodeRequestType, string securedToken, string keyToken);
	}
}
