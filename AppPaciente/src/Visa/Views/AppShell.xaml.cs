/*
 * Loads the Shell from its XAML, then registers a navigation route for the credit card form.
 */
using Xamarin.Forms;

namespace AppPaciente.Visa.Views
{
    public partial class AppShell : Xamarin.Forms.Shell
    {
        public AppShell()
        {
            InitializeComponent();

            // Shell navigation to the route name "CreditCardPage" now creates a FormCreditCard
            // page.
            Routing.RegisterRoute("CreditCardPage", typeof(Pridevel.Views.FormCreditCard));
        }
    }
}
