/*
 * Pairs a PersonamastJson with a VwCwPersonaParentescoJson, under the EntidadJson base.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class PersonaParentescoDTO : EntidadJson
    {
        /// <summary>
        /// Fills both members, so they are non-null right after construction; a setter can still
        /// assign null later.
        /// </summary>
        public PersonaParentescoDTO()
        {
            objPersona = new PersonamastJson();
            objVwPerParentesco = new VwCwPersonaParentescoJson();
        }
        public PersonamastJson objPersona { get; set; }
        public VwCwPersonaParentescoJson objVwPerParentesco { get; set; }
    }
}
