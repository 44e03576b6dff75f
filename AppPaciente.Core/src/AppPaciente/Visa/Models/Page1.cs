/*
 * A Xamarin.Forms page whose constructor builds a stack layout with one welcome label and sets it
 * as the page content.
 */
using Xamarin.Forms;

namespace AppPaciente.Visa.Models
{
    public class Page1: ContentPage
    {
        public Page1()
        {
            var stackLayout = new StackLayout();
            stackLayout.Children.Add(new Label { Text = "Welcome to Xamarin.Forms!" });
            Content = stackLayout;
        }
    }
}
