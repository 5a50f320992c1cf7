/*
 * Adds OsirisOk, code 1 with text OK, to FactWebResponses; OsiEnums is empty.
 */
using _obmerix.ApiCalls.Models.Base;

namespace _obmerix.ApiCalls.Models.Osiris
{
    internal class OsiEnums
    {
    }

    public class OsirisWebRes : FactWebResponses
    {
        public static readonly FactWebResponse OsirisOk = new(1, "OK");

    }
}
