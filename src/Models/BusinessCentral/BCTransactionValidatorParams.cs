/*
 * Input for a transaction validation call, written out by hand as a JSON body.
 */
using _obmerix.ApiCalls.Models.Api;
using System;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class BCTransactionValidatorParams : BaseApiObject
    {
        public DateTime transactionDate { get; set; }
        public required string vendorNo { get; set; }
        public required string cardNo { get; set; }
        public virtual string lojCodigoExterno { get; set; }
        /// <summary>
        /// Only transactionDate (as yyyy-MM-dd), vendorNo and cardNo are written; lojCodigoExterno
        /// is left out, and the values are inserted verbatim between the quotes.
        /// </summary>
        public string ToBcJsonString()
        {
            var auxDate = transactionDate.ToString("yyyy-MM-dd");
            var ret = $@"{{
    ""transactionDate"": ""{auxDate}"",
    ""vendorNo"": ""{vendorNo}"", 
    ""cardNo"": ""{cardNo}""
}}";
            return ret; 
        }
    }
}
