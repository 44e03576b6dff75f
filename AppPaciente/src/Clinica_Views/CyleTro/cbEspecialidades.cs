namespace AppPaciente.Clinica_Views.CyleTro
{
    // The search page keeps one as a field; it carries nothing yet.
    public class cbEspecialidades
    {
    }
}
