using System.Linq;
using Xamarin.Forms;

namespace AppPaciente.Core.Utilitarios
{
    public static class MessageNotification
    {
        public static void ShowMessageSuccess(string mensaje) => Mostrar("Información", mensaje);
        public static void ShowMessageWarning(string mensaje) => Mostrar("Advertencia", mensaje);

        // Aviso sin esperar respuesta sobre la página que está a la vista; desde otro hilo (un temporizador) se muestra en el hilo de la interfaz.
        private static void Mostrar(string titulo, string mensaje)
        {
            if (Device.IsInvokeRequired)
            {
                Device.BeginInvokeOnMainThread(() => Mostrar(titulo, mensaje));
                return;
            }
            Page pagina = Application.Current.MainPage;
            (pagina.Navigation.NavigationStack.LastOrDefault() ?? pagina).DisplayAlert(titulo, mensaje, "Aceptar");
        }
    }
}
