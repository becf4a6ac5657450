// Stand-in for the company's Web API, which is not in this repository: it serves only the calls that
// PBP_App makes, and computes each answer from the JSON data file named by the setting DataFile.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PBP_App.Models;

namespace WebAPI
{
    public record OrderLine(string order_id, string customer_id, string order_date, string product_type, string status);
    public record Data(List<UserModel> Users, List<OrderLine> OrderLines);

    public class Program
    {
        public static void Main(string[] args) => Build(args).Run();

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();
            var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, app.Configuration["DataFile"])), JsonSerializerOptions.Web);
            var contacts = new List<Contacts>();

            app.MapPost("/User/Login", (UserModel login) =>
            {
                var user = data.Users.FirstOrDefault(u => u.Username == login.Username && u.Password == login.Password);
                if (user == null)
                    return Results.Json(new { Message = "Invalid username or password" }, statusCode: 401);
                return Results.Json(new UserModel { Username = user.Username, customer_id = user.customer_id, company_name = user.company_name, email = user.email });
            });

            app.MapGet("/Dashboard/CountTotalRecord", (string customer_id) =>
            {
                var lines = data.OrderLines.Where(l => l.customer_id == customer_id).ToList();
                return new DashboardCount
                {
                    OrderSubmitted = lines.Select(l => l.order_id).Distinct().Count(),
                    ProductSubmitted = lines.Count,
                    OutOfStockLines = lines.Count(l => l.status == "Out of stock")
                };
            });

            app.MapGet("/Dashboard/GetMonthlyAmchart", (string customer_id) =>
                data.OrderLines.Where(l => l.customer_id == customer_id)
                    .GroupBy(l => l.order_date.Substring(0, 7)).OrderBy(g => g.Key)
                    .Select(g => new GraphModels
                    {
                        created_date = g.Key,
                        generic_product = g.Count(l => l.product_type == "generic"),
                        pi_product = g.Count(l => l.product_type == "pi"),
                        other_product = g.Count(l => l.product_type == "other"),
                        totalProduct = g.Count()
                    }));

            app.MapPost("/Contact/SubmitContactForm", (Contacts contact) =>
            {
                foreach (var (field, value) in new[] { ("Contact_name", contact.Contact_name), ("Contact_email", contact.Contact_email), ("Contact_comments", contact.Contact_comments) })
                    if (string.IsNullOrEmpty(value))
                        return Results.Json(new { Message = field + " is required" }, statusCode: 400);
                lock (contacts)
                {
                    contact.Id = contacts.Count + 1;
                    contacts.Add(contact);
                }
                Console.WriteLine($"To: {contact.Contact_email}\nSubject: Your query ({contact.Contact_querytype}) has been received\n\nDear {contact.Contact_name},\n{contact.Contact_comments}\n");
                return Results.Json(new SendEmailNotification { Userid = contact.Id, Sendingflag = "true" });
            });
            return app;
        }
    }
}
