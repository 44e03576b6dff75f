namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwCwListarsegurosJson : Compania
    {
        public string nombre { get; set; }
        public string codigoIafas { get; set; }
    }
}
