/*
 * Header holder that pairs with the value names of MA_MiscelaneosDetalle. For each of ValorCodigo1
 * to ValorCodigo10, the numeric value and the date value, it keeps three strings: a FLAG, an
 * OBSERVACION and an ETIQUETA. Adding another value slot to the detail means adding three matching
 * properties here. The class has no behaviour beyond an empty constructor.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class MA_MiscelaneosHeader
    {
        /// <summary>
        /// The constructor does no work; it only gives the class an explicit public parameterless
        /// constructor.
        /// </summary>
        public MA_MiscelaneosHeader()
        {
            
        }
        public string AplicacionCodigo { get; set; }
        public string CodigoTabla { get; set; }
        public string Compania { get; set; }
        public string DescripcionLocal { get; set; }
        public string DescripcionExtranjera { get; set; }
        public string Estado { get; set; }
        public string UltimoUsuario { get; set; }
        /// <summary>
        /// Nullable, so an unrecorded modification date stays null.
        /// </summary>
        public Nullable<System.DateTime> UltimaFechaModif { get; set; }
        /// <summary>
        /// Raw byte array, null by default; nothing here creates, compares or updates it.
        /// </summary>
        public byte[] Timestamp { get; set; }
        public string FLAGVALORCODIGO1 { get; set; }
        public string FLAGVALORCODIGO2 { get; set; }
        public string FLAGVALORCODIGO3 { get; set; }
        public string FLAGVALORCODIGO4 { get; set; }
        public string FLAGVALORCODIGO5 { get; set; }
        public string FLAGVALORCODIGO6 { get; set; }
        public string FLAGVALORCODIGO7 { get; set; }
        public string FLAGVALORCODIGO8 { get; set; }
        public string FLAGVALORCODIGO9 { get; set; }
        public string FLAGVALORCODIGO10 { get; set; }
        public string FLAGVALORNUMERICO { get; set; }
        public string FLAGVALORFECHA { get; set; }
        /// <summary>
        /// Each OBSERVACION string lines up by suffix with the FLAG string above, and each ETIQUETA
        /// string below does the same; nothing enforces that pairing.
        /// </summary>
        public string OBSERVACIONVALORCODIGO1 { get; set; }
        public string OBSERVACIONVALORCODIGO2 { get; set; }
        public string OBSERVACIONVALORCODIGO3 { get; set; }
        public string OBSERVACIONVALORCODIGO4 { get; set; }
        public string OBSERVACIONVALORCODIGO5 { get; set; }
        public string OBSERVACIONVALORCODIGO6 { get; set; }
        public string OBSERVACIONVALORCODIGO7 { get; set; }
        public string OBSERVACIONVALORCODIGO8 { get; set; }
        public string OBSERVACIONVALORCODIGO9 { get; set; }
        public string OBSERVACIONVALORCODIGO10 { get; set; }
        public string OBSERVACIONVALORNUMERICO { get; set; }
        public string OBSERVACIONVALORFECHA { get; set; }
        public string ETIQUETAVALORCODIGO1 { get; set; }
        public string ETIQUETAVALORCODIGO2 { get; set; }
        public string ETIQUETAVALORCODIGO3 { get; set; }
        public string ETIQUETAVALORCODIGO4 { get; set; }
        public string ETIQUETAVALORCODIGO5 { get; set; }
        public string ETIQUETAVALORCODIGO6 { get; set; }
        public string ETIQUETAVALORCODIGO7 { get; set; }
        public string ETIQUETAVALORCODIGO8 { get; set; }
        public string ETIQUETAVALORCODIGO9 { get; set; }
        public string ETIQUETAVALORCODIGO10 { get; set; }
        public string ETIQUETAVALORNUMERICO { get; set; }
        public string ETIQUETAVALORFECHA { get; set; }
    }
}
