/*
 * Osiris response base that adds an integer errorCode to BaseApiObjectRes.
 */
using System.Text.Json;
using _obmerix.ApiCalls.Models.Api;

namespace _obmerix.ApiCalls.Models.Osiris
{
    public class BaseOsiRes : BaseApiObjectRes
    {
        public int errorCode { get; set; }
    }
}
