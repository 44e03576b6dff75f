/*
 * A page that, when it appears, resets the shared App.nuevaPersona to a new PersonamastJson and
 * then pushes MainPage.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppPuente : ContentPage
    {
        public AppPuente()
        {
            InitializeComponent();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            App.nuevaPersona = new PersonamastJson();

            // OnAppearing can run again when this page reappears, so each appearance resets the
            // person and pushes another MainPage.
            await this.Navigation.PushAsync(new AppPaciente.Clinica_Views.MenuViews.MainPage());
        }
    }
}
