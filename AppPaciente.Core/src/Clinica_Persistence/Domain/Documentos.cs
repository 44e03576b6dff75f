/*
 * Holds one document entry: three strings and an int index, with no behaviour or checks.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class Documentos
    {
        public string codigo { get; set; }
        public int index { get; set; }
        public string tipodocumento { get; set; }
        public string descripcion { get; set; }
    }
}
