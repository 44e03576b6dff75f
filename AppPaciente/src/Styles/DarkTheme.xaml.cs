/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time and loaded on
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace AppPaciente.Styles {
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class DarkTheme : Xamarin.Forms.ResourceDictionary {
        public DarkTheme() {
            // Fills this dictionary from its XAML; without this call it stays empty.
            this.InitializeComponent();
        }
    }
}
