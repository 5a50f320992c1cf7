/*
 * Defines the PressFlow order payloads. PFCreateOrderCall and PFServiceComment carry a
 * create-order request using camelCase property names. PFOrder is the order with its detail lines,
 * and RegroupDetails compacts those lines in place by merging neighbours.
 */
using System.Text.Json.Serialization;


namespace _obmerix.ApiCalls.Models.PressingFlow
{
    public class PFServiceComment
    {
        public string name { get; set; }
        public string comment { get; set; }
    }

    public class PFCreateOrderCall
    {
        public int orderId { get; set; }
        public string? publicId { get; set; }
        public object? cover { get; set; }
        public string? email { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string? phone { get; set; }
        public int logisticRoute { get; set; }
        public string? orderNotes { get; set; }
        public List<PFServiceComment> services { get; set; }
        public string? shopId { get; set; }
        public int codigoClienteB2B { get; set; }
    }
    /// <summary>
    /// Class PFOrder class for the orders of PressFlow2.0 
    /// </summary>
    public class PFOrder : Api.BaseApiObject
    {
        public int ID_OrderPeressingFlow { get; set; }
        public int ID_PriceList { get; set; }
        public int ID_Client5asec { get; set; }
        public int? ID_Shop { get; set; } = null;
        public int? ID_Status { get; set; } = null;
        public int ID_Source { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string? Phone { get; set; }
        public string? Email { get; set; }
        public string? Address { get; set; }
        public int? LogisticRoute { get; set; }
        public string? OrderNotes { get; set; }
        public List<PFOrderDetail> Details { get; set; } = new List<PFOrderDetail>();
        public List<string>? Covers { get; set; } = new List<string>();
        public string? FactoryClientCards { get; set; }


        /// <summary>
        /// Merges only adjacent lines, so two equal lines with a different line between them stay
        /// separate.
        /// </summary>
        public void RegroupDetails()
        {
            int il = 0;
            while (il < Details.Count)
            {
                if (il + 1 < Details.Count)
                {
                    // Uses the == operator of PFOrderDetail. il does not advance after a merge, so
                    // a whole run collapses: three equal lines with quantities 1, 2 and 3 become
                    // one line with 6.
                    if (Details[il] == Details[il + 1])
                    {
                        Details[il].Qty = Details[il].Qty + Details[il + 1].Qty;
                        Details.RemoveAt(il + 1);
                    }
                    else
                        il++;
                }
                else
                    il++;
            }
        }
    }
}
