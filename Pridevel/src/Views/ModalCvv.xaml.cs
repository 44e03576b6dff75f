/*
 * A popup whose label tap pops it with animation and clears the shared CheckPopUp flag; background
 * taps and the back button leave it open.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace Pridevel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModalCvv : PopupPage
    {
        public ModalCvv()
        {
            InitializeComponent();
        }

        private void OnLabelTappedAsync(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PopAsync(true);
            // Cleared as soon as the pop starts, without waiting for the animation.
            App.configuration.CheckPopUp = false;
        }

        protected override bool OnBackgroundClicked()
        {
            base.OnBackgroundClicked();
            // Returning false keeps the popup open on background tap.
            return false;
        }

        protected override bool OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            // Returning true marks the back press as handled, so the popup stays.
            return true;
        }
    }
}
