/*
 * A flat parameter record that pairs a Numero and a Texto value with code and description strings.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class ParametroMast

    
    {

        /// <summary>
        /// CompaniaCodigo, AplicacionCodigo and ParametroClave are separate strings; nothing here
        /// combines them into a key.
        /// </summary>
        public string CompaniaCodigo { set; get; }
        public string AplicacionCodigo { set; get; }
        public string ParametroClave { set; get; }
        public string DescripcionParametro { set; get; }                  
        public string Estado { set; get; } 
        public string Explicacion { set; get; } 
        public string ExplicacionAdicional { set; get; } 
        public string FinanceComunFlag { set; get; } // flag si aplica
        /// <summary>
        /// A non-nullable decimal, so an unset value reads 0.
        /// </summary>
        public decimal Numero { set; get; } 
        public string Texto { set; get; } 
        public string TipoDeDatoFlag { set; get; } // numerico, texto..
        public string UltimoUsuario { set; get; } 

    }
}
