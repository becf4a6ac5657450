/*
 * The web API's reply to a contact submission; only Sendingflag is read.
 */
namespace PBP_App.Models
{
    public class SendEmailNotification
    {
        public int Userid { get; set; }
        public string Sendingflag { get; set; }
    }
}
