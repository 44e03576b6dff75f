/*
 * Shows the details of a rejected card payment. Each time the page appears it builds a fresh
 * VwCitaMedicaJson whose string3, string5 and string6 hold labelled text for the card brand, the
 * appointment date and time, and the rejection reason, all read from the app-wide
 * App.filtroCitaPagos and App.filtroHorarioMedicoSeleccion state, and makes it the BindingContext.
 * A loading overlay stays visible while this runs. The close button returns to the root of the
 * navigation stack.
 */
using System;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Clinica_Views.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagoVISAERROR : ContentPage
    {
        public PagoVisaServiceImpl pagoVisaServiceImpl;
        public ResponseVisaDto resulVISA { get; set; }
        public VwCitaMedicaJson resulPagoTransaccion { get; set; }
        public VwCitaMedicaJson filtroCitaPagosLocal { get; set; }
        public CitaMedicaServiceImpl citaMedicaServiceImpl;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;
        public VwCitaMedicaJson vwCitaMedicaJson { get; set; }
        public VwCitaMedicaJson montoParticular { get; set; }
        public System.Collections.Generic.List<VwTablamaestrodetalleJson> listadoComprobante { get; set; }

        public PagoVISAERROR()
        {
            pagoVisaServiceImpl = new PagoVisaServiceImpl();
            this.resulPagoTransaccion = new VwCitaMedicaJson();
            citaMedicaServiceImpl = new CitaMedicaServiceImpl();
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Fresh objects on every appearance, so coming back to the page rebuilds the text from
            // the current app-wide state.
            this.resulVISA = new ResponseVisaDto();
            this.filtroCitaPagosLocal = new VwCitaMedicaJson();
            popupLoadingView.IsVisible = true;
            activityIndicator.IsRunning = true;
            try
            {
                icoFalse.IsVisible = true;
                // If any link in the ?. chain is null, concatenating null gives just the label,
                // e.g. "Tarjeta marca : ".
                this.filtroCitaPagosLocal.string3 = "Tarjeta marca : " + App.filtroCitaPagos?.resulVISA?.Data?.BRAND;
                this.filtroCitaPagosLocal.string5 = "Fecha y hora : " + App.filtroHorarioMedicoSeleccion?.fechaHoraTexto;
                this.filtroCitaPagosLocal.string6 = "Motivo de rechazo : " + App.filtroCitaPagos?.resulVISA?.Data?.ACTION_DESCRIPTION;
                // Set after the three strings are filled, so bindings see the final values.
                this.BindingContext = filtroCitaPagosLocal;
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
            catch (Exception)
            {
                // The overlay is hidden on failure too, so it never stays over the page.
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
        }

        private async void CerrarButton_Clicked(object sender, EventArgs e)
        {
            // Pops every page above the root, not just this one.
            await Navigation.PopToRootAsync();
        }
    }
}
