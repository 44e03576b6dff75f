/*
 * Contract with a single listaTipoParientes call that returns VwTablamaestrodetalleJson rows for a
 * filter of the same type; implementations are disposable.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface TablaMiscelaniosService : IDisposable
    {
        Task<List<VwTablamaestrodetalleJson>> listaTipoParientes(VwTablamaestrodetalleJson obj);
    }
}
