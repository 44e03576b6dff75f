using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace AppPaciente.Styles
{
    // Switches the app's resources between the light and the dark theme.
    public static class ThemeSettings
    {
        public static ICommand SwitchThemeModeCommand { get; } = new Command(() =>
        {
            var temas = Application.Current.Resources.MergedDictionaries;
            var oscuro = temas.OfType<LightTheme>().Any();
            temas.Clear();
            temas.Add(oscuro ? (ResourceDictionary)new DarkTheme() : new LightTheme());
        });
    }
}
