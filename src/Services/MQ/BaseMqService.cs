/*
 * Opens a RabbitMQ connection and channel at construction and publishes UTF-8 text messages to the
 * one queue named in MqParams. Both constructors block until the connection, the channel and the
 * queue declaration finish. A failure there therefore surfaces from the constructor, wrapped by
 * Wait in an AggregateException. The channel is shared by every SendMessage call on the instance.
 */
using _obmerix.ApiCalls.Models.MQ;
using Microsoft.Extensions.Options;
using RabbitMQ.Client;
using System;
using System.Text;
using System.Threading.Tasks;

namespace _obmerix.ApiCalls.Services.MQ
{
    public class BaseMqService
    {
       
        public MqParams mqparams;
        private ConnectionFactory factory;
        private IConnection conn;
        private IChannel channel;
        public BaseMqService(IOptions<MqParams> mqparams)
        {
            this.mqparams = mqparams.Value;
            
            Task.Run(async () =>
            {
                await CreateConnectionAsync(this.mqparams);
            }).Wait();

        }

        public BaseMqService(MqParams mqparams)
        {
            this.mqparams = mqparams;

            Task.Run(async () =>
            {
                await CreateConnectionAsync(mqparams);
            }).Wait();

        }




        private async Task CreateConnectionAsync(MqParams mqp)
        {
            factory = new ConnectionFactory();
            factory.UserName = mqp.UserName;
            factory.Password = mqp.Password;
            factory.VirtualHost = mqp.VirtualHost;
            factory.HostName = mqp.HostName;
            conn = await factory.CreateConnectionAsync();
            channel = await conn.CreateChannelAsync();
            // Declares the queue durable, non-exclusive and not auto-deleted. Redeclaring an
            // existing queue with the same settings has no effect.
            await channel.QueueDeclareAsync(mqp.QueueName, true, false, false, null);
        }



        public async Task SendMessage(string message)
        {
            byte[] body = Encoding.UTF8.GetBytes(message);
            // The empty exchange name selects the default exchange, which routes by queue name, so
            // the message lands directly in the declared queue.
            await channel.BasicPublishAsync

                (string.Empty, routingKey: mqparams.QueueName, body: body);

        }

     
        

        
    }
}
