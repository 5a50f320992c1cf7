/*
 * Models a transaction-creation payload in two shapes. BCTransactionCreateParamsRec holds a single
 * DateTime and a nested ItemsJson list of items with their services. BCTransactionCreateParamsSend
 * hides that DateTime and Items from JSON and exposes them instead as a date string, a time string
 * and the items serialized into one JSON string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.Json;
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class BCTransactionCreateParamsSend: BCTransactionCreateParamsRec
    {
        /// <summary>
        /// With only Newtonsoft.Json and System.Text.Json imported, JsonIgnore resolves to the
        /// Newtonsoft attribute, so the Send shape's hiding works with Newtonsoft serialization.
        /// </summary>
        [JsonIgnore]
        public override DateTime TransactionDateTime { get => base.TransactionDateTime; set
            {
                base.TransactionDateTime = value;
            }
        }
        public string transactionDate
        {
            get
            {
                return this.TransactionDateTime.ToString("yyyy-MM-dd");
            }
        }

        public string transactionTime
        {
            get
            {
                // HH gives a 24-hour clock, so 2:05:09 PM becomes 14:05:09.
                return this.TransactionDateTime.ToString("HH:mm:ss");
            }
        }

        public string itemsJson {
            // The whole ItemsJson object is serialized, so the string has the form
            // {"items":[...]}, not a bare array.
            get => JsonConvert.SerializeObject(this.Items);
        }
        [JsonIgnore]
        public override ItemsJson Items 
        {
            get => _Items;
            set => _Items = value;
        }
    }

    public class BCTransactionCreateParamsRec: BaseApiObject
    {
        public virtual DateTime TransactionDateTime { get; set; }
        public string vendorNo { get; set; }
        public string cardNo { get; set; }
        public string comment { get; set; }
        public string ticketNo { get; set; }
        public virtual ItemsJson Items
        {
            get => _Items;
            set => _Items = value;
        }
        /// <summary>
        /// Starting from an empty ItemsJson keeps Items and its inner list non-null unless a caller
        /// assigns null.
        /// </summary>
        protected ItemsJson _Items = new ItemsJson();
    }

    public class ItemsJson
    {
        public List<BCTransactionItem> items {
            get => _items;
            set => _items = value;
        }
        private List<BCTransactionItem> _items = new List<BCTransactionItem>();
    }

    public class BCTransactionItem
    {
        public string categoryCode { get; set; }
        public string itemCode { get; set; }
        public int itemQuantity { get; set; }
        public string serialNo { get; set; } = "";
        public List<BCTransactionService> services { get; set; } = new List<BCTransactionService>();
    }

    public class BCTransactionService
    {
        public string serviceCode { get; set; }
        public int serviceQuantity { get; set; }

        public int unitPoints { get; set; }
    }
}
