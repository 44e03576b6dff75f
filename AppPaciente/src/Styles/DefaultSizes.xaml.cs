/*
 * Code-behind for a resource dictionary whose entries are declared in XAML compiled at build time.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultSizes : ResourceDictionary
    {
        public DefaultSizes()
        {
            // Without this call the dictionary would stay empty.
            InitializeComponent();
        }
    }
}
