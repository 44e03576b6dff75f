namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwCwMedicosFavoritosJson
    {
        public VwCwMedicosFavoritosJsonPK id { get; set; }
        public int persona { get; set; }
        public int idMedico { get; set; }
        public int idEspecialidad { get; set; }
        public int indicadorVirtual { get; set; }
        public string sede { get; set; }
        public string ultimoUsuario { get; set; }
        public string fechaAtencionAPP { get; set; }
        public string string1 { get; set; }
        public string estado { get; set; }
        public System.DateTime fechaAtencion { get; set; }
    }

    public class VwCwMedicosFavoritosJsonPK
    {
        public int idMedicoFavorito { get; set; }
    }
}
