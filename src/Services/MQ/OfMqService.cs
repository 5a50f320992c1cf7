/*
 * Adds nothing to BaseMqService; constructing it from options opens the connection and declares
 * the queue at once.
 */
using _obmerix.ApiCalls.Models.MQ;
using Microsoft.Extensions.Options;
using RabbitMQ.Client;

namespace _obmerix.ApiCalls.Services.MQ
{
    public class OfMqService : BaseMqService
    {
        public OfMqService(IOptions<MqParams> mqparams) : base(mqparams)
        {
        }
    }
}
