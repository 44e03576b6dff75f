/*
 * Holds one header row describing a master table. For Codigo01 to Codigo03, Numero01 and
 * Descripcion01 it keeps a title string and a flag string each, and the three Codigo columns also
 * carry a nullable length. Nothing here relates the header to detail rows or enforces those
 * lengths.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class MA_MaestroMiscelaneoHeader
    {
        public string AplicacionCodigo { get; set; }
        public string MaestroCodigo { get; set; }
        public string DescripcionLocal { get; set; }
        public string DescripcionIngles { get; set; }
        public string MaestroSistemaFlag { get; set; }
        public string Codigo01Titulo { get; set; }
        public string Codigo01Flag { get; set; }
        /// <summary>
        /// The Longitud values are nullable ints; null means no length is recorded, which is
        /// distinct from zero.
        /// </summary>
        public Nullable<int> Codigo01Longitud { get; set; }
        public string Codigo02Titulo { get; set; }
        public Nullable<int> Codigo02Longitud { get; set; }
        public string Codigo02Flag { get; set; }
        public string Codigo03Titulo { get; set; }
        public Nullable<int> Codigo03Longitud { get; set; }
        public string Numero01Titulo { get; set; }
        public string Codigo03Flag { get; set; }
        public string Descripcion01Titulo { get; set; }
        public string Estado { get; set; }
        public string UltimoUsuario { get; set; }
        public string Numero01Flag { get; set; }
        public Nullable<System.DateTime> UltimaFechaModif { get; set; }
        public string Descripcion01Flag { get; set; }
    }
}
