namespace _obmerix.ApiCalls.Models.Osiris
{
    /// <summary>
    /// Dados para criação de encomendas na Osiris
    /// </summary>
    public class OsiCreateOrderCall
    {
        /// <summary>
        /// Current id 
        /// </summary>
        public int orderId { get; set; }
        /// <summary>
        /// I dnumeric code
        /// </summary>
        public string publicId { get; set; }
        /// <summary>
        /// Código conforme ser gera
        /// </summary>
        public object cover { get; set; }
        /// <summary>
        /// E-mail do cliente
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// Customer name and phone sent as given.
        /// </summary>
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string phone { get; set; }
        /// <summary>
        /// Id da rota
        /// </summary>
        public int logisticRoute { get; set; }
        /// <summary>
        /// Observação
        /// </summary>
        public string orderNotes { get; set; }
        /// <summary>
        /// Lista de serviços da encomenda
        /// <para><see cref="_obmerix.ApiCalls.Models.Osiris.OsiServiceComment"/></para>
        /// </summary>
        public List<OsiServiceComment> services { get; set; }
        /// <summary>
        /// Id da loja
        /// </summary>
        public string shopId { get; set; }
        /// <summary>
        /// Identificador do cliente na base de dados do procIndus
        /// </summary>
        public string factoryClienCard { get; set; }
    }

    /// <summary>
    /// Serviços e observações
    /// </summary>
    public class OsiServiceComment
    {
        /// <summary>
        /// Nome do serviço. Conforme 5Net.
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Observação
        /// </summary>
        public string comment { get; set; }
    }
}
