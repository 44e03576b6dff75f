/*
 * Plain data holder with three string properties: usuario, clave and sedecode.
 */
namespace AppPaciente.Clinica_Persistence.Domain
{
    public class FiltroLogin
    {
        public string usuario { get; set; }

        public string clave { get; set; }

        public string sedecode { get; set; }
    }
}
