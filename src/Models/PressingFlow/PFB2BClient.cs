/*
 * Holds a B2B client record with a code, an optional price list code, a name and a card barcode,
 * and prints it as "code name (barcode)".
 */
namespace _obmerix.ApiCalls.Models.PressingFlow
{
    public class PFB2BClient
    {
        public PFB2BClient()
        {
           
        }
        public int Codigo { get; set; }
        public int? CodigoPriceList { get; set; }

        public string? Name { get; set; }
        public string? CardBarCode { get; set; }

        public override string ToString()
        {
            return $"{Codigo} {Name} ({CardBarCode})";
        }
    }
}
