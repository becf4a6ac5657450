/*
 * Serves the dashboard page and two endpoints that fetch the session customer's chart and count
 * data from the backend web API. Each endpoint appends a path and query to the static API base
 * path, downloads the body with a five-minute timeout client, and returns it as a JSON string.
 * Failures are logged and return null.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using PBP_App.Models;
using System;
using System.Net;
using System.Threading.Tasks;
using System.Web;

namespace PBP_App.Controllers
{
    [SessionTimeout]
    public class DashboardController : Controller
    {
        private readonly IHostingEnvironment _env;
        public static string APIString;
        public DashboardController(IHostingEnvironment env, IOptions<Models.APIString> config)
        {
            _env = env;
            APIString = config.Value.WebAPIPath;
        }

        public IActionResult Index()
        {
            var data = this.HttpContext.Session.GetComplexData<UserModel>("UserData");
            ViewBag.Username = data.Username;
            return View();
        }
        
        [HttpPost]
        public async Task<string> GetMonthlyAmchart()
        {
            try
            {
                var cData = this.HttpContext.Session.GetComplexData<UserModel>("UserData");
                // Because + binds tighter than ??, the ?? applies to the whole concatenated
                // string, which is never null; a null customer_id simply yields an empty query
                // value.
                Uri uri = new Uri(APIString + "Dashboard/GetMonthlyAmchart" + "?customer_id=" + cData.customer_id ?? "");
                System.Net.WebClient client = new WebClientWithTimeout();
                string response = await client.DownloadStringTaskAsync(uri);
                // Serializes the raw body again, so the caller receives a JSON string literal
                // wrapping the API's text, not the parsed object.
                return JsonConvert.SerializeObject(response);
            }
            catch(Exception eX)
            {
                ErrorLog.LogErrorToLogFile(_env, "GetMonthlyAmchart()", eX.ToString());
                return null;
            }
            
        }

        [HttpGet]
        public async Task<string> CountTotalRecord()
        {
            try
            {
                var cData = this.HttpContext.Session.GetComplexData<UserModel>("UserData");
                Uri uri = new Uri(APIString + "Dashboard/CountTotalRecord" + "?customer_id=" + cData.customer_id ?? "");
                System.Net.WebClient client = new WebClientWithTimeout();
                string response = await client.DownloadStringTaskAsync(uri);
                // Round-tripping through DashboardCount keeps only its three counts, and any count
                // missing from the response becomes 0.
                DashboardCount data = JsonConvert.DeserializeObject<DashboardCount>(response);
                return JsonConvert.SerializeObject(data);
            }
            catch(Exception eX)
            {
                ErrorLog.LogErrorToLogFile(_env, "CountTotalRecord()", eX.ToString());
                return null;
            }

        }
    }
}
