/*
 * Registers MVC with conventional routing, a 30-minute idle session, a cookie policy without
 * consent checks, and the "WebAPI" configuration section for controllers. UseSession comes before
 * UseMvc, so filters and controllers can read session data, and a URL that names no controller or
 * action falls to User/Login through the route defaults.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using PBP_App.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;


namespace PBP_App
{
    public class Startup
    {
        /// <summary>
        /// Set by SessionTimeoutAttribute on each request that has a session user; starts as
        /// "None".
        /// </summary>
        public static string customer_id = "None";
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }
        public void ConfigureServices(IServiceCollection services)
        {
            services.Configure<CookiePolicyOptions>(options =>
            {
                // This lambda determines whether user consent for non-essential cookies is needed for a given request.
                options.CheckConsentNeeded = context => false;
                options.MinimumSameSitePolicy = SameSiteMode.None;
            });

            // Endpoint routing is turned off so that UseMvc with the route table below is used.
            services.AddMvc(options => options.EnableEndpointRouting = false).SetCompatibilityVersion(Microsoft.AspNetCore.Mvc.CompatibilityVersion.Version_2_2);


            services.AddSession(options =>
            {
                options.IdleTimeout = TimeSpan.FromMinutes(30);
            });
            // Binds the "WebAPI" section to APIString, which controllers receive as
            // IOptions<APIString>.
            services.Configure<APIString>(Configuration.GetSection("WebAPI"));
            services.Configure<IISOptions>(options => {
                options.AutomaticAuthentication = false;
            });
        }
        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Home/Error");
                app.UseHsts();
            }
            app.UseSession();
            app.UseHttpsRedirection();
            app.UseStaticFiles();
            app.UseCookiePolicy();

            app.UseMvc(routes =>
            {
                routes.MapRoute(
                    name: "default",
                    template: "{controller=User}/{action=Login}/{id?}");
            });
        }
    }
}
