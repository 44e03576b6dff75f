/*
 * An empty public class in the AppPaciente.Core namespace, with no members.
 */
namespace AppPaciente.Core
{
    public class Class1
    {
    }
}
