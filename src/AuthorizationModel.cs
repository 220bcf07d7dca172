/*
 * Carries login credentials; only Username is marked required by data-annotation validation.
 */
using System.ComponentModel.DataAnnotations;

namespace telmeRex.Services.Models
{
    public class AuthorizationModel
    {
        [Required]
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
