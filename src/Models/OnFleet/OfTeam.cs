/*
 * Team record with an id, creation and modification times stored as long numbers, a name, a hub,
 * and lists of worker, manager and task strings.
 */
using System.Collections.Generic;

namespace _obmerix.ApiCalls.Models.OnFleet;

public class OfTeam
{
    public string id { get; set; }
    public long timeCreated { get; set; }
    public long timeLastModified { get; set; }
    public string name { get; set; }
    public List<string> workers { get; set; }
    public List<string> managers { get; set; }
    public string hub { get; set; }
    public bool enableSelfAssignment { get; set; }
    public List<string> tasks { get; set; }

    /// <summary>
    /// Only the name is returned, so a team prints or displays by its name alone.
    /// </summary>
    public override string ToString() => name;
}
