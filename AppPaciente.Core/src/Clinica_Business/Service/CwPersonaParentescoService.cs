/*
 * Contract with one call that returns a list of VwCwPersonaParentescoJson for a
 * VwCwPersonaParentescoEnvio filter; implementations also implement IDisposable.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface CwPersonaParentescoService : IDisposable
    {
        Task<List<VwCwPersonaParentescoJson>> listar(VwCwPersonaParentescoEnvio objEnt);
    }
}
