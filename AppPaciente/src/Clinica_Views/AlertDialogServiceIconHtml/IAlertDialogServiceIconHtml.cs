using System.Threading.Tasks;

namespace AppPaciente.Clinica_Views.AlertDialogServiceIconHtml
{
    public interface IAlertDialogServiceIconHtml
    {
        Task ShowDialogAsync(string imgLogo, string lbTitulo, string lbSubTitulo, string title, string message, string close);
        Task<bool> ShowDialogConfirmationAsync(string imgLogo, string lbTitulo, string lbSubTitulo, string title, string message, string cancel, string ok);
    }
}
