/*
 * Three dashboard totals read from the web API's CountTotalRecord response.
 */
namespace PBP_App.Models
{
    public class DashboardCount
    {
        public int OrderSubmitted { get; set; }
        public int ProductSubmitted { get; set; }
        public int OutOfStockLines { get; set; }
    }
}
