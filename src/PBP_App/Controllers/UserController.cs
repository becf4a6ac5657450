/*
 * Logs a user in by posting the validated form model as JSON to the Web API's User/Login call. On
 * success the returned user is stored in session under UserData and the browser goes to the
 * dashboard; otherwise the API's Message appears on the login view. Each constructor copies the
 * configured API address into a static field, so all instances share the latest value.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using PBP_App.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace PBP_App.Controllers
{
    public class UserController : Controller
    {
        private readonly IHostingEnvironment _env;
        public static string APIString;
        public UserController(IHostingEnvironment env, IOptions<Models.APIString> config)
        {
            _env = env;
            APIString = config.Value.WebAPIPath;
        }

        public IActionResult Login()
        {
            return View();
        }

        [HttpPost]
        public IActionResult Login(UserModel user)
        {
            if (!ModelState.IsValid)
            {
                return View(user);
            }
            using (var client = new HttpClient())
            {
                // The address needs a trailing slash, or the relative path User/Login replaces its
                // last segment.
                client.BaseAddress = new Uri(APIString);
                client.DefaultRequestHeaders.Accept.Add(
                      new MediaTypeWithQualityHeaderValue("application/json"));
                var serializedUser = Newtonsoft.Json.JsonConvert.SerializeObject(user);
                // If the API cannot be reached, .Result throws and nothing here catches it.
                HttpResponseMessage result = client.
                   PostAsync("User/Login", new StringContent(serializedUser, Encoding.UTF8, "application/json")).Result;
                var response = result.Content.ReadAsStringAsync().Result;
                if (result.IsSuccessStatusCode)
                {
                    this.HttpContext.Session.SetComplexData("UserData", Newtonsoft.Json.JsonConvert.DeserializeObject<UserModel>(response));
                    return RedirectToAction("Index", "Dashboard");
                }
                ViewBag.Message = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(response)["Message"];
                return View(user);
            }
        }
    }
}
