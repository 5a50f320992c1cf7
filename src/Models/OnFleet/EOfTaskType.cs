/*
 * Single-character codes for task kinds, kept as char constants rather than an enum.
 */
namespace _obmerix.ApiCalls.Models.OnFleet
{
    public static class EOfTaskType
    {
        public const char Picking = 'P';
        public const char Delivery = 'D';
    }
}
