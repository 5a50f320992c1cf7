/*
 * Request body for updating an order's lines. It holds an order id plus details, each an article
 * with optional brand, size and colour ids, a comment, reservations, and the services applied with
 * an integer price.
 */
using System.Collections.Generic;
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.Osiris
{/// <summary>
 /// Atualização dos detalhes de uma encomenda
 /// </summary>
    public class OsiOrderUpdateSend : BaseApiObject
    {
        public int orderId { get; set; }
        public List<OsiOrderDetail> orderDetails { get; set; }
    }

    /// <summary>
    /// Objeto do detalhe
    /// </summary>
    public class OsiOrderDetail
    {
        public int idArticle5net { get; set; }
        public string itemName { get; set; }
        public int idTag { get; set; }
        /// <summary>
        /// Nullable, so an unset attribute serializes as null rather than 0.
        /// </summary>
        public int? idBrand { get; set; }
        public int? idSize { get; set; }
        public int? idColour { get; set; }
        public string itemComment { get; set; }
        public string reservations { get; set; }
        public List<Service> services { get; set; }
    }

    /// <summary>
    /// Serviço aplicado a uma peça
    /// </summary>
    public class Service
    {
        public int idService5net { get; set; }
        public string serviceName { get; set; }
        public int price { get; set; }
    }
}
