/*
 * Hands security-code requests to a SecurityTypeClient built from the endpoint passed in,
 * forwarding the secured token and key token with each request.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class SecurityTypeRepository : ISecurityTypeRepository
    {
        private SecurityTypeClient securityTypeClient;

        public SecurityTypeRepository(string securityTypeEndpoint)
        {
            securityTypeClient = new SecurityTypeClient(securityTypeEndpoint);
        }

        public async Task<GetSecurityCodeResponseType> GetSecurityCode(GetSecurityCodeRequestType getSecurityCodeRequestType, string securedToken, string keyToken)
        {
            // Each call goes to the client. Nothing is cached, and any client exception reaches
            // the caller.
            return await securityTypeClient.GetSecurityCode(getSecurityCodeRequestType, securedToken, keyToken);
        }
    }
}
