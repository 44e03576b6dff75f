/*
 * Holds the returned session key and its expiration time as a long.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class SessionResponseModel
    {
        public string sessionKey { get; set; }
        public long expirationTime { get; set; }
    }
}
