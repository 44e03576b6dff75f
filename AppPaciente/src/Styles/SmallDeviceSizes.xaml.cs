/*
 * Code-behind for a XAML-compiled resource dictionary whose resources are filled from markup on
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Styles
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SmallDeviceSizes : ResourceDictionary
	{
		public SmallDeviceSizes ()
		{
			InitializeComponent ();
		}
	}
}
