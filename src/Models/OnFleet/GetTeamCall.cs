using System;
using System.Collections.Generic;
using System.Text.Json;
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.OnFleet
{
    /// <summary>
    /// Chamada para verificar os turnos do dia, lista de motoristas, etc.
    /// </summary>
    public class GetTeamCallSend : BaseApiObject
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public GetTeamCallSend()
        {
        }
    }

    /// <summary>
    /// Resposta da chamada acima, a da lista de turnos do dia.
    /// </summary>
    public class GetTeamCallReceive : List<OfTeam>, IBaseApiObject, ICloneable
    {
        /// <summary>
        /// Serializes as a JSON array of teams, since the class itself is the list.
        /// </summary>
        public string Serialize()
        {
            return JsonSerializer.Serialize<GetTeamCallReceive>(this);
        }

        /// <summary>
        /// Generic helper: the target type is chosen by the caller, not tied to this class.
        /// </summary>
        public T Deserialize<T>(string strObj)
        {
            return JsonSerializer.Deserialize<T>(strObj);
        }

        /// <summary>
        /// Shallow copy: a new list, but the teams inside are shared with the original.
        /// </summary>
        public object Clone()
        {
            var clone = new GetTeamCallReceive();
            clone.AddRange(this);
            return clone;
        }
    }
}
