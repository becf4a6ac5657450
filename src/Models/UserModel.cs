/*
 * Holds login credentials, both required by validation, plus customer details; controllers read it
 * back from the session under "UserData".
 */
using System.ComponentModel.DataAnnotations;

namespace PBP_App.Models
{
    public class UserModel
    {
        [Required(ErrorMessage = "Username is required")]
        public string Username { get; set; }
        [Required(ErrorMessage = "Password is required")]
        public string Password { get; set; }
        public string customer_id { get; set; }
        public string company_name { get; set; }
        public string email { get; set; }
    }
}
