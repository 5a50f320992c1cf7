/*
 * Token string kept with the inherited validity window; TokenValue is required at construction.
 */
namespace _obmerix.ApiCalls.Models.Base
{
    public class TokenMem: TimedBaseModel
    {
        public required string TokenValue { get; set; }
    }
}
