/*
 * Builds a popup page whose constructor sets a white background, a small size request and a single
 * centered placeholder label, so each new instance needs no further setup before display.
 */
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;

namespace AppPaciente.Clinica_Views.Pop_Up
{
    public class CustomPopupPage : PopupPage
    {
        public CustomPopupPage()
        {
            // Configurar el diseño del pop-up
            BackgroundColor = Color.White;
            // Xamarin.Forms treats these as size requests, so the final popup size can still
            // differ.
            WidthRequest = 50;
            HeightRequest = 50;
            // Agregar contenido al pop-up
            var label = new Label
            {
                Text = "Contenido del pop-up",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            // The label is wrapped in a StackLayout so further children can be added beside it.
            Content = new StackLayout
            {
                Children = { label }
            };
        }
    }
}
