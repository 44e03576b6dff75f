/*
 * Carries one imaging-result row as auto-properties: photo and report paths, component, ordering
 * doctor, organisational codes and the paging fields. Unlike the laboratorio row, it holds
 * fechaprocedimiento and fechainicio as long values rather than strings.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwAppResultadoimagen
    {
        public string uri { get; set; }
        public string contadorTotal { get; set; }
        public int inicio { get; set; }
        public int numeroFilas { get; set; }
        public int numeroColumnas { get; set; }
        public bool paginable { get; set; }
        public string id { get; set; }
        public string idpacienteNombre { get; set; }
        public string rutafoto { get; set; }
        public string rutaInforme { get; set; }
        public string codigooa { get; set; }
        public string componente { get; set; }
        public string componenteNombre { get; set; }
        /// <summary>
        /// Because these two dates are long, they default to 0 when unset, so a 0 cannot be told
        /// apart from a missing value.
        /// </summary>
        public long fechaprocedimiento { get; set; }
        public int estadoprocedimiento { get; set; }
        public long fechainicio { get; set; }
        public string grupointerfase { get; set; }
        public string obsanularprocedimiento { get; set; }
        public string medicoordennombre { get; set; }
        public string compania { get; set; }
        public string unidadnegocio { get; set; }
        public string sucursal { get; set; }
        public string unidadreplicacion { get; set; }
        public int persona { get; set; }
    }
}
