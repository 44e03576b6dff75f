/*
 * Contract for card payment: AuthorizeCredential takes no input and returns a
 * CredentialResponseModel. AuthorizeSession takes a merchant id, an access token, the amount as a
 * string, and payer details.
 */
using System;
using System.Threading.Tasks;
using AppPaciente.Core.Clinica_Persistence.Domain;
namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface VISAService : IDisposable
    {
        Task<CredentialResponseModel> AuthorizeCredential();
        Task<SessionResponseModel> AuthorizeSession(long merchantId, string accessToken, string amount, string correo, string persona, string documento);
    }
}
