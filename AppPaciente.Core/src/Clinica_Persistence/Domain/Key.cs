/*
 * Holds three strings, token, baseKey and iv, as one element of CredentialResponseModel.keys.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class Key
    {
        public string token { get; set; }
        public string baseKey { get; set; }
        public string iv { get; set; }
    }
}
