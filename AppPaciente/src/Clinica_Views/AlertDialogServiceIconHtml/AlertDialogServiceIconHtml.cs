/*
 * Shows a popup dialog and suspends the caller until the popup reports a choice through Callback.
 * Each Show method stores a fresh TaskCompletionSource, pushes an AlertDialogPopupIconHtml and
 * awaits its task; Callback pops the popup and completes that task.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace AppPaciente.Clinica_Views.AlertDialogServiceIconHtml
{
    public class AlertDialogServiceIconHtml : IAlertDialogServiceIconHtml
    {
        /// <summary>
        /// Replaced on every Show call, so Callback completes only the most recent dialog's task.
        /// </summary>
        private TaskCompletionSource<bool> taskCompletionSource;

        private Task<bool> task;
        public async Task ShowDialogAsync(string imgLogo, string lbTitulo, string lbSubTitulo,string title, string message, string close)
        {
            taskCompletionSource = new TaskCompletionSource<bool>();
            task = taskCompletionSource.Task;

            // Null fills the cancel-text slot that the confirmation variant passes.
            var popup = new AlertDialogPopupIconHtml(imgLogo, lbTitulo, lbSubTitulo,title, message,null, close, Callback);
            await Application.Current.MainPage.Navigation.PushPopupAsync(popup);

            await task;
        }

        public async Task<bool> ShowDialogConfirmationAsync(string imgLogo, string lbTitulo, string lbSubTitulo, string title, string message, string cancel, string ok)
        {
            taskCompletionSource = new TaskCompletionSource<bool>();
            task = taskCompletionSource.Task;

            var popup = new AlertDialogPopupIconHtml(imgLogo, lbTitulo, lbSubTitulo, title, message, cancel, ok, Callback);
            await Application.Current.MainPage.Navigation.PushPopupAsync(popup);

            // Resolves to the bool the popup hands to Callback.
            return await task;
        }

        private async Task Callback(bool result)
        {
            await Application.Current.MainPage.Navigation.PopPopupAsync();

            // SetResult throws on a finished task, so this check makes a repeated callback a
            // no-op.
            if (!taskCompletionSource.Task.IsCanceled
                && !taskCompletionSource.Task.IsCompleted
                && !taskCompletionSource.Task.IsFaulted)
            {
                taskCompletionSource.SetResult(result);
            }
        }
    }
}
