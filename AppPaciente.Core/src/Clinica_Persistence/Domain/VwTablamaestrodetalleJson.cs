namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwTablamaestrodetalleJson : EntidadJson
    {
        public string nombreMaestroDet { get; set; }
        public string descripcion { get; set; }
        public string nombre { get; set; }
    }
}
