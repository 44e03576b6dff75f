/*
 * Contract for a patient's records: four asynchronous list calls for prescriptions, imaging
 * results, laboratory results and guarantee letters, each filtered by an object of the type it
 * returns. Implementations are disposable.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface VwAppRecetapacienteService : IDisposable
    {
        Task<List<VwAppRecetapaciente>> listarRecetaPacienteAsync(VwAppRecetapaciente obj);
        Task<List<VwAppResultadoimagen>> listarResultadoImagenAsync(VwAppResultadoimagen obj);
        Task<List<VwAppResultadolaboratorio>> listarResultadoLaboratorioAsync(VwAppResultadolaboratorio obj);
        Task<List<VwAppCartagarante>> listarCartaGaranteAsync(VwAppCartagarante obj);
    }
}
