using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace AppPaciente.Clinica_Views.AlertDialogServiceIconHtml
{
    // Popup with an icon, a heading, a subheading and an HTML message; its buttons answer through the callback.
    public class AlertDialogPopupIconHtml : PopupPage
    {
        public AlertDialogPopupIconHtml(string imgLogo, string lbTitulo, string lbSubTitulo, string title, string message, string cancel, string ok, Func<bool, Task> callback)
        {
            var btCancel = new Button { Text = cancel, IsVisible = !string.IsNullOrWhiteSpace(cancel), TextColor = Color.Red, BackgroundColor = Color.White };
            var btOk = new Button { Text = ok, TextColor = Color.White, BackgroundColor = Color.Red };
            btCancel.Clicked += async (s, e) => await callback(false);
            btOk.Clicked += async (s, e) => await callback(true);
            Content = new Frame
            {
                Margin = 20,
                CornerRadius = 10,
                VerticalOptions = LayoutOptions.Center,
                Content = new StackLayout
                {
                    Children =
                    {
                        new Label { Text = title, FontAttributes = FontAttributes.Bold },
                        new Image { Source = imgLogo, HeightRequest = 60, IsVisible = imgLogo != null },
                        new Label { Text = lbTitulo, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center },
                        new Label { Text = lbSubTitulo, HorizontalTextAlignment = TextAlignment.Center },
                        new Label { Text = message, TextType = TextType.Html },
                        new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Children = { btCancel, btOk } }
                    }
                }
            };
        }
    }
}
