/*
 * Builds Business Central endpoint URLs from a BCSettings instance by joining base address, tenant
 * and environment, then an OData action or the custom API path, with the company id. Both
 * constructors only store the settings. Each property recomputes its URL on every read, so later
 * changes to BCSettings show up at once.
 */
using _obmerix.ApiCalls.Models.BusinessCentral;
using Microsoft.Extensions.Options;
namespace _obmerix.ApiCalls.Services.Api.BC
{
    public class BCStore
    {
        public BCStore(IOptions<BCSettings> bcs)
        {
            BCSettings=bcs.Value;

        }
        public BCStore(BCSettings bcs)
        {
            BCSettings=bcs;

        }
        public BCSettings BCSettings { get; set; }
        public string addrCreateTran
        {
            get
            {
                var ret = $"{BCSettings.addr_bc_base}/{BCSettings.tenant_id}/{BCSettings.environment}/ODataV4/PressingTransactionValidator_CreateTransaction?company={BCSettings.company_id}";
                return ret;
            }
        }
        public string addrOdataPressTran
        {
            get
            {
                var ret = $"{BCSettings.addr_bc_base}/{BCSettings.tenant_id}/{BCSettings.environment}/ODataV4/PressingTransactionValidator_ValidateTransactionPrerequisites?company={BCSettings.company_id}";
                return ret;
            }
        }
        public string addr_API_Calliope
        {
            get
            {
                var ret = $"{BCSettings.addr_bc_base}/{BCSettings.tenant_id}/{BCSettings.environment}/api/calliope/gartedex/v1.0/companies({BCSettings.company_id})";
                return ret;
            }
        }
        public string AddrGetVendors(string prop, string value)
        {
            // The placeholders are literal text that is inserted and then replaced. prop goes in
            // unchanged. value has its single quotes doubled, as an OData string literal requires,
            // and is then URI-escaped; for example, "Paris 15" becomes Paris%2015 in the filter.
            string strA = "{prop}", strB = "{value}";
            var ret = $"{addr_API_Calliope}/vendors?$filter={strA} eq '{strB}'&$select=no,name,city,postCode, cfc5AS5ASecID";
            var safeValue = Uri.EscapeDataString((value ?? "").Replace("'", "''"));
            ret = ret.Replace(strA, prop).Replace(strB, safeValue);
            return ret;
        }

    }
}
