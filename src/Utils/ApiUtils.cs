using System.IdentityModel.Tokens.Jwt;

namespace _obmerix.Utils;

public static class ApiUtils
{
    /// <summary>
    /// Reads the exp claim of a JWT without checking its signature; null when the token is empty
    /// or not a JWT.
    /// </summary>
    public static DateTime? GetJwtTokenExp(string token)
    {
        var handler = new JwtSecurityTokenHandler();
        return handler.CanReadToken(token) ? handler.ReadJwtToken(token).ValidTo : null;
    }
}
