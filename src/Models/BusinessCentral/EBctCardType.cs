/*
 * Kinds of Business Central card; numbering starts at 1, so the default value 0 matches no member.
 */
namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public enum EBctCardType
    {
        B2B_Card = 1,
        BC_Card = 2
    }
}
