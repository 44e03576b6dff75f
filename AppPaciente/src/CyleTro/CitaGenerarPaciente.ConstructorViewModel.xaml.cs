/*
 * Builds the patient appointment page from its XAML layout and binds it to a new
 * CitaNorvotraViewModel.
 */
using Xamarin.Essentials;
using AppPaciente.Services;
using AppPaciente.ViewModels;
using AppPaciente.ViewModels.CitaNORVOTRA;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppPaciente.Clinica_Entities;
using Rg.Plugins.Popup.Extensions;

namespace AppPaciente.CyleTro
{
    public partial class CitaGenerarPaciente : ContentPage
    {
        public CitaGenerarPaciente()
        {
            InitializeComponent();

            // Each page instance creates its own view model, so separate pages share no binding
            // state.
            BindingContext = new CitaNorvotraViewModel();
        }
    }
}
