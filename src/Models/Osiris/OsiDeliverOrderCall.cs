namespace _obmerix.ApiCalls.Models.Osiris
{
    /// <summary>
    /// Dados para atualizar encomenda
    /// </summary>
    public class OsiDeliverOrderCall
    {
        /// <summary>
        /// Id atribuído pela Osiris
        /// </summary>
        public int orderId { get; set; }

        /// <summary>
        /// Data marcada da entrega
        /// </summary>
        public DateTime deliveryDatetime { get; set; }
    }
}
