/*
 * Models OnFleet task payloads: OfTaskCreate is the body sent to create a task, OfTask and its
 * nested classes mirror a task as read back, and OfTasks wraps a list of them. OfTaskCreate keeps
 * its Tickets collection and its customFields list in step through a change handler, so the
 * tickets are serialized as one custom field named tickets. Times are nullable Unix millisecond
 * values, with DateTime views that are kept out of the JSON.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Text.Json.Serialization;
using _obmerix.ApiCalls.Models.Api;
using _obmerix.Utils.Extensions;

namespace _obmerix.ApiCalls.Models.OnFleet
{
    public class OfTasks : BaseApiObject
    {
        public List<OfTask> tasks { get; set; }
    }

    public class OfTaskCreate : BaseApiObject
    {
        /// <summary>
        /// Backing field for Tickets; the setter is the only place that attaches the change handler
        /// to it.
        /// </summary>
        private ObservableCollection<OfTicket> tickets;

        /// <summary>
        /// Starts with an empty collection; the Tickets setter subscribes to it so every add or
        /// remove rebuilds the custom field.
        /// </summary>
        public OfTaskCreate()
        {
            Tickets = new ObservableCollection<OfTicket>();
        }

        /// <summary>
        /// Fires on any add, remove, replace, move or reset of the subscribed collection and
        /// rebuilds the tickets field from scratch, so no incremental update is needed.
        /// </summary>
        private void Tickets_CollectionChanged(object sender,
                                               System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CreateCustomFieldsFromTickets();
        }

        /// <summary>
        /// With no tickets, the whole customFields list is emptied, including fields other than
        /// tickets. Otherwise a single tickets entry is found or created, and its value is
        /// overwritten.
        /// </summary>
        private void CreateCustomFieldsFromTickets()
        {
            // Adiciona os tickets
            if (Tickets.Count == 0)
                customFields.Clear(); // apaga os campos

            // Gera uma linha de texto como "serie,ticket|serie,ticket"
            else
            {
                // A separator goes only between items: tickets (1, 20) and (2, 5) give "1,20|2,5".
                string toSet = "";
                foreach (var b in Tickets)
                {
                    if (toSet != "") toSet += "|";
                    toSet += $"{b.Serie},{b.Numero}";
                }

                // The key is matched case-insensitively, so an entry named Tickets is reused
                // rather than duplicated; its key is then normalized to lowercase.
                var f = customFields.FirstOrDefault(f => f.key.ToLower() == "tickets");
                if (f == null)
                {
                    f = new OfCustomFieldCreate
                    {
                        key = "tickets"
                    };
                    customFields.Add(f);
                }
                else if (f.key != "tickets")
                    f.key = "tickets";

                // The value is replaced, not appended, so repeated rebuilds give the same result.
                f.value = toSet;
            }
        }
        /// <summary>
        /// Starts as an empty list, so the request serializes an empty array instead of null.
        /// </summary>
        public List<object> recipients { get; set; } = new List<object>();
        public string destination { get; set; }
        public string notes { get; set; }

        /// <summary>
        /// Unix time in milliseconds; null serializes as null and reads back through
        /// CompleteAfterDt as a null DateTime.
        /// </summary>
        public long? completeAfter { get; set; }

        /// <summary>
        /// DateTime view over completeAfter, converted through the millisecond extensions in both
        /// directions. JsonIgnore keeps it out of the payload, so only the numeric field is sent.
        /// </summary>
        [JsonIgnore] public DateTime? CompleteAfterDt
        {
            get => completeAfter?.ToDateTimeFromMillisec();
            set => completeAfter = value?.ToUnixTimeMillisec();
        }

        public long? completeBefore { get; set; }

        /// <summary>
        /// Same conversion as CompleteAfterDt, applied to completeBefore.
        /// </summary>
        [JsonIgnore]
        public DateTime? CompleteBeforeDt
        {
            get => completeBefore?.ToDateTimeFromMillisec();
            set => completeBefore = value?.ToUnixTimeMillisec();
        }

        /// <summary>
        /// Each new task defaults to a TEAM container with a preset team id; assign container to
        /// send something else.
        /// </summary>
        public OfContainer container { get; set; } = new OfContainer
        {
            type = "TEAM",
            team = "YOUR_ONFLEET_TEAM_ID"
        };

        public OfMerchant merchant { get; set; }
        public bool pickupTask { get; set; }

        
        /// <summary>
        /// Initialized here, before the constructor body runs. Assigning Tickets in the constructor
        /// calls CreateCustomFieldsFromTickets at once, and that method reads this list.
        /// </summary>
        public List<OfCustomFieldCreate> customFields { get; set; } = new List<OfCustomFieldCreate>();

        /// <summary>
        /// Tickets são passados a partir do CustomFields. 
        /// Criar internamente os campos, com isso.
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<OfTicket> Tickets
        {
            get => tickets;

            set
            {
                // Detaches from the previous collection, so later changes to it no longer rewrite
                // this task's custom fields.
                if (tickets != null) tickets.CollectionChanged -= Tickets_CollectionChanged;
                tickets = value;
                tickets.CollectionChanged += Tickets_CollectionChanged;
                // Rebuilds right away, so the fields match a collection that already holds tickets
                // when it is assigned.
                CreateCustomFieldsFromTickets();
            }
        }
    }

    /// <summary>
    /// One ticket reference; Serie and Numero form each "serie,numero" pair in the tickets custom
    /// field.
    /// </summary>
    public class OfTicket
    {
        public int Serie { get; set; }
        public int Numero { get; set; }
    }

    /// <summary>
    /// Key/value pair sent with task creation; OfTaskCreate writes the tickets entry itself.
    /// </summary>
    public class OfCustomFieldCreate
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    public class OfMerchant
    {
        public string name { get; set; }
        public string address { get; set; }
        public string notes { get; set; }
    }

    /// <summary>
    /// Task as read back. Merchant, worker and creator are plain strings here, while destination is
    /// a full OfDestination and recipients are OfRecipient objects, unlike the destination string
    /// used in OfTaskCreate.
    /// </summary>
    public class OfTask : BaseApiObject
    {
        public string id { get; set; }
        public long timeCreated { get; set; }
        public long timeLastModified { get; set; }
        public string organization { get; set; }
        public string shortId { get; set; }
        public object orderShortId { get; set; }
        public string trackingURL { get; set; }
        public string worker { get; set; }
        public string merchant { get; set; }
        public string executor { get; set; }
        public string creator { get; set; }
        public List<object> dependencies { get; set; }
        public int state { get; set; }
        /// <summary>
        /// Nullable, so a JSON null here deserializes instead of failing as it would for a plain
        /// long.
        /// </summary>
        public long? completeAfter { get; set; }
        public long? completeBefore { get; set; }
        public bool pickupTask { get; set; }
        public string notes { get; set; }
        public OfCompletionDetails completionDetails { get; set; }
        public List<object> feedback { get; set; }
        public List<object> metadata { get; set; }
        public OfOverrides overrides { get; set; }
        public int quantity { get; set; }
        public OfAdditionalQuantities additionalQuantities { get; set; }
        public int serviceTime { get; set; }
        public OfIdentity identity { get; set; }
        public OfAppearance appearance { get; set; }
        public bool scanOnlyRequiredBarcodes { get; set; }
        /// <summary>
        /// Read-side custom fields carry definition metadata, unlike the key/value-only
        /// OfCustomFieldCreate used when creating.
        /// </summary>
        public List<OfCustomField> customFields { get; set; }
        public OfContainer container { get; set; }
        public bool trackingViewed { get; set; }

        /// <summary>
        /// Declared as object, so System.Text.Json fills these with a JsonElement that callers must
        /// inspect themselves.
        /// </summary>
        public object delayTime { get; set; }
        public object estimatedCompletionTime { get; set; }
        public object estimatedArrivalTime { get; set; }
        public object eta { get; set; }
        public List<OfRecipient> recipients { get; set; }
        public OfDestination destination { get; set; }
    }

    public class OfContext
    {
        public bool isRequired { get; set; }
        public List<OfCondition> conditions { get; set; }
        public string name { get; set; }
    }

    public class OfCondition
    {
        public string fieldName { get; set; }
        public string comparison { get; set; }
        public bool targetValue { get; set; }
    }

    public class OfCustomField
    {
        public string description { get; set; }
        public bool asArray { get; set; }
        public List<string> visibility { get; set; }
        public List<string> editability { get; set; }
        public string key { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public List<OfContext> contexts { get; set; }
        public string value { get; set; }
    }

    public class OfAdditionalQuantities
    {
        public int quantityA { get; set; }
        public int quantityB { get; set; }
        public int quantityC { get; set; }
    }

    public class OfAppearance
    {
        public object triangleColor { get; set; }
    }

    public class OfCompletionDetails
    {
        public string failureNotes { get; set; }
        public string successNotes { get; set; }
        public string failureReason { get; set; }
        public List<object> events { get; set; }
        public List<object> actions { get; set; }
        public long? time { get; set; }
        public string signatureUploadId { get; set; }
        public object photoUploadId { get; set; }
        public object photoUploadIds { get; set; }
        public List<object> firstLocation { get; set; }
        public List<object> lastLocation { get; set; }
        public List<object> unavailableAttachments { get; set; }
    }

    public class OfContainer
    {
        public string type { get; set; }
        public string team { get; set; }
        public string organization { get; set; }
    }

    public class OfIdentity
    {
        public int failedScanCount { get; set; }
        public object checksum { get; set; }
    }

    public class OfOverrides
    {
        public object recipientName { get; set; }
        public object recipientNotes { get; set; }
        public object recipientSkipSMSNotifications { get; set; }
        public object useMerchantForProxy { get; set; }
    }

    public class OfRecipient
    {
        public string id { get; set; }
        public object timeCreated { get; set; }
        public object timeLastModified { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public string notes { get; set; }
        public string organization { get; set; }
        public bool skipSMSNotifications { get; set; }
        public List<object> metadata { get; set; }
    }
}
