/*
 * Large mutable holder with no behaviour. It mixes paging and ordering fields, master-table
 * fields, audit stamps and card-payment fields. PacienteSitesDTO inherits it, so each property
 * here also appears there. Search and audit dates are DateTime, but expirationDate and
 * transactionDate are strings. amount is a string, while the unit fields are ints.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class EntidadJson
    {
        public string accion { get; set; }
        public int alIdAseguradora { get; set; }
        public string asCodigoIAFAS { get; set; }
        public string asCodigoOAM { get; set; }
        public string atributoList { get; set; }
        public string atributoListInteger { get; set; }
        public string atributoListNotIn { get; set; }
        public string atributoOrdenacion { get; set; }
        public bool bloqueoComboAsegurado { get; set; }
        public bool bool_1 { get; set; }
        public bool bool_2 { get; set; }
        public bool bool_3 { get; set; }
        public string codigoCompaniaAsegurado { get; set; }
        public string codigoTabla { get; set; }
        public string descripcion01 { get; set; }
        public string descripcionMaestro { get; set; }
        public string descripcionMaestroDet { get; set; }
        public string documentoSerie { get; set; }
        public string documentoTipo { get; set; }
        public int estadoMaestro { get; set; }
        public int estadoMaestroDet { get; set; }
        public bool estadoPago { get; set; }
        public string estadoPagoDescripcion { get; set; }
        public bool estadoTarjeta { get; set; }
        public string expirationDate { get; set; }
        public bool favorite { get; set; }
        /// <summary>
        /// These DateTime properties are non-nullable. An unset one holds DateTime.MinValue and is
        /// carried as that value rather than being absent.
        /// </summary>
        public DateTime fechaBusqueda { get; set; }
        public DateTime fechaCreacion { get; set; }
        public DateTime fechaFinAux { get; set; }
        public DateTime fechaFinBusqueda { get; set; }
        public DateTime fechaInicioAux { get; set; }
        public DateTime fechaInicioBusqueda { get; set; }
        public DateTime fechaModificacion { get; set; }
        public DateTime horaFinBusqueda { get; set; }
        public DateTime horaInicioBusqueda { get; set; }
        public int idCodigo { get; set; }
        public int idTablaMaestro { get; set; }
        public int inicio { get; set; }
        public int int_1 { get; set; }
        public int int_2 { get; set; }
        public int int_3 { get; set; }
        public int integer1 { get; set; }
        /// <summary>
        /// listInteger, listString and listStringNotIn are arrays, null by default. They are
        /// separate from the atributoList strings above, and nothing fills one from the other.
        /// </summary>
        public int[] listInteger { get; set; }
        public string[] listString { get; set; }
        public string[] listStringNotIn { get; set; }
        /// <summary>
        /// long_1 and long_2 are declared int, so they hold only the int range, up to 2147483647.
        /// </summary>
        public int long_1 { get; set; }
        public int long_2 { get; set; }
        public string nombreConsulta { get; set; }
        public string nombreMaestro { get; set; }
        public int numeroColumnas { get; set; }
        /// <summary>
        /// numeroFila and numeroFilas are two distinct members; setting one leaves the other at
        /// zero.
        /// </summary>
        public int numeroFila { get; set; }
        public int numeroFilas { get; set; }
        /// <summary>
        /// ordernable and ordernableDesc are independent flags; nothing here stops both from being
        /// true.
        /// </summary>
        public bool ordernable { get; set; }
        public bool ordernableDesc { get; set; }
        public bool paginable { get; set; }
        public string rucPaciente { get; set; }
        public string string1 { get; set; }
        public string string2 { get; set; }
        public string string3 { get; set; }
        public string string4 { get; set; }
        public string string5 { get; set; }
        public string string6 { get; set; }
        public string tipoPacienteButtonDescripcion { get; set; }
        public string tipoPacienteDescripcion { get; set; }
        public string tipoPacientePago { get; set; }
        public string[] typeListOrdenacion { get; set; }
        public string typeOrdenacion { get; set; }
        public string usuarioCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public int valorInt1 { get; set; }
        public string valorStr1 { get; set; }
        public string version { get; set; }
        public string visaApellido { get; set; }
        public string visaEmail { get; set; }
        public string visaNombre { get; set; }
        public string card { get; set; }
        public string cardCode { get; set; }
        public string cardNumber { get; set; }
        public string codigo { get; set; }
        public string numeroTarjeta { get; set; }
        /// <summary>
        /// unitTotal is not computed from unitCantidad and unitPrice, so the caller sets it. For
        /// example, 3 units at 20 still leave unitTotal at 0 until it is assigned. All three are
        /// ints, so they carry no fractional part.
        /// </summary>
        public int unitCantidad { get; set; }
        public int unitPrice { get; set; }
        public int unitTotal { get; set; }
        public string transactionDate { get; set; }
        public string transactionID { get; set;}
        public string currency { get; set; }
        public string actionDescripcion { get; set; }
        public string actionCode { get; set; }
        public string brandNombreVisa { get; set; }
        /// <summary>
        /// amount is a string, so any arithmetic with the int unit fields needs parsing first.
        /// </summary>
        public string amount { get; set; }

    }
}
