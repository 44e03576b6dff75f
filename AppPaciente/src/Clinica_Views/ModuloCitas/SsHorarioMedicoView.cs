/*
 * A page titled for picking an appointment that shows a padded stack with a running spinner and a
 * "Loading..." label as its content. The constructor also creates the schedule service instance,
 * and OnAppearing only runs the base behaviour.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;


using AppPaciente.Core.Clinica_Business.Service.Impl;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using ListView = Xamarin.Forms.ListView;

namespace AppPaciente.Clinica_Views.ModuloCitas
{
    public class SsHorarioMedicoView : ContentPage
    {
        public VwHorarioMedicoServiceImpl _vwHorarioMedicoServiceImpl;
        private StackLayout stackStackLayout;

        /// <summary>
        /// Holds schedule items of type VwHorarioMedicoJson; nothing in this class reads or sets
        /// it.
        /// </summary>
        public List<VwHorarioMedicoJson> objList { get; set; }

        public SsHorarioMedicoView()
        {
            Title = "Seleccione Cita";

            _vwHorarioMedicoServiceImpl= new VwHorarioMedicoServiceImpl();
            var activityIndicator = new ActivityIndicator()
            {
                Color = Color.Blue,
                IsRunning = true
            };

            this.stackStackLayout = new StackLayout()
            {
                IsVisible = true,
                Padding = 12, BackgroundColor = Color.Transparent, Children = {
                    activityIndicator,
                    new Label() { HorizontalOptions = LayoutOptions.Center, Text = "Loading...", TextColor = Color.DodgerBlue  }
                }
            };

            // These attached values apply only while the stack is a child of an AbsoluteLayout;
            // with PositionProportional, (0,0) puts it at the top-left, and width and height 1 are
            // read as absolute units.
            AbsoluteLayout.SetLayoutBounds(stackStackLayout, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(stackStackLayout, AbsoluteLayoutFlags.PositionProportional);

            Content = stackStackLayout;
        }

        /// <summary>
        /// Marked async but awaits nothing, so it runs synchronously.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
