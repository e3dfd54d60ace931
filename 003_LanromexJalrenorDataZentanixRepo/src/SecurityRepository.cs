/*
 * Forwards security-level requests to a SecurityClient created from the given service URL. The
 * request, secured token and key token are passed through unchanged, and the client's response is
 * returned.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using System;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class SecurityRepository : ISecurityRepository
    {
        private readonly SecurityClient securityClient;

        public SecurityRepository(string SecurityServiceURL)
        {
            securityClient = new SecurityClient(SecurityServiceURL);
        }
        public async Task<GetSecurityLevelResponseType> GetSecurityLevel(GetSecurityLevelRequestType getSecurityLevelRequestType,string securedToken, string keyToken)
        {
            // Nothing is cached or caught, so exceptions from the client reach the caller.
            return await securityClient.GetSecurityLevel(getSecurityLevelRequestType, securedToken, keyToken);
        }
    }
}
