/*
 * Adds status and message text fields to the JSON base model, for API response objects to inherit.
 */
namespace _obmerix.ApiCalls.Models.Api
{
    public class BaseApiObjectRes : BaseApiObject,IBaseApiObjectRes
    {
        public string status { get; set; }
        public string message { get; set; }
    }
    public interface IBaseApiObjectRes
    {
        string status { get; set; }
        string message { get; set; }
    }
}
