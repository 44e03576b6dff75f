using System.Threading.Tasks;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;

namespace AppPaciente.Core.Utilitarios
{
    public static class ApiServices
    {
        // Credenciales de la pasarela VISA para la sede de la cita.
        public static async Task<CredentialResponseModel> AuthorizeCredential(VwCitaMedicaJson filtroCitaPagos)
        {
            using (var visa = new VISAServicesImpl())
            {
                return await visa.AuthorizeCredential(filtroCitaPagos.sucursal);
            }
        }
    }
}
