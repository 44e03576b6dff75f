/*
 * Contract for scheduling, payment lookups and the paid-appointment email. Four of its signatures
 * repeat CitaMedicaService exactly, and enviarCorreoCitaPagada takes only a cita id and returns a
 * string. Implementations are disposable.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    /// <summary>
    /// Interfaz para el servicio Restfull de la Cita médica.
    /// </summary>
    public interface PagoVisaService : IDisposable
    {
        Task<ModelMensajeJson> agendarHorario(BloqueHorario obj);
        Task<List<VwCitaMedicaJson>> listarHistorial(VwCitaMedicaJson objEnt);
        Task<VwCitaMedicaJson> obtenerPagoSinSeguro(VwCitaMedicaJson obj);
        Task<PacienteSitesDTO> obtenerPagoConSeguro(PacienteSites objEnt);
        Task<string> enviarCorreoCitaPagada(int idCita);
    }
}
