/*
 * Holds one row of a miscellaneous code table. It has the string fields aplicacioncodigo,
 * codigotabla, compania and codigoelemento, ten string value slots, one nullable number and one
 * nullable date, with no behaviour.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class MA_MiscelaneosDetalle
    {
        public string aplicacioncodigo { get; set; }
        public string codigotabla { get; set; }
        public string compania { get; set; }
        public string codigoelemento { get; set; }
        public string DescripcionLocal { get; set; }
        public string DescripcionExtranjera { get; set; }
        /// <summary>
        /// ValorNumerico is a nullable double, so fractional values fit and a missing one stays
        /// null.
        /// </summary>
        public Nullable<double> ValorNumerico { get; set; }
        public string ValorCodigo1 { get; set; }
        public string ValorCodigo2 { get; set; }
        public string ValorCodigo3 { get; set; }
        public string ValorCodigo4 { get; set; }
        public string ValorCodigo5 { get; set; }
        /// <summary>
        /// ValorFecha and UltimaFechaModif are nullable, so an absent date is null rather than
        /// DateTime.MinValue.
        /// </summary>
        public Nullable<System.DateTime> ValorFecha { get; set; }
        public string Estado { get; set; }
        public string UltimoUsuario { get; set; }
        public Nullable<System.DateTime> UltimaFechaModif { get; set; }
        public string ValorCodigo6 { get; set; }
        public string ValorCodigo7 { get; set; }
        public string ValorCodigo8 { get; set; }
        public string ValorCodigo9 { get; set; }
        public string ValorCodigo10 { get; set; }
        public string DataTexto { get; set; }
    }
}
