/*
 * Backs a build-time-compiled XAML resource dictionary whose constructor loads the entries defined
 * in markup.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImplicitStyles : ResourceDictionary
    {
        public ImplicitStyles()
        {
            // Skipping this call leaves the dictionary empty.
            InitializeComponent();
        }
    }
}
