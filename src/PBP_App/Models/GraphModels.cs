/*
 * One dated row of product counts for generic_product, pi_product and other_product, plus a
 * separate total field.
 */
namespace PBP_App.Models
{
    public class GraphModels
    {
        public string created_date { get; set; }
        public int generic_product { get; set; }
        public int pi_product { get; set; }
        public int other_product { get; set; }
        public int totalProduct { get; set; }
    }
}
