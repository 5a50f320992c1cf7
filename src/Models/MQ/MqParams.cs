/*
 * Connection settings for a message broker: host, virtual host, credentials, the AMQP and
 * management ports, and a queue name that defaults to factoryOrderQueue.
 */
namespace _obmerix.ApiCalls.Models.MQ;

public class MqParams
{
    public string HostName { get; set; }
    public string VirtualHost { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public int AMQP_Port {get ;set; }
    public int Management_Port { get; set; }
    
    public string QueueName { get; set; } = "factoryOrderQueue";
}
