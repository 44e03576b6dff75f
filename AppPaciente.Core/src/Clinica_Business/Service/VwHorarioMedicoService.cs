using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace AppPaciente.Core.Clinica_Business.Service
{
    /// <summary>
    /// Interfaz para el servicio Restfull - Rserva de Cita
    /// </summary>
    public interface VwHorarioMedicoService : IDisposable
    {
        /// <summary>
        /// Listar todas los medicos del horario
        /// </summary>
        /// <param name="obj" type="Doctor, Horario">obj</param>
        /// <returns>Bandeja de Medicos Seleccionado</returns>
        /// 
        Task<List<VwHorarioMedicoJson>> listadoMedicos(VwHorarioMedicoFiltroJson obj);

        /// <summary>
        /// Listar todas el Horario Calendario
        /// </summary>
        /// <param name="obj" type="Doctor, Horario y Calendario">obj</param>
        /// <returns>Bandeja de Calendario Seleccionado</returns>
        /// 
        Task<CalendarListResource> listadoHorarioMedico(VwHorarioMedicoFiltroJson obj);
        
    }
}
