/*
 * Three-string key marked Serializable, which MA_MaestroMiscelaneoDetalle carries as idOriginal.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    [Serializable]
    public class MA_MaestroMiscelaneoDetallePK
    {
        public string AplicacionCodigo { get; set; }
        public string MaestroCodigo { get; set; }
        public string ValorCodigo { get; set; }
    }
}
