/*
 * Carries a contact form submission to the web API as JSON; customer_id and Created_by are
 * overwritten from the session user before sending, whatever the form supplied.
 */
namespace PBP_App.Models
{
    public class Contacts
    {
        public int Id { get; set; }
        public string Contact_acno { get; set; }
        public string Contact_email { get; set; }
        public string Contact_name { get; set; }
        public string Contact_comments { get; set; }
        public string Contact_querytype { get; set; }
        public string Request_callback { get; set; }
        public string customer_id { get; set; }
        public string Res_Msg { get; set; }
        public string Visit_Startdate { get; set; }
        public string Visit_Time { get; set; }
        public string Created_by { get; set; }
    }
}
