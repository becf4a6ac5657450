/*
 * Describes one goods-in order line, with dates and quantities held as strings rather than
 * numbers, so any parsing falls to whoever reads them; the two nullable record counts stay null
 * unless a source sets them.
 */
namespace PBP_App.Models
{
    public class GoodsInModels
    {
        public string customer_id { get; set; }
        public string created_date { get; set; }
        public string order_id { get; set; }
        public string alias { get; set; }
        public string product_id { get; set; }
        public string qty_requested { get; set; }
        public string qty_confirmed { get; set; }
        public string supplier { get; set; }
        public string rsp_message { get; set; }
        public string product_description { get; set; }
        public string status { get; set; }
        public string orr_seqno { get; set; }
        public string orderflag { get; set; }
        public int? recordsTotal { get; set; }
        public int? recordsFiltered { get; set; }
    }
}
