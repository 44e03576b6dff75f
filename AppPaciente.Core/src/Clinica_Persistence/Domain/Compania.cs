/*
 * Two-string holder pairing a Codigo with a CompaniaMast value; both are null by default.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class Compania
    {
        public string Codigo { get; set; }
        public string CompaniaMast { get; set; }
    }
}
