namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwCwMedicosFavoritos
    {
        public int idMedicoFavorito { get; set; }
        public int idMedico { get; set; }
        public int idEspecialidad { get; set; }
        public int indicadorVirtual { get; set; }
        public string nombreMedico { get; set; }
        public string nombreEspecialidad { get; set; }
        public string descripcionLocal { get; set; }
        public string sede { get; set; }
        public string estado { get; set; }
        public string string3 { get; set; }
    }
}
