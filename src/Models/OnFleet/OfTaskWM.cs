/*
 * A task record carrying a store code, a B2B code, a date, a type character and a list of
 * serie/numero tickets. DateReal converts the stored Unix millisecond value and is marked
 * NotMapped, so it is not treated as a mapped column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;
using System.Text.Json.Serialization;
using _obmerix.ApiCalls.Models.Api;
using _obmerix.Utils.Extensions;

namespace _obmerix.ApiCalls.Models.OnFleet
{
    public class OfTaskWM : BaseApiObject
    {
        public int CodigoLoja { get; set; }
        public int B2BCodigo { get; set; }
        public List<OfTicket> Tickets { get; set; }
        public long DateUnix { get; set; }

        [NotMapped] public DateTime DateReal => DateUnix.ToDateTimeFromMillisec();
        public char Type { get; set; }

        public override string ToString()
        {
            return $"{B2BCodigo}, {DateReal.ToShortDateString()}, {Type}";
        }

        public string TicketsString()
        {
            string sep = "";
            StringBuilder sb = new StringBuilder();
            foreach (var t in Tickets)
            {
                // The separator goes only between items, giving the same layout as the tickets
                // custom field: (1, 20) then (2, 5) gives "1,20|2,5".
                sb.Append(sep + $"{t.Serie},{t.Numero}");
                if(sep == "") sep = "|";
            }
            return sb.ToString();

        }
    }
}
