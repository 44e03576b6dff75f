/*
 * Contract for user-account operations: two authentication calls that each return a CwUsuarioJson,
 * clinical-history validation, person registration and lookup, document listing, and password
 * recovery. Unlike several sibling service interfaces, it does not extend IDisposable.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface CwUsuarioService
    {
        Task<CwUsuarioJson> autenticarUsuarioToken(CwUsuarioJson obj);
        Task<CwUsuarioJson> autenticarUsuario(CwUsuarioJson obj);
        Task<ModelMensajeJson> validarHistorialClinico(PersonamastJson obj);
        Task<RegistroPersona> registrarPersona(RegistroPersona obj);
        Task<RegistroPersona> obtenerPersona(RegistroPersona objEnt);
        Task<System.Collections.Generic.List<Documentos>> obtenerDocumentos(Documentos obj);
        Task<CwUsuarioJson> recuperarContrasena(CwUsuarioJson obj);
    }
}
