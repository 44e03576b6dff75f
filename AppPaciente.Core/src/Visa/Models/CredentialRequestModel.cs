/*
 * Carries a User and Password pair as two string properties.
 */
namespace AppPaciente.Core.Visa.Models
{
    public class CredentialRequestModel
    {
        public string User { get; set; }
        public string Password { get; set; }
    }
}
