namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwEspecialidadMedicoJson
    {
        public int idEspecialidad { get; set; }
    }
}
