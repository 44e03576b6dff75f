using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    /// <summary>
    /// Interfaz para el servicio Restfull - Listar Especialidades Ecmos y Gestion de citas
    /// </summary>
    public interface VwEspecialidadMedicoService : IDisposable
    {
        Task<System.Collections.Generic.List<VwEspecialidadMedicoJson>> ListadoEspecialidadAsync(VwEspecialidadMedicoJson obj);
    }
}
