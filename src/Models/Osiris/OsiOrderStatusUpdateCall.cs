/*
 * Status update exchange with Osiris. The send side carries only the new status string, and the
 * receive side returns the order record with its totals and Stripe payment fields.
 */
using System;
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.Osiris
{
    // Estatuto para atualização
    public class OsiOrderStatusUpdateSend : BaseApiObject
    {
        /// <summary>
        /// Free-form string; OsiEndOfProdSend uses the value awaitingDelivery.
        /// </summary>
        public string ordStatus { get; set; }
    }

    public class OsiOrderStatusUpdateRec : BaseApiObject
    {
        public int id { get; set; }
        public DateTime ordDate { get; set; }
        public string ordComment { get; set; }
        public double ordTotalPrice { get; set; }
        public string ordNum { get; set; }
        public string osrCustomer { get; set; }
        public string ordStatus { get; set; }
        public string osrLockers { get; set; }
        public bool ordIsPrePayed { get; set; }
        public string ordStripeInfo { get; set; }
        public string ordStripePm { get; set; }
        public double ordStripeAmount { get; set; }
        public string ordStripeCurrency { get; set; }
        public double ordPricelistTotal { get; set; }
    }
}
