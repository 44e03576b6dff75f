/*
 * Contract with one asynchronous call mapping a Pacientesites query to a PacienteSitesDTOJson.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface PacienteSitesDTOService
    {
        Task<PacienteSitesDTOJson> consultaSites(Pacientesites obj);

    }
}
