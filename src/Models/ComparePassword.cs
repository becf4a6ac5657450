/*
 * Holds a password-change form; validation rejects any field that is missing or empty, and rejects
 * the confirmation unless it equals the new password.
 */
using System.ComponentModel.DataAnnotations;

namespace PBP_App.Models
{
    public class ComparePassword
    {
        [Required(AllowEmptyStrings = false, ErrorMessage = "Please Enter Old Password")]
        public string oldpassword { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Please Enter New Password")]
        public string password { get; set; }

        /// <summary>
        /// The Compare check names the property "password" by string, so the string must change if
        /// that property is renamed.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Please Enter Confirmation Password")]
        [Compare("password", ErrorMessage = "Password and Confirmation Password must match.")]
        public string confirmpassword { get; set; }
    }
}
