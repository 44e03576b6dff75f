/*
 * Login page built from compiled XAML, whose button click shows a loading popup and starts its
 * activity spinner.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace AppPaciente
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginSalud : ContentPage
    {
        public LoginSalud()
        {
            // Builds the controls declared in the XAML, so popupLoadingView and activityIndicator
            // are null until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Only sets both properties to true, so repeated clicks change nothing further.
        /// </summary>
        void btnPopupButton_Clicked(System.Object sender, System.EventArgs e)
        {
            // Muestra vista popup
            popupLoadingView.IsVisible = true;
            // Comienza animación indicador de actividad
            activityIndicator.IsRunning = true;
        }
    }
}
