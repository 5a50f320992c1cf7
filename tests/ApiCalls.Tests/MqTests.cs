/*
 * Sends a text through OfMqService to a freshly named queue on a local RabbitMQ broker, then reads
 * it back over a separate client connection and checks that the UTF-8 body is unchanged.
 */
using System.Text;
using _obmerix.ApiCalls.Models.MQ;
using _obmerix.ApiCalls.Services.MQ;
using Microsoft.Extensions.Options;
using RabbitMQ.Client;

namespace ApiCalls.Tests;

public class MqTests
{
    [Fact]
    public async Task SendMessagePutsTheTextOnTheQueue()
    {
        // A new queue name for each run keeps leftover messages from earlier runs out of this
        // check.
        var queue = "apicalls-test-" + Guid.NewGuid().ToString("N");
        var mqParams = new MqParams { HostName = "localhost", VirtualHost = "/", UserName = "guest", Password = "guest", QueueName = queue };
        var service = new OfMqService(Options.Create(mqParams));

        await service.SendMessage("order 42 ready");

        var factory = new ConnectionFactory { HostName = "localhost", UserName = "guest", Password = "guest" };
        await using var conn = await factory.CreateConnectionAsync();
        await using var channel = await conn.CreateChannelAsync();
        // With autoAck the message is removed as it is read, and BasicGetAsync returns null when
        // the queue is empty, hence the NotNull check.
        var got = await channel.BasicGetAsync(queue, autoAck: true);
        // The queue is deleted before the asserts, so it is removed even when a check fails.
        await channel.QueueDeleteAsync(queue);
        Assert.NotNull(got);
        Assert.Equal("order 42 ready", Encoding.UTF8.GetString(got.Body.Span));
    }
}
