using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace AppPaciente.Core.Clinica_Business.Service
{
    /// <summary>
    /// Interfaz para el servicio Restfull de Otras Seguros.
    /// </summary>
    /// 
    public interface CompaniaService
    {
        /// <summary>
        /// Listar todas las Compañía de seguro
        /// </summary>
        /// <param name="obj" type="Compania">obj</param>
        /// <returns>Bandeja de lista de la Compañía</returns>
        /// 
        Task<List<Compania>> ListadoCompania(Compania obj);
        Task<List<VwHorarioMedicoFiltroJson>> ListaSucursal(VwHorarioMedicoFiltroJson obj);

    }
}
