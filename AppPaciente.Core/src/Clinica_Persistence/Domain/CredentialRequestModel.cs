/*
 * Carries a User and Password string pair as plain mutable properties, with no checks.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class CredentialRequestModel
    {
        public string User { get; set; }
        public string Password { get; set; }
    }
}
