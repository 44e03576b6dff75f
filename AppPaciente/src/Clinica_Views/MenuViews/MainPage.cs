using Xamarin.Forms;

namespace AppPaciente.Clinica_Views.MenuViews
{
    // The menu after login: HomePage becomes the root of the app's navigation, so "Inicio" (PopToRootAsync) on its child pages comes back to it.
    public class MainPage : ContentPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            Application.Current.MainPage = new NavigationPage(new HomePage());
        }
    }
}
