/*
 * Holds one patient entry: codes, name, and document type and number as strings, with int
 * idPaciente and idCita. PacienteSitesDTO nests one as pacienteSites.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class PacienteSites
    {
        public string codPaciente { get; set; }
        public string nomPaciente { get; set; }
        public string nroDocumento { get; set; }
        public string tipoDocumento { get; set; }
        public int idPaciente { get; set; }
        public int idCita { get; set; }
        public string cuentaSeguro { get; set; }
    }
}
