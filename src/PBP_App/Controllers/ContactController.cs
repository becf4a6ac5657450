/*
 * Serves the contact page and forwards a submitted contact form to the backend web API as JSON,
 * stamping it with the session user's customer id and username. The constructor copies the
 * configured API base path into a static field. A success returns the API's sending flag, an error
 * status returns the API's body as a string dictionary, and any exception is logged and answered
 * with a fixed message.
 */
using Microsoft.AspNetCore.Mvc;
using PBP_App.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Http;

namespace PBP_App.Controllers
{
    /// <summary>
    /// Requests without a session user are sent to login first, so actions here read the session
    /// user without a null check.
    /// </summary>
    [SessionTimeout]
    public class ContactController : Controller
    {
        private readonly IHostingEnvironment _env;
        public static string APIString;
        public ContactController(IHostingEnvironment env, IOptions<Models.APIString> config)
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
        public async Task<ActionResult> SubmitContactForm(Contacts addContact)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    var data = this.HttpContext.Session.GetComplexData<UserModel>("UserData");
                    addContact.customer_id = data.customer_id;
                    addContact.Created_by = data.Username;
                    var baseAddress = new Uri(APIString);
                    client.BaseAddress = baseAddress;
                    ErrorLog.LogErrorToLogFile(_env, "APIString()", APIString);
                    client.DefaultRequestHeaders.Accept.Add(
                          new MediaTypeWithQualityHeaderValue("application/json"));
                    var serializedContact = Newtonsoft.Json.JsonConvert.SerializeObject(addContact);
                    HttpResponseMessage result = client.
                       PostAsync("Contact/SubmitContactForm", new StringContent(serializedContact, Encoding.UTF8, "application/json")).Result;
                    if (result.IsSuccessStatusCode)
                    {
                        var response = result.Content.ReadAsStringAsync().Result;
                        var emailsendingflag = Newtonsoft.Json.JsonConvert.DeserializeObject<SendEmailNotification>(response);
                        return this.Json(new { response = emailsendingflag.Sendingflag });
                    }
                    else
                    {
                        var response = result.Content.ReadAsStringAsync().Result;
                        // An error body that is not a flat JSON object of strings throws here and
                        // falls into the catch, which returns the fixed message instead.
                        var Message = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
                        return this.Json(new { response = Message });
                    }
                }
                catch (Exception eX)
                {
                    ErrorLog.LogErrorToLogFile(_env, "SubmitContactForm()", eX.ToString());
                    return this.Json(new { response = "The form could not be sent, please try again later." });
                }
            }

        }
    }
}
