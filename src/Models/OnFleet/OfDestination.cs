/*
 * Models OnFleet destinations. OfDestinationShort holds only an address and notes, and is the
 * shape sent on create. OfDestination extends it with the fields the service returns: id, long
 * timestamps, a coordinate list, warnings and a GPS flag. OfAddress is a plain set of string
 * address parts.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.OnFleet
{
    public class OfAddress
    {
        public string number { get; set; }        
        public string street { get; set; }        
        public string apartment { get; set; }        
        public string city { get; set; }        
        public string state { get; set; }        
        public string country { get; set; }        
        public string postalCode { get; set; }
    }
    /// <summary>
    /// Destino no onFleet, usado no POST
    /// </summary>
    public class OfDestinationShort : BaseApiObject
    {
        public OfAddress address { get; set; }
        public string notes { get; set; }
    }
    /// <summary>
    /// Destino no onFleet, usado no GET
    /// </summary>
    public class OfDestination : OfDestinationShort
    {
        public string id { get; set; }
        public long timeCreated { get; set; }
        public long timeLastModified { get; set; }
        public List<double> location { get; set; }
        public List<object> metadata { get; set; }
        public string googlePlaceId { get; set; }
        public List<object> warnings { get; set; }
        public bool useGPS { get; set; }
    }
}
