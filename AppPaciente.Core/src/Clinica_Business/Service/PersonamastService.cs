using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service
{
    public interface PersonamastService : IDisposable
    {
        /// <summary>
        /// Listar todas las persona con historial
        /// </summary>
        /// <param name="objEnt" type="PersonamastJson">objEnt1</param>
        /// <returns>Bandeja de Personas</returns>
        /// 
        Task<List<PersonamastJson>> buscarPersonaConHistorial(PersonamastJson objEnt);
        /// <summary>
        /// Listar todas las persona sin historial
        /// </summary>
        /// <param name="objEnt" type="PersonamastJson">objEnt1</param>
        /// <returns>Bandeja de Personas</returns>
        /// 
        Task<List<PersonamastJson>> buscarPersonaSinHistorial(PersonamastJson objEnt);

        /// <summary>
        /// registra un pariente
        /// </summary>
        /// 
        Task<PersonamastJson> registraPariente(PersonaParentescoDTO objEnt);

        /// <summary>
        /// valida el parentesco
        /// </summary>
        /// 
        Task<PersonamastJson> validarPariente(VwCwPersonaParentescoJson objEnt);


        /// <summary>
        /// registra un usuario nuevo
        /// </summary>
        /// 
        Task<PersonamastJson> registraUsuarioSinHC(PersonamastJson objEnt);

        /// <summary>
        /// valida si la persona esta registrada
        /// </summary>
        /// 
        Task<PersonamastJson> buscarPersonaId(PersonamastJson objEnt);



        Task<PersonamastJson> registrarPaciente(PersonamastJson obj);
        Task<PersonamastJson> personaBuscar(PersonamastJson objEnt);
        Task<System.Collections.Generic.List<Documentos>> tipoDocumentos(Documentos obj);
    }
}
