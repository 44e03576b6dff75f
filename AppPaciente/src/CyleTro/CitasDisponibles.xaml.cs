/*
 * Xamarin.Forms page that binds its XAML-built controls to a new CarouselPageViewModel and handles
 * taps on frames.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitasDisponibles : ContentPage
    {
        public CitasDisponibles()
        {
            InitializeComponent();
            BindingContext = new CarouselPageViewModel();
        }

        void OnFrameTapped(object sender, System.EventArgs e)
        {
            // A tapped frame's BindingContext holds the data item it displays.
            var item = (sender as Frame).BindingContext;
        }
    }
}
