/*
 * Holds one prescription line tied to an external consultation and an attention order line. Every
 * field is a string, including numeric values such as quantity and treatment days, so callers must
 * parse and validate them.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class SSConsultaExternaReceta
    {
        public string idConsultaExterna {get; set;}
        public string secuencial {get; set;}
        public string unidadMedida { get; set; }
        public string idOrdenAtencion { get; set; }
        public string lineaOrdenAtencion { get; set; }
        public string cantidad { get; set; }
        public string via { get; set; }
        public string dosis { get; set; }
        public string diasTratamiento { get; set; }
        public string frecuencia { get; set; }
        public string tipoReceta { get; set; }
        public string comentario { get; set; }
        public string medicamento { get; set; }

    }
}
