/*
 * Gives a service line value equality over ID_Service, Price, Measure1 and Measure2. UM is
 * ignored, so the same service in different units compares equal. Decimal comparison is by value,
 * so 1.0 and 1.00 match.
 */
using System.Text.Json.Serialization;

namespace _obmerix.ApiCalls.Models.PressingFlow
{
    public class PFOrderDetailService : IEquatable<PFOrderDetailService>
    {
        public int ID_Service { get; set; }
        public decimal Price { get; set; }
        public string? UM { get; set; }
        public decimal Measure1 { get; set; }
        public decimal Measure2 { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as PFOrderDetailService);
        }

        public bool Equals(PFOrderDetailService? other)
        {
            return other is not null && 
                other.ID_Service == this.ID_Service &&
                other.Price == this.Price &&
                other.Measure1 == this.Measure1 &&
                other.Measure2 == this.Measure2;
        }

        public static bool operator ==(PFOrderDetailService item1, PFOrderDetailService item2)
        {
            // Checking references first makes two nulls equal and skips the field comparison for
            // the same instance.
            if (ReferenceEquals(item1, item2))
                return true;

            if (item1 is null || item2 is null)
                return false;

            return item1.Equals(item2);
        }
        public static bool operator !=(PFOrderDetailService item1, PFOrderDetailService item2) => !(item1 == item2);

    }
}
