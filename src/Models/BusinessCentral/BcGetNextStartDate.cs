/*
 * NextStartDate is nullable, so it stays null when the response has no value for it.
 */
using _obmerix.ApiCalls.Models.Api;
using System;

namespace _obmerix.ApiCalls.Models.BusinessCentral
{
    public class BcGetNextStartDate: BaseApiObjectRes
    {
        public DateTime? NextStartDate { get; set; }
    }
}
