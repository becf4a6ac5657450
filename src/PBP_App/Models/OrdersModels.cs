/*
 * Describes one order line with its status, pipcode, description and quantities, all as strings;
 * the nullable record counts stay null unless a source sets them.
 */
namespace PBP_App.Models
{
    public class OrdersModels
    {
        public string order_id { get; set; }
        public string order_date { get; set; }
        public string order_status { get; set; }
        public string pipcode { get; set; }
        public string product_description { get; set; }
        public string required_qty { get; set; }
        public string qty_received { get; set; }
        public string line_seqNo { get; set; }
        public int? recordsTotal { get; set; }
        public int? recordsFiltered { get; set; }
    }
}
