/*
 * Holds a province record whose constructor creates a ProvinciaPK, so id starts non-null. The
 * key's departamento and provincia duplicate the top-level properties of the same names, and
 * nothing keeps the two in step. Next to the string members atributoListInteger and
 * atributoListNotIn, the class also exposes the typed arrays listInteger and listStringNotIn,
 * which start as null.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class UbigeoProvincia
    {
        public UbigeoProvincia()
        {
            id = new ProvinciaPK();
        }
        public ProvinciaPK id { get; set; }
        /// <summary>
        /// These top-level copies are independent of id.departamento and id.provincia; code that
        /// sets only one pair leaves the other pair at its default of null.
        /// </summary>
        public string departamento { get; set; }
        public string provincia { get; set; }
        public string atributoListInteger { get; set; }
        public string atributoListNotIn { get; set; }
        public bool bool_1 { get; set; }
        public bool bool_2 { get; set; }
        public bool bool_3 { get; set; }
        public string claveUsuario { get; set; }
        public int contadorTotal { get; set; }
        public string descripcionCorta { get; set; }
        public string descripcionLarga { get; set; }
        public string fechaBusqueda { get; set; }
        public string fechaFinBusqueda { get; set; }
        public string fechaInicioBusqueda { get; set; }
        public string horaFinBusqueda { get; set; }
        public string horaInicioBusqueda { get; set; }
        public int inicio { get; set; }
        /// <summary>
        /// The constructor does not allocate these arrays, so iterate them only after a null check.
        /// </summary>
        public int[] listInteger { get; set; }
        public string[] listStringNotIn { get; set; }
        public int numeroColumnas { get; set; }
        public int numeroFilas { get; set; }
        public bool paginable { get; set; }
        public string string1 { get; set; }
        public string string2 { get; set; }
        public string string3 { get; set; }
        public string string4 { get; set; }
        public string string5 { get; set; }
        public string uri { get; set; }
        public string visaApellido { get; set; }
        public string visaEmail { get; set; }
        public string visaNombre { get; set; }
    }

    public class ProvinciaPK
    {
        public string departamento { get; set; }
        public string provincia { get; set; }
    }
}
