/*
 * Reads a JWT string without validating it and returns one claim's value by type, or null when the
 * token has no claim of that type.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace Lanromex.DiagNow.Maui.Extensions;

public static class JwtExtensions
{
    public static JwtSecurityToken DecodeTokenFromString(this string securedToken)
    {
        var handler = new JwtSecurityTokenHandler();
        
        return handler.ReadToken(securedToken) as JwtSecurityToken;
    }
    
    public static string GetTokenClaimFromString(this string token, string name)
    {
        var decoded = token.DecodeTokenFromString();
        return decoded.GetClaim(name);
    }
    
    /// <summary>
    /// Claim types must match exactly, and when several claims share a type the first one's value
    /// is returned.
    /// </summary>
    public static string GetClaim(this JwtSecurityToken token, string name)
        => token.Claims.Any(x => x.Type == name) 
            ? token.Claims.First(claim => claim.Type == name).Value
            : null;
}
