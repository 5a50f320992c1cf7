/*
 * Price list models. PFPLShort carries a code and a name, extended with an optional group code and
 * then a VAT rate for services. A price list holds TPSDetail rows tying a piece code to a service
 * code with a value.
 */
using System.Text.Json.Serialization;

namespace _obmerix.ApiCalls.Models.PressingFlow
{
    public class PFPLShort
    {
        public int Codigo { get; set; }
        public string? Name { get; set; }
    }
    public class PFPLShortWithGroup : PFPLShort
    {
        public int? CodigoGroup { get; set; }
    }
    public class PFService : PFPLShortWithGroup
    {
        public decimal? TauxTVA { get; set; }
    }

    public class PFPriceList
    {
        public int Codigo { get; set; }
        public string? Name { get; set; }
        public List<TPSDetail> Items { get; set; } = new List<TPSDetail>();
        public object Clone()
        {
            // MemberwiseClone is shallow: the copy shares the same Items list, so rows added
            // through one show in the other.
            return this.MemberwiseClone();
        }
    }
    public class TPSDetail
    {
        public int CodigoPeca { get; set; }
        public int CodigoServico { get; set; }
        public int Order { get; set; }
        public int? CodigoCategorieMobile { get; set; }
        public decimal Value { get; set; }
        public bool Default { get; set; }
        public string? UM { get; set; }
        public bool PrixVariable { get; set; }
    }
}
