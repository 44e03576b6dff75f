/*
 * Holds a session key string and its expiration time as a long.
 */
namespace AppPaciente.Core.Visa.Models
{
    public class SessionResponseModel
    {
        public string sessionKey { get; set; }
        public long expirationTime { get; set; }
    }
}
