/*
 * Maps an agent record as settable properties: codes, names, a password-named field, dates,
 * numeric identifiers and flags, alongside an accion value and paging fields. Dates are strings
 * and most flags are ints, so no conversion happens here.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class SgAgenteJson
    {
        public string accion { get; set; }
        /// <summary>
        /// A plain string like every other text field; nothing here hides or transforms it.
        /// </summary>
        public string clave { get; set; }
        public string codigoAgente { get; set; }
        public int contadorTotal { get; set; }
        public string descripcion { get; set; }
        public int estado { get; set; }
        public int expiraClave { get; set; }
        public string fechaExpiracion { get; set; }
        public string fechaFin { get; set; }
        public string fechaInicio { get; set; }
        public int idAgente { get; set; }
        public int idCodigo { get; set; }
        public int idEmpleado { get; set; }
        public int idGrupo { get; set; }
        public int idOrganizacion { get; set; }
        public int indicadorMultiple { get; set; }
        /// <summary>
        /// inicio, numeroFilas, paginable and contadorTotal sit beside the record fields, and
        /// nothing here ties them to each other.
        /// </summary>
        public int inicio { get; set; }
        public string nombre { get; set; }
        public int numeroFilas { get; set; }
        public bool paginable { get; set; }
        public string plataforma { get; set; }
        public int tipoAgente { get; set; }
        public string tipotrabajador { get; set; }
        public string uri { get; set; }
        public string usuarioCreacion { get; set; }

    }
}
