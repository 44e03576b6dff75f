/*
 * Contract for a synchronous optenerMesCodigo lookup, asynchronous listarSeguros and
 * listaComprobantes lists, a MensajeRetorno message, and three rule validations on a
 * VwHorarioMedicoJson that each return a ModelMensajeJson. optenerMesCodigo is the only member
 * that does not return a Task.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface MiscelanioVariosService
    {
        MA_MiscelaneosDetalle optenerMesCodigo(MA_MiscelaneosDetalle filter);
        Task<List<VwCwListarsegurosJson>> listarSeguros(VwCwListarsegurosJson objEnt);
        Task<List<VwTablamaestrodetalleJson>> listaComprobantes(VwTablamaestrodetalleJson objEnt);
        Task<ModelMensajeJson> MensajeRetorno(MA_MiscelaneosDetalle objEnt);
        Task<ModelMensajeJson> validarReglaPoliMedicoEspecialidad(VwHorarioMedicoJson objEnt);
        Task<ModelMensajeJson> validarReglaCliMedicoCardiologiaNODI(VwHorarioMedicoJson objEnt);
        Task<ModelMensajeJson> validarReglaAmbaSedeMedicoEspecialidadPediatria(VwHorarioMedicoJson objEnt);
    }
}
