/*
 * Contract for location lists: ListarPais takes no input, while ListarDepartamento, ListarProvicia
 * and ListaDistrito each take a filter of their own type. Implementations are disposable.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface UbigeoService : IDisposable
    {
        /// <summary>
        /// Listar todas los paises
        /// </summary>
        /// <returns>Bandeja de paises</returns>
        /// 
        Task<List<UbigeoPais>> ListarPais();
        Task<List<UbigeoDepartamento>> ListarDepartamento(UbigeoDepartamento obj);
        Task<List<UbigeoProvincia>> ListarProvicia(UbigeoProvincia obj);
        Task<List<UbigeoDistrito>> ListaDistrito(UbigeoDistrito obj);
    }
}
