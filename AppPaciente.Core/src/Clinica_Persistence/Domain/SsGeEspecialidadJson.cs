/*
 * Maps a specialty record as settable properties: codes, names, descriptions, photo and icon
 * strings, numeric identifiers, form and indicator ints, creation and modification users and
 * dates, and paging fields. Dates and the average attention time stay as strings, and most
 * indicators are ints, with a few bools. No member has logic, so values pass in and out unchanged.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class SsGeEspecialidadJson
    {
        public string accion { get; set; }
        public int atencionPeriodoCronico { get; set; }
        /// <summary>
        /// bool_1, int_1, int_2 and string1 are generically named slots that nothing in this class
        /// reads or sets.
        /// </summary>
        public bool bool_1 { get; set; }
        public int cantidadCitasAdicional { get; set; }
        public string codigo { get; set; }
        public int contadorTotal { get; set; }
        public string descripcion { get; set; }
        public string descripcionDet { get; set; }
        public int estado { get; set; }
        public int favoritoSecuencia { get; set; }
        public string fechaCreacion { get; set; }
        public string fechaModificacion { get; set; }
        public int formularioFinal { get; set; }
        public int formularioInforme { get; set; }
        public int formularioInicial { get; set; }
        public string foto { get; set; }
        public string iconoFavorito { get; set; }
        public int idEspecialidad { get; set; }
        public int idFavorito { get; set; }
        public bool indicaFavorito { get; set; }
        public int indicadorValidarFlujo { get; set; }
        public int indicadorWeb { get; set; }
        public int inicio { get; set; }
        public int int_1 { get; set; }
        public int int_2 { get; set; }
        public string nombre { get; set; }
        public int numeroFilas { get; set; }
        public bool paginable { get; set; }
        public string reporteCita { get; set; }
        public string string1 { get; set; }
        public string tiempoPromedioAtencion { get; set; }
        public string uri { get; set; }
        public string usuarioCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        /// <summary>
        /// Typed as int like the other indicator fields, not as bool.
        /// </summary>
        public int especialidadVirtual { get; set; }
    }
}
