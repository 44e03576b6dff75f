namespace AppPaciente.Visa.ViewModels
{
    // View model of the card payment page (PagoVISA keeps an unused field of this type).
    public class ComprasViewModel
    {
    }
}
