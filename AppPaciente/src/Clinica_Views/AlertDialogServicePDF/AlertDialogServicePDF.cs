using System.Threading.Tasks;
using Xamarin.Forms;

namespace AppPaciente.Clinica_Views.AlertDialogServicePDF
{
    public interface IAlertDialogServicePDF
    {
        Task ShowDialogAsync(string title, string url, string close);
    }

    // Shows the document's title and address until closed.
    public class AlertDialogServicePDF : IAlertDialogServicePDF
    {
        public Task ShowDialogAsync(string title, string url, string close)
        {
            return Application.Current.MainPage.DisplayAlert(title, url, close);
        }
    }
}
