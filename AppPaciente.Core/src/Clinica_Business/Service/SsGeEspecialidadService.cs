/*
 * Contract for two specialty listings: one filtered by a SsGeEspecialidadJson, the other by a
 * sucursal string and a service id. Implementations are disposable.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface SsGeEspecialidadService : IDisposable
    {
        Task<List<SsGeEspecialidadJson>> ListadoEspecialidad(SsGeEspecialidadJson obj);
        Task<List<VwListEspecialidad>> ListadoEspecialidadSucursal(string sucursal, int idServicio);
    }
}
