/*
 * A list cell template that shows two text values from each item's BindingContext, read through
 * the binding paths "string1" and "string2". A centered, character-wrapping label and a round
 * button are stacked, then wrapped in a transparent ContentView tilted by 20 degrees.
 */
using Xamarin.Forms;

namespace AppPaciente.Clinica_Views.ModuloCitas
{
    public class CustomVeggieCell : Xamarin.Forms.ViewCell
    {
        public CustomVeggieCell()
        {
            var l2 = new StackLayout
                {
                    HeightRequest = 20,
                    WidthRequest = 20
                };


            var label = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.CharacterWrap
            };
            label.SetBinding(Label.TextProperty, "string1");
            // CornerRadius 20 is half of the 40-unit width and height, so the button draws as a
            // circle; its command is empty, so a tap does nothing.
            var countButton = new Button {
                WidthRequest = 40,
                HeightRequest = 40,
                CornerRadius = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BorderWidth = 2,
                BorderColor = Color.Gray,
                BackgroundColor = Color.White,
                Command = new Command(() => { })
            };
            countButton.SetBinding(Button.TextProperty, "string2");
            l2.Children.Add(label);
            l2.Children.Add(countButton);

            // Rotation turns the whole cell content, label and button together, 20 degrees about
            // its center.
            var f = new ContentView
            {
                Rotation = 20,
                BackgroundColor = Color.Transparent,
                Content = l2,
            };

            View = f;
        }
    }
}
