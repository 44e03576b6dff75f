namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class AliasIncripcionJson { }
}
