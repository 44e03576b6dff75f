using System.Threading.Tasks;

namespace AppPaciente.Clinica_Views.AlertDialogServiceHtml
{
    public interface IAlertDialogServiceHtml
    {
        Task ShowDialogAsync(string title, string html, string close);
    }

    // The HTML message in the icon popup, without icon or headings.
    public class AlertDialogServiceHtml : IAlertDialogServiceHtml
    {
        public Task ShowDialogAsync(string title, string html, string close)
        {
            return new AlertDialogServiceIconHtml.AlertDialogServiceIconHtml().ShowDialogAsync(null, "", "", title, html, close);
        }
    }
}
