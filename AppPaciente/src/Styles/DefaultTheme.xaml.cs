/*
 * Code-behind for a resource dictionary whose entries are declared in XAML compiled at build time.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultTheme : ResourceDictionary
    {
        public DefaultTheme()
        {
            // Loads the resources declared in the XAML markup into this dictionary.
            InitializeComponent();
        }
    }
}
