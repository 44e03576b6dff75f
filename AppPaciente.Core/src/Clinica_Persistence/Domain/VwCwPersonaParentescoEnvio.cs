namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwCwPersonaParentescoEnvio
    {
        public int personapariente { get; set; }
        public string estadoParentesco { get; set; }
        public string atributoListNotIn { get; set; }
    }
}
