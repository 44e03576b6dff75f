/*
 * Carries one row of patient prescription data as auto-properties: patient and doctor names,
 * medication, route, frequency, dose, quantity and days of treatment, plus the shared paging
 * fields. Dose, quantity and days are strings, so any arithmetic on them needs parsing first.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwAppRecetapaciente
    {
        public string uri { get; set; }
        /// <summary>
        /// contadorTotal is a string here while inicio and numeroFilas are ints, so a total
        /// computed as a number must be converted to text before it is stored.
        /// </summary>
        public string contadorTotal { get; set; }
        public int inicio { get; set; }
        public int numeroFilas { get; set; }
        public int numeroColumnas { get; set; }
        public bool paginable { get; set; }
        public string id { get; set; }
        public string codigoOa { get; set; }
        public int persona { get; set; }
        public string documentoIdentidad { get; set; }
        public string nombreCompletoPaciente { get; set; }
        public string nombreCompletoMedico { get; set; }
        public string medComponete { get; set; }
        public string medicamento { get; set; }
        public string descripcionLocal { get; set; }
        public string medUnidadMedida { get; set; }
        public string via { get; set; }
        public string frecuencia { get; set; }
        public string dosis { get; set; }
        public string diasTratamiento { get; set; }
        public string cantidad { get; set; }
        public string indicacionDescripcion { get; set; }
        public string descripcion { get; set; }
        public string componente { get; set; }
        public string nombreCompleto { get; set; }
        public string fechaConsulta { get; set; }
        public string descripcionGeneral { get; set; }
    }
}
