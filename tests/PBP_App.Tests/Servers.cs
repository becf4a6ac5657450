using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server.Features;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

// The controllers keep the Web API's address in static fields: one request at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PBP_App.Tests
{
    // Starts the Web API stand-in and the program on free loopback ports, as the README's start commands do.
    public class Servers : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port. The real address is read from Urls after start.
        /// </summary>
        public readonly WebApplication Api = WebAPI.Program.Build(new[] { "--urls", "http://127.0.0.1:0", "--DataFile", "data.json" });
        public readonly IWebHost App;

        public Servers()
        {
            // Must finish before StartProgram, because Urls only carries the bound port once
            // started.
            Api.StartAsync().Wait();
            // The trailing slash makes relative paths such as "User/Login" append instead of
            // replacing the last segment.
            App = StartProgram(Api.Urls.First() + "/");
        }

        public static IWebHost StartProgram(string apiPath)
        {
            var host = Program.BuildWebHost(new[] { "--urls", "http://127.0.0.1:0", "--WebAPI:WebAPIPath=" + apiPath });
            host.Start();
            return host;
        }

        // A client that keeps cookies and does not follow redirects.
        public static HttpClient Client(IWebHost host) =>
            new HttpClient(new HttpClientHandler { AllowAutoRedirect = false })
            {
                // Port 0 is resolved only after Start, so this has to run on a started host.
                BaseAddress = new Uri(host.ServerFeatures.Get<IServerAddressesFeature>().Addresses.First())
            };

        public static Task<HttpResponseMessage> Post(HttpClient client, string path, params string[] fields) =>
            client.PostAsync(path, new FormUrlEncodedContent(fields.Select(f => f.Split('=', 2))
                .Select(kv => new KeyValuePair<string, string>(kv[0], kv[1]))));

        public void Dispose()
        {
            // The app goes first, so it never outlives the API it calls.
            App.Dispose();
            Api.DisposeAsync().AsTask().Wait();
        }
    }
}
