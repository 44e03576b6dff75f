/*
 * A Xamarin.Forms page that, each time it appears, fills a local list with 100
 * VwHorarioMedicoFiltroJson entries numbered by loop index.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Prueba : ContentPage
    {

        public Prueba()
        {
            // Loads the compiled XAML layout before the page is used.
            InitializeComponent();


        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();

         VwCwPersonaParentescoEnvio patientSince = new VwCwPersonaParentescoEnvio();
            VwHorarioMedicoFiltroJson vwJsonObject = new VwHorarioMedicoFiltroJson();

            List<VwHorarioMedicoFiltroJson> filtrosJson = new List<VwHorarioMedicoFiltroJson>();
            try
            {
                for (int i = 0; i < 100; i++)
                {

                    // Each pass creates a fresh object. Reusing one would leave 100 references to
                    // the same final values.
                    vwJsonObject = new VwHorarioMedicoFiltroJson();

                    vwJsonObject.medico = i;
                    // For example, i = 7 gives medico 7 and a name ending in "7".
                    vwJsonObject.nombreCompleto = "Lopez Marta" + i;

                    filtrosJson.Add(vwJsonObject);
                }

            }
            catch (Exception ex)
            {

            }
        }

    }
}
