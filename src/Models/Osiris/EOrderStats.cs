/*
 * Lists order statuses as EOrdStat records, each pairing a numeric id from 10 to 70 with a French
 * caption. Being records, two instances compare equal when both id and caption match.
 */
namespace _obmerix.ApiCalls.Models.Osiris
{
    public static class EOrderStats
    {
        public static EOrdStat INPREPARATION = new(10, "En cours de traitement");
        public static EOrdStat FINDEPRODUCTION = new(15, "Fin de production");
        public static EOrdStat AWAITING = new(20, "En attente de livraison");
        public static EOrdStat DELIVERED = new(30, "Livrée");
        public static EOrdStat RECOVERY = new(40, "Récupérée");
        public static EOrdStat PAID = new(50, "Payée");
        public static EOrdStat PAYMENT_FAILED = new(60, "Paiement échoué");
        public static EOrdStat WAITING_FOR_PAYMENT = new(70, "En attente de paiement");
    }
    public record EOrdStat(int Id, string Caption);
}
