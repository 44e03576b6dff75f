/*
 * Extends EntidadJson with coverage, contract and policy strings, and nests a PacienteSites.
 * cuentaSeguro exists both here and inside pacienteSites, and nothing keeps the two equal.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class PacienteSitesDTO : EntidadJson
    {
        public string coAfPaciente { get; set; }
        public string coPagoFijo { get; set; }
        public string coPagoVariable { get; set; }
        public string coReContratante { get; set; }
        public string coSubTiCobertura { get; set; }
        public string coTiCobertura { get; set; }
        public string coTiMoneda { get; set; }
        public string idProducto { get; set; }
        public string idReContratante { get; set; }
        public string noContratante { get; set; }
        public string noMaContratante { get; set; }
        public string noPaContratante { get; set; }
        public string noPaciente { get; set; }
        public string nuCobertura { get; set; }
        /// <summary>
        /// Null until assigned, so reading its members needs a null check first.
        /// </summary>
        public PacienteSites pacienteSites { get; set; }
        public string nuPoliza { get; set; }
        public string nuCertificado { get; set; }
        public string coTiPoliza { get; set; }
        public string coProducto { get; set; }
        public string deProducto { get; set; }
        public string nuPlan { get; set; }
        public string tiPlanSalud { get; set; }
        public string cuentaSeguro { get; set; }
    }
}
