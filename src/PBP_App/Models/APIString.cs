/*
 * Bound from the "WebAPI" configuration section; holds the web API base path.
 */
namespace PBP_App.Models
{
    public class APIString
    {
        public string WebAPIPath { get; set; }
    }
}
