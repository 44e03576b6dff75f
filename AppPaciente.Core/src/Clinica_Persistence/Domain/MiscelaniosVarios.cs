/*
 * Declares an empty internal class with no members, visible only inside this assembly.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
     class MiscelaniosVarios
    {
    }
}
