// Stand-in for ButtonCircle.FormsPlugin (not served here): the round button, drawn as a plain Button (the XAML sets only Button properties).
namespace ButtonCircle.FormsPlugin.Abstractions
{
    public class CircleButton : Xamarin.Forms.Button { }
}
