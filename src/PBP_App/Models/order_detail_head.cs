/*
 * Shapes an order request: a customer id plus a list of lines, each with code, description and
 * quantity.
 */
using System.Collections.Generic;

namespace PBP_App.Models
{
    public class pipModel
    {
        public string Pip_Code { get; set; }
        public string Description { get; set; }
        public string Qty { get; set; }
    }
    public class order_details_head
    {
        public string customer_id { get; set; }
        public List<pipModel> line { get; set; }
    }
}
