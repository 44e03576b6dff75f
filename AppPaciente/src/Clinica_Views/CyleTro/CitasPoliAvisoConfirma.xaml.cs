/*
 * Sets the page heading from the shared App.filtroHorarioMedico sucursal value, then on each
 * appearance loads a message through MiscelanioVariosServiceImpl and makes it the BindingContext
 * so the XAML bindings show it. The buttons return to the navigation root or push
 * CitasEspecialidadLista.
 */
using AppPaciente.Core.Clinica_Business.Service;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Clinica_Views.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitasPoliAvisoConfirma : ContentPage
    {
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;

        public CitasPoliAvisoConfirma()
        {
            InitializeComponent();
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();

            // Equals is called on sucursal, so it must be set before this page is built; only the
            // exact string "0001" selects the first heading.
            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                labelTXT.Text = "Agenda tu cita";
            }
            else
            {
                labelTXT.Text = "Adquirir cita";
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            VwHorarioMedicoJson aux = new VwHorarioMedicoJson();
            ModelMensajeJson mod = new ModelMensajeJson();
            MA_MiscelaneosDetalle detalle = new MA_MiscelaneosDetalle();

            try
            {
                // The table code and element code together pick which message the service returns.
                detalle.codigotabla = Constants.MISHEADER_MSJCITA_POLICLINICO;
                detalle.codigoelemento = Constants.MISDET_MSJCITA_POLICLINICO_INICIO;
                mod = new ModelMensajeJson();
                mod = await miscelanioVariosServiceImpl.MensajeRetorno(detalle);

                BindingContext = mod;
            }
            catch (Exception ex)
            {
                // On failure the exception text appears as a warning and the earlier
                // BindingContext stays in place.
                MessageNotification.ShowMessageWarning(ex.Message);
            }
        }

        private async void Button_OnInicioClickedAsync(object sender, EventArgs e)
        {
            await Navigation.PopToRootAsync();
        }

        private void Button_OnEspecialidadClicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new CitasEspecialidadLista());
        }
    }
}
