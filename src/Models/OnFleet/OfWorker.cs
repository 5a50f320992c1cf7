/*
 * Worker record with an id, name and phone, derived from BaseApiObject.
 */
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.OnFleet;

public class OfWorker : BaseApiObject
{
    public string id { get; set; }
    public string name { get; set; }
    public string phone { get; set; }
}
