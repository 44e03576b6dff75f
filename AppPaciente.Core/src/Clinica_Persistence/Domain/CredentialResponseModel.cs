/*
 * Holds accessToken and refreshToken strings, an int expiresIn and a list of Key objects; the list
 * is null until set.
 */
using System.Collections.Generic;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class CredentialResponseModel
    {
        public string accessToken { get; set; }
        public string refreshToken { get; set; }
        public List<Key> keys { get; set; }
        public int expiresIn { get; set; }

    }
}
