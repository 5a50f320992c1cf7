/*
 * Result of validating a transaction: the vendor, payee, beneficiary, bill-to and sell-to parties,
 * a points balance, the vendor unit price, contract and card type fields, two feature flags and a
 * list of allowed services. The OData error field is inherited, so a failed call can fill error
 * instead of these values. Each BCTransactServiceValid names a category, an item and a service
 * with its points, unit price, flags and numeric ids.
 */
using _obmerix.ApiCalls.Models.Api;
using System.Collections.Generic;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class BCTransactionValidated: ODataBaseWError
    {
            //string|null
            public string transactionNo { get; set; }
            //string|null
            public string vendorNo { get; set; }
            //string|null
            public string payToVendorNo { get; set; }
            //string|null
            public string beneficiaryNo { get; set; }
            //string|null
            public string billToCustomerNo { get; set; }
            //string|null
            public string sellToCustomerNo { get; set; }
            /// <summary>
            /// pointsBalance is a non-nullable int and reads 0 when the response leaves it out.
            /// </summary>
            public int pointsBalance { get; set; }
            /// <summary>
            /// vendorUnitPrice is a decimal, while the per-service unitPrice is a double.
            /// </summary>
            public decimal vendorUnitPrice { get; set; }
            //string|null
            public string shipToAddressCode { get; set; }
            //BCTransactServiceValid[]|null
            public List<BCTransactServiceValid> service { get; set; }
        //string|null
        public string beneficiaryName { get; set; }
            //string|null
            public string beneficiaryFirstName { get; set; }
            //string|null
            public string billToCustomerName { get; set; }
            //string|null
            public string sellToCustomerName { get; set; }
            //string|null
            public string applContractNo { get; set; }
            //string|null
            public string baremeContrat { get; set; }
            //string|null
            public string cardType { get; set; }
            public bool manageTagFactory { get; set; }
            public bool conciergeService { get; set; }
    }
    
    public class BCTransactServiceValid
    {
            //string|null
            public string categoryCode { get; set; }
            //string|null
            public string categoryDescription { get; set; }
            //string|null
            public string itemCode { get; set; }
            //string|null
            public string itemDescription { get; set; }
            //string|null
            public string serviceCode { get; set; }
            //string
            public string serviceDescription { get; set; }
            public int pointNos { get; set; }
            public double unitPrice { get; set; }
            /// <summary>
            /// The @ prefix lets the C# keyword default serve as the property name; the property is
            /// still named default.
            /// </summary>
            public bool @default { get; set; }
            public bool assemblyConveyor { get; set; }
            public bool externalProduction { get; set; }
            public int IdArticle { get; set; }
            public int IdService { get; set; }
            public override string ToString()
            {
                // Example output: CAT => ITEM && SVC : 5pts (default). The suffix appears only
                // when @default is true.
                var ret = $@"{categoryCode} => {itemCode} && {serviceCode} : {pointNos}pts {(@default ? "(default)" : "")}";
                return ret;
            }
    }
}
