/*
 * Login request that carries an API key with a country, store code and name; unlike in ApiKeyMem,
 * CodigoLoja is a string here.
 */
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.Base;

public class NLoginRequest : BaseApiObject
{
    public string ApiKey { get; set; }
    public string Country { get; set; }
    public string CodigoLoja { get; set; }
    public string Name { get; set; }

    public override string ToString()
    {
        // The key is printed last.
        return $"{this.Country} {this.Name} {this.CodigoLoja} {this.ApiKey}";
    }

}
