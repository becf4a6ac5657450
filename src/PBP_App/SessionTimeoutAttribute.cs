/*
 * Action filter that redirects to ~/User/Login when the session has no user, and otherwise copies
 * the user's customer id into a static Startup field before the action runs.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using PBP_App.Models;
using System;
using System.Web;

namespace PBP_App
{
    public class SessionTimeoutAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var data = filterContext.HttpContext.Session.GetComplexData<UserModel>("UserData");
            if (data == null)
            {
                filterContext.Result = new RedirectResult("~/User/Login");
                return;
            }
            else
            {
                // The static field holds one value shared by every request in the process.
                Startup.customer_id = data.customer_id;
                base.OnActionExecuting(filterContext);
            }
        }
    }
}
