/*
 * OData result listing companies. Each OdCompany carries an etag, identity, address, contact and
 * payment fields, five additional fields, system timestamps, and nested lists of ship-to addresses
 * and contacts. Contact and ShiptoAddress follow the same etag-and-timestamp pattern. The etag is
 * mapped from @odata.etag by a Newtonsoft.Json attribute, so it binds only when these classes are
 * read with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class OdCompaniesResult : ODataBaseResult
    {
        /// <summary>
        /// This typed list hides ODataBaseResult.value; code that holds the object as an
        /// ODataBaseResult sees the base object property instead.
        /// </summary>
        public List<OdCompany> value { get; set; }
    }

    public class OdCompany
    {
        [JsonProperty("@odata.etag")]
        public string odataetag { get; set; }
        public string no { get; set; }
        public string name { get; set; }
        public string name2 { get; set; }
        public string address { get; set; }
        public string address2 { get; set; }
        public string city { get; set; }
        public string phoneNo { get; set; }
        public string shipToCode { get; set; }
        public string registrationNumber { get; set; }
        public string paymentTermsCode { get; set; }
        public string countryRegionCode { get; set; }
        /// <summary>
        /// blocked is a string here, not a bool.
        /// </summary>
        public string blocked { get; set; }
        public string billToCustomerNo { get; set; }
        public string paymentMethodCode { get; set; }
        public string postCode { get; set; }
        public string county { get; set; }
        public string eMail { get; set; }
        public string mobilePhoneNo { get; set; }
        public string sirenNo { get; set; }
        public string cfc5ASCardManufModeCode { get; set; }
        public string cagpgAdditionalFld1 { get; set; }
        public string cagpgAdditionalFld2 { get; set; }
        public string cagpgAdditionalFld3 { get; set; }
        public string cagpgAdditionalFld4 { get; set; }
        public string cagpgAdditionalFld5 { get; set; }
        /// <summary>
        /// Both timestamps are non-nullable and fall back to DateTime.MinValue when absent.
        /// </summary>
        public DateTime systemCreatedAt { get; set; }
        public DateTime systemModifiedAt { get; set; }
        /// <summary>
        /// shiptoAddress and contacts have no initializer and stay null unless the response
        /// includes them.
        /// </summary>
        public List<ShiptoAddress> shiptoAddress { get; set; }
        public List<Contact> contacts { get; set; }
    }

    public class Contact
    {
        [JsonProperty("@odata.etag")]
        public string odataetag { get; set; }
        public string no { get; set; }
        public string name { get; set; }
        public string name2 { get; set; }
        public string address { get; set; }
        public string address2 { get; set; }
        public string city { get; set; }
        public string phoneNo { get; set; }
        /// <summary>
        /// In Contact, comment is a bool, unlike the string fields around it.
        /// </summary>
        public bool comment { get; set; }
        public string eMail { get; set; }
        public string type { get; set; }
        public string companyNo { get; set; }
        public string companyName { get; set; }
        public string firstName { get; set; }
        public string surname { get; set; }
        public string jobTitle { get; set; }
        public string mobilePhoneNo { get; set; }
        public string organizationalLevelCode { get; set; }
        public bool cagpaIsSalesContact { get; set; }
        public string cagpaCustomerNo { get; set; }
        public bool cagpaIsPurchaseContact { get; set; }
        public string cagpaVendorNo { get; set; }
        public DateTime systemCreatedAt { get; set; }
        public DateTime systemModifiedAt { get; set; }
    }

    public class ShiptoAddress
    {
        [JsonProperty("@odata.etag")]
        public string odataetag { get; set; }
        /// <summary>
        /// ShiptoAddress adds customerNo and code to the same name, address, phone and e-mail
        /// fields that OdCompany uses.
        /// </summary>
        public string customerNo { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public string name2 { get; set; }
        public string address { get; set; }
        public string address2 { get; set; }
        public string city { get; set; }
        public string contact { get; set; }
        public string phoneNo { get; set; }
        public string countryRegionCode { get; set; }
        public string postCode { get; set; }
        public string county { get; set; }
        public string eMail { get; set; }
        public DateTime systemCreatedAt { get; set; }
        public DateTime systemModifiedAt { get; set; }
    }
}
