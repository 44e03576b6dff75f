/*
 * Resource dictionary whose styles come from the paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExplicitStyles : ResourceDictionary
    {
		public ExplicitStyles()
		{
			// Loads the XAML-defined entries; without this call the dictionary stays empty.
			InitializeComponent();
		}

    }
}
