using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.Osiris
{
    /// <summary>
    /// Dados para envio a Osiris de plano de fim da produção.
    /// </summary>
    public class OsiEndOfProdSend : BaseApiObject
    {
        /// <summary>
        /// Defaults to the awaiting delivery status, so a new instance already carries it without
        /// setting it.
        /// </summary>
        public string ordStatus { get; set; } = "awaitingDelivery";
    }
    public class OsiEndOfProdRec : BaseOsiRes
    {
    }
}
