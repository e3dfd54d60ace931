/*
 * Passes key-token and SERMI country requests straight to the injected IKeyTokenClient, adding no
 * caching or error handling.
 */
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class KeyTokenRepository : IKeyTokenRepository
    {
        private readonly IKeyTokenClient _client;

        /// <summary>
        /// The client comes from the caller and is stored as given.
        /// </summary>
        public KeyTokenRepository(IKeyTokenClient client)
        {
            _client = client;
        }

        public async Task<string> RequestKeyToken(KeyTokenRequest request, string securedToken)
        {
            return await _client.RequestKeyToken(request, securedToken);
        }

        public async Task<List<string>> RequestSERMICountries(string securedToken)
        {
            return await _client.RequestSERMICountries(securedToken);
        }
    }
}
