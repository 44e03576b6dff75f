using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace AppPaciente.Clinica_Views.AlertDialogService
{
    public interface IAlertDialogService
    {
        Task ShowDialogAsync(string title, string message, string close);
        Task<bool> ShowDialogConfirmationAsync(string title, string message, string cancel, string ok);
        Task ShowDialogAsync02(string title, string message, string close, string linkText, string url);
        Task ShowDialogAsync03(string title, string message, string close, string link1, string mid, string link2, string url1, string url2, string end);
    }

    // Plain messages and confirmations as alerts of the page on top; messages with links in popUpDouble.
    public class AlertDialogService : IAlertDialogService
    {
        private TaskCompletionSource<bool> taskCompletionSource;

        public Task ShowDialogAsync(string title, string message, string close)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, close);
        }

        public Task<bool> ShowDialogConfirmationAsync(string title, string message, string cancel, string ok)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, ok, cancel);
        }

        public Task ShowDialogAsync02(string title, string message, string close, string linkText, string url)
        {
            return ShowDialogAsync03(title, message, close, linkText, "", "", url, null, "");
        }

        public async Task ShowDialogAsync03(string title, string message, string close, string link1, string mid, string link2, string url1, string url2, string end)
        {
            taskCompletionSource = new TaskCompletionSource<bool>();
            var popup = new popUpDouble(title, message, null, close, Callback, link1, mid, link2, url1, url2, end);
            await Application.Current.MainPage.Navigation.PushPopupAsync(popup);
            await taskCompletionSource.Task;
        }

        private async Task Callback(bool result)
        {
            await Application.Current.MainPage.Navigation.PopPopupAsync();
            taskCompletionSource.TrySetResult(result);
        }
    }
}
