using Newtonsoft.Json.Linq;
using PBP_App.Models;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace PBP_App.Tests
{
    public class PortalTests : IClassFixture<Servers>
    {
        readonly HttpClient client;

        public PortalTests(Servers servers)
        {
            // xUnit creates a new class instance per test, so each test gets its own client and
            // starts with no session, while the servers stay shared.
            client = Servers.Client(servers.App);
        }

        Task<HttpResponseMessage> Login(string password) =>
            Servers.Post(client, "/User/Login", "Username=alice", "Password=" + password);

        [Fact]
        public async Task GuardedPageWithoutSessionRedirectsToLogin()
        {
            var res = await client.GetAsync("/Dashboard/Index");
            Assert.Equal(HttpStatusCode.Found, res.StatusCode);
            Assert.Equal("/User/Login", res.Headers.Location.OriginalString);
        }

        [Fact]
        public void BashReturnsWhatTheCommandPrints()
        {
            // The doubled space and trailing newline show the command's output comes back
            // unchanged.
            Assert.Equal("a  b\n", "echo \"a  b\"".Bash());
        }

        [Fact]
        public async Task RootShowsLoginAndEmptyUsernameIsRequired()
        {
            Assert.Contains("name=\"Password\"", await client.GetStringAsync("/"));
            // The Web API answers failed logins only with its invalid-credentials message, so this
            // text must come from model validation.
            var res = await Servers.Post(client, "/User/Login", "Username=", "Password=x");
            Assert.Contains("Username is required", await res.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task WrongPasswordShowsApiMessageAndSetsNoSession()
        {
            Assert.Contains("Invalid username or password", await (await Login("wrong")).Content.ReadAsStringAsync());
            // A guarded page still redirects to login, showing the failed attempt stored nothing
            // in session.
            Assert.Equal("/User/Login", (await client.GetAsync("/Contact/Index")).Headers.Location.OriginalString);
        }

        [Fact]
        public async Task SampleUserLogsInToTheDashboard()
        {
            // The client does not follow redirects, so the Location header is checked directly.
            Assert.Equal("/Dashboard/Index", (await Login("alice123")).Headers.Location.OriginalString);
            Assert.Contains("Welcome alice", await client.GetStringAsync("/Dashboard/Index"));
            Assert.Contains("Logged in as alice", await client.GetStringAsync("/Contact/Index"));
        }

        [Fact]
        public async Task CountTotalRecordAnswersTheCustomersCounts()
        {
            await Login("alice123");
            Assert.Equal("{\"OrderSubmitted\":3,\"ProductSubmitted\":7,\"OutOfStockLines\":2}", await client.GetStringAsync("/Dashboard/CountTotalRecord"));
        }

        [Fact]
        public async Task GetMonthlyAmchartAnswersMonthsOldestFirst()
        {
            await Login("alice123");
            var body = await (await client.PostAsync("/Dashboard/GetMonthlyAmchart", null)).Content.ReadAsStringAsync();
            // The body is a JSON string that contains the array, so it is parsed once to unwrap
            // the string and again to read the months.
            var months = JArray.Parse((string)JToken.Parse(body))
                .Select(m => $"{m["created_date"]} {m["generic_product"]} {m["pi_product"]} {m["other_product"]} {m["totalProduct"]}");
            // Each month is the first seven characters of order_date, oldest first, giving
            // generic, pi, other and total; 2026-09 has one of each, total three.
            Assert.Equal(new[] { "2026-09 1 1 1 3", "2026-10 2 0 0 2", "2026-11 0 1 1 2" }, months);
        }

        [Fact]
        public async Task SubmitContactFormAnswersTheFlagOrTheApiMessageOrAPlainFailure()
        {
            await Login("alice123");
            string[] fields = { "Contact_acno=C001", "Contact_name=Alice", "Contact_querytype=Order", "Request_callback=Yes",
                "Visit_Startdate=2026-12-14", "Visit_Time=10:00", "Contact_comments=Please call" };
            var sent = await Servers.Post(client, "/Contact/SubmitContactForm", fields.Append("Contact_email=a@example.com").ToArray());
            Assert.Equal("{\"response\":\"true\"}", await sent.Content.ReadAsStringAsync());
            var refused = await Servers.Post(client, "/Contact/SubmitContactForm", fields.Append("Contact_email=").ToArray());
            Assert.Equal("{\"response\":{\"Message\":\"Contact_email is required\"}}", await refused.Content.ReadAsStringAsync());
            // A separate pair of servers lets this test stop its Web API without affecting the
            // shared fixture.
            using (var servers = new Servers())
            {
                var own = Servers.Client(servers.App);
                await Servers.Post(own, "/User/Login", "Username=alice", "Password=alice123");
                // The login happens before the stop, so the form post gets past the session check
                // and fails at the API call.
                await servers.Api.StopAsync();
                var failed = await Servers.Post(own, "/Contact/SubmitContactForm", fields.Append("Contact_email=a@example.com").ToArray());
                Assert.Equal("{\"response\":\"The form could not be sent, please try again later.\"}", await failed.Content.ReadAsStringAsync());
            }
        }

        [Fact]
        public async Task UnreachableWebApiEndsOnTheErrorPage()
        {
            // Nothing normally listens on loopback port 1, so the login's API call fails to
            // connect.
            using (var host = Servers.StartProgram("http://127.0.0.1:1/"))
            {
                var res = await Servers.Post(Servers.Client(host), "/User/Login", "Username=alice", "Password=alice123");
                Assert.Equal(HttpStatusCode.InternalServerError, res.StatusCode);
                // The failure ends as a 500 that renders the error page with its request id.
                Assert.Contains("Request ID: <code>", await res.Content.ReadAsStringAsync());
            }
        }
    }
}
