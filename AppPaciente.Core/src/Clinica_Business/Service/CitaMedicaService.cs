using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace AppPaciente.Core.Clinica_Business.Service
{
    /// <summary>
    /// Interfaz para el servicio Restfull de la Cita médica.
    /// </summary>
    public interface CitaMedicaService : IDisposable
    {
        Task<VwCitaMedicaJson> obteberCitaPoliTelemedicina(int idPersona);

        ///<summary>Envia correo Poli Medico </summary>
        Task<VwCitaMedicaJson> enviarCorreoPoliTelePrimero(int idPersona);
        Task<ModelMensajeJson> agendarHorario(BloqueHorario obj);
        Task<ModelMensajeJson> agendarHorarioTeleconsulta(BloqueHorario obj);

        Task<List<VwCitaMedicaJson>> listarHistorial(VwCitaMedicaJson objEnt);


        Task<VwCitaMedicaJson> obtenerPagoSinSeguro(VwCitaMedicaJson obj);
        Task<PacienteSitesDTO> obtenerPagoConSeguro(PacienteSites objEnt);
        Task<VwCitaMedicaJson> obtenerPagoVisa(VwCitaMedicaJson objEnt);
        Task<VwCitaMedicaJson> obtenerPersonaVez(VwCitaMedicaJson obj);
        Task<VwCitaMedicaJson> obtenerPersonaVezEmail(VwCitaMedicaJson obj);
        /// <summary>
        /// Listar mis reservas realizadas
        /// </summary>
        /// <param name="objEnt" type="VwCitaMedicaJson">objEnt</param>
        /// <returns>Mis reservas</returns>
        ///
        Task<List<VwCitaMedicaJson>> listarMisHistorial(VwCitaMedicaJson objEnt);
    }
}
