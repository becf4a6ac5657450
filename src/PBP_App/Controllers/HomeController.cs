/*
 * Shows the error view, tagged with the current activity id or else the request's trace
 * identifier.
 */
using Microsoft.AspNetCore.Mvc;
using PBP_App.Models;
using System.Diagnostics;

namespace PBP_App.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Error()
        {
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }
    }
}
