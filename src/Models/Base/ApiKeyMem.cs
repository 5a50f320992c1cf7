/*
 * Describes one API key held in memory, with its country, store code, role, database name and id;
 * the validity dates and the description come from TimedBaseModel.
 */
namespace _obmerix.ApiCalls.Models.Base
{
    #region ApiKeys
    public class ApiKeyMem: TimedBaseModel
    {
        // Property for the KeyValue
        private string _KeyValue;

        public string KeyValue
        {
            get { return _KeyValue; }
            set { _KeyValue = value; }
        }
        public string Country { get; set; }
        public int? CodigoLoja { get; set; }
        public string Role { get; set; }
        public string DbName { get; set; }
        public int ID { get; set; }

        public override string ToString()
        {
            // The text includes the key value itself, the inherited Description and the DB name; a
            // null CodigoLoja prints as an empty slot.
            return $"API Key: {KeyValue}, {this.Country}, {this.CodigoLoja}, {Role}, {this.Description}, DB: {this.DbName}";
        }
    }
    #endregion
}
