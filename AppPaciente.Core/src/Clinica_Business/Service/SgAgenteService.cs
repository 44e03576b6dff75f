/*
 * Contract for SgAgenteJson records: guardarSsAgente saves synchronously and returns an int, while
 * listing and login validation are asynchronous. Implementations are disposable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AppPaciente.Core.Clinica_Persistence.Domain;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface SgAgenteService:IDisposable
    {
        int guardarSsAgente(SgAgenteJson objSgAgenteJson);
        Task<List<SgAgenteJson>> listar(SgAgenteJson obj);
        Task<SgAgenteJson> validarLoginAsync(SgAgenteJson obj);
    }
}
