/*
 * Holds one detail row of a master table. AplicacionCodigo, MaestroCodigo and ValorCodigo appear
 * both directly and inside idOriginal, whose type holds exactly those three fields. Nothing keeps
 * the two copies equal.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class MA_MaestroMiscelaneoDetalle
    {
        public string AplicacionCodigo { get; set; }
        public string MaestroCodigo { get; set; }
        public string ValorCodigo { get; set; }
        public string Codigo01 { get; set; }
        public string DescripcionLocal { get; set; }
        public string Codigo02 { get; set; }
        public string DescripcionIngles { get; set; }
        public string Codigo03 { get; set; }
        /// <summary>
        /// Numero01 and UltimaFechaModif are nullable, so a missing value stays null rather than
        /// becoming zero or DateTime.MinValue.
        /// </summary>
        public Nullable<int> Numero01 { get; set; }
        public string Descripcion01 { get; set; }
        public string Estado { get; set; }
        public string UltimoUsuario { get; set; }
        public Nullable<System.DateTime> UltimaFechaModif { get; set; }

        public MA_MaestroMiscelaneoDetallePK idOriginal { get; set; }
    }
}
