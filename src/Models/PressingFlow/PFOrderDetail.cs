/*
 * Defines value equality for an order line. Two details match when article, free reserve, blocking
 * flag and status agree, and when their reserve ids and services are equal as unordered
 * collections. Qty and ItemNr play no part. The == and != operators route to the same Equals, so
 * both ways of comparing agree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace _obmerix.ApiCalls.Models.PressingFlow
{
    public class PFOrderDetail : IEquatable<PFOrderDetail>
    {
        public int ID_Article { get; set; }
        public List<PFOrderDetailService> Services { get; set; } = new List<PFOrderDetailService>();
        public List<int> Reserves { get; set; } = new List<int>();
        public string? FreeReserve { get; set; }
        public bool BlockingReserve { get; set; }
        public string? Status { get; set; }
        public int Qty { get; set; }
        public short ItemNr { get; set; }

        public override bool Equals(object? other)
        {
            return Equals(other as PFOrderDetail);
        }

        public bool Equals(PFOrderDetail? other)
        {
            if (other is null)
                return false;
            else
            {
                bool toRet = other.ID_Article == this.ID_Article &&
                                other.FreeReserve == this.FreeReserve &&
                                other.BlockingReserve == this.BlockingReserve &&
                                other.Status == this.Status;

                // Reservas
                var r1 = Reserves.OrderBy(f => f).ToList();
                // Sorting both reserve lists makes order irrelevant but keeps duplicates: [3,1]
                // equals [1,3], while [1,1] and [1] differ at the count check.
                var r2 = other.Reserves.OrderBy(f => f).ToList();
                toRet &= r1.Count == r2.Count;
                if (toRet)
                {
                    for (int i = 0; toRet && i < r1.Count; i++)
                    {
                        toRet &= r1[i] == r2[i];
                    }
                }

                // Services are sorted on every compared field, so the pairwise loop lines up
                // matching entries whatever the list order. Each pair is then compared with the
                // service == operator, which ignores UM.
                var s1 = Services.OrderBy(f => f.ID_Service)
                    .ThenBy(f => f.Price)
                    .ThenBy(f => f.Measure1)
                    .ThenBy(f => f.Measure2)
                    .ToList();
                var s2 = other.Services.OrderBy(f => f.ID_Service)
                    .ThenBy(f => f.Price)
                    .ThenBy(f => f.Measure1)
                    .ThenBy(f => f.Measure2)
                    .ToList();
                toRet &= (s1.Count == s2.Count);
                if (toRet)
                {
                    // Serviços
                    for (int i = 0; toRet && i < s1.Count; i++)
                    {
                        toRet &= s1[i] == s2[i];
                    }
                }
                return toRet;
            }
        }

        public static bool operator ==(PFOrderDetail item1, PFOrderDetail item2)
        {
            // ReferenceEquals, not ==, avoids recursing into this operator, and returns true when
            // both sides are null.
            if (ReferenceEquals(item1, item2))
                return true;

            if (item1 is null || item2 is null)
                return false;

            return item1.Equals(item2);
        }
        public static bool operator !=(PFOrderDetail item1, PFOrderDetail item2) => !(item1 == item2);
    }
}
