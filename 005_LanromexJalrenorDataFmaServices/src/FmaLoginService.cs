/*
 * Runs a PKCE authorization-code login through the platform browser and then exposes the follow-up
 * service calls. AuthenticateAftermarketUser builds the authorize URL, which generates and stores
 * a fresh code verifier, waits for the callback, then passes the returned code plus that stored
 * verifier to AccessTokenClient. GetCatBundle and GetUserProfile pass straight through to their
 * clients, which share the same service URL.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Fma.Services.Clients;
using Lanromex.Jalrenor.Data.Fma.Services.Models;
using Microsoft.Maui.Authentication;

namespace Lanromex.Jalrenor.Data.Fma.Services
{
    public class FmaLoginService
    {
        /// <summary>
        /// Written by CreateCodeVerifier while the authorize URL is built and read after the
        /// browser returns, so a second login started on the same instance before the first
        /// finishes replaces the verifier the first one will send.
        /// </summary>
        private string _codeVerifier;
        const string CodeChallengeMethod = "S256";
        const string ResponseType = "code";
        private string _authUrl;
        private string _callbackUrl;
        private AccessTokenClient _tokenClient;
        private CatBundleClient _catBundleClient;
        private UserProfileClient _userProfileClient;

        public FmaLoginService(string authUrl, string accessTokenUrl, string callbackUrl, string mpsUrl)
        {
            _authUrl = authUrl;
            _callbackUrl = callbackUrl;
            _tokenClient = new AccessTokenClient(accessTokenUrl, callbackUrl);
            _catBundleClient = new CatBundleClient(mpsUrl);
            _userProfileClient = new UserProfileClient(mpsUrl);
        }

        /// <summary>
        /// Returns tokens only when the callback carries a code and no error key; every failure
        /// path ends up as a single "Login Failed" exception.
        /// </summary>
        public async Task<TokenResponse> AuthenticateAftermarketUser(string clientId, string appId)
        {
            // The catch also rewraps the "Login Failed" exceptions thrown inside this block, so
            // callers get the real cause as InnerException, one or two levels deep.
            try
            {
                var authUrl = BuildAuthenticationUrl(clientId, appId);

                // Awaits until the browser redirects to the callback URL, and the redirect's query
                // values arrive in Properties.
                var webAuthenticationResult = await WebAuthenticator.AuthenticateAsync(new WebAuthenticatorOptions()
                {
                    CallbackUrl = new Uri(_callbackUrl),
                    Url = new Uri(authUrl)
                });

                string authCode = null;
                if (webAuthenticationResult != null && webAuthenticationResult.Properties != null)
                {
                    if (webAuthenticationResult.Properties.ContainsKey("error"))
                    {
                        throw new Exception("Login Failed");
                    }
                    // The ResponseType constant doubles as the callback key, because the
                    // authorization server returns the code in a parameter named "code".
                    webAuthenticationResult.Properties.TryGetValue(ResponseType, out authCode);

                    if (authCode != null)
                    {
                        return await _tokenClient.GetAccessTokenResponse(authCode, _codeVerifier, clientId);
                    }
                    else
                    {
                        throw new Exception("Login Failed");
                    }
                }
                else
                {
                    throw new Exception("Login Failed");
                }
            }
            catch (Exception ex)
            {
                // handle unstated cancel error and other issues
                throw new Exception("Login Failed", ex);
            }
        }

        public async Task<CatTokenResponse> GetCatBundle(string applicationId, string accessToken)
        {
            return await _catBundleClient.GetCatBundle(applicationId, accessToken);
        }

        public async Task<UserProfileResponse> GetUserProfile(string applicationId, string authToken)
        {
            return await _userProfileClient.GetUserProfile(applicationId, authToken);
        }

        /// <summary>
        /// Each parameter is appended with a leading ampersand, so _authUrl must already end in a
        /// query string; appId is not added to the URL.
        /// </summary>
        private string BuildAuthenticationUrl(string clientId, string appId)
        {
            var codeChallenge = CreateCodeVerifier();
            return _authUrl +
                $"&response_type={ResponseType}" +
                $"&scope=openid"+
                $"&redirect_uri=" + _callbackUrl +
                $"&code_challenge=" + codeChallenge +
                $"&code_challenge_method={CodeChallengeMethod}" +
                $"&client_id={clientId}";
        }

        /// <summary>
        /// Builds base64url strings, with padding stripped and + and / swapped for - and _. The 32
        /// random bytes encode to 44 base64 characters ending in one =, leaving a 43-character
        /// verifier, and the 32-byte SHA-256 hash gives a 43-character challenge the same way. Only
        /// the challenge is returned; the verifier stays in _codeVerifier for the token exchange.
        /// </summary>
        private string CreateCodeVerifier()
        {
            RandomNumberGenerator rg = RandomNumberGenerator.Create();
            byte[] rb = new byte[32];
            rg.GetBytes(rb);
            _codeVerifier = Convert.ToBase64String(rb).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            var codeChallenge = string.Empty;
            using (SHA256 sha = SHA256.Create())
            {
                // The S256 method hashes the ASCII verifier string itself, not the raw random
                // bytes.
                var challengeBytes = sha.ComputeHash(Encoding.UTF8.GetBytes(_codeVerifier));
                codeChallenge = Convert.ToBase64String(challengeBytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }

            return codeChallenge;
        }
    }
}
