/*
 * Shows the receipt for a card payment that went through and then asks the server to email it.
 * Each time the page appears it fills eight receipt lines on the shared App.filtroCitaPagos object
 * from its stored VISA response, the appointment id and the current time. It binds the page to
 * that object, hides the loading overlay and then awaits the email request for the appointment.
 * The close button clears the logged-in patient's VISA state before going back to the root page.
 */
using AppPaciente.Core.Clinica_Business.Service;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Clinica_Views.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagoVISAOkFinaliza : ContentPage
    {
        public PagoVisaServiceImpl pagoVisaServiceImpl;
        public CitaMedicaServiceImpl citaMedicaServiceImpl;
        public ResponseVisaDto resulVISA { get; set; }
        public VwCitaMedicaJson resulPagoTransaccion { get; set; }
        public VwCitaMedicaJson filtroCitaPagosLocal { get; set; }
        public VwCitaMedicaJson vwCitaMedicaJson { get; set; }
        public VwCitaMedicaJson montoParticular { get; set; }

        public PagoVISAOkFinaliza()
        {
            pagoVisaServiceImpl = new PagoVisaServiceImpl();
            resulPagoTransaccion = new VwCitaMedicaJson();
            citaMedicaServiceImpl = new CitaMedicaServiceImpl();

            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();


            filtroCitaPagosLocal = new VwCitaMedicaJson();

            //Apertura del Loading
            popupLoadingView.IsVisible = true;
            activityIndicator.IsRunning = true;
            try
            {
                var hoy = DateTime.Now;
                // The pattern uses hh, a 12-hour clock, so 14:05:09 is written as 02:05:09.
                String fechaHora = hoy.ToString("dd/MM/yyyy hh:mm:ss", CultureInfo.CreateSpecificCulture("es-ES")).ToUpper();

                App.filtroCitaPagos.string1 = "N° de transacción: " + App.filtroCitaPagos.resulVISA.DataMap.TRANSACTION_ID;
                App.filtroCitaPagos.string2 = "N° de orden: " + App.filtroCitaPagos.resulVISA.dataMap.AUTHORIZATION_CODE;
                App.filtroCitaPagos.string3 = "Tarjeta marca: " + App.filtroCitaPagos.resulVISA.dataMap.BRAND;
                App.filtroCitaPagos.string4 = "N° de tarjeta: " + App.filtroCitaPagos.resulVISA.dataMap.CARD;
                App.filtroCitaPagos.string5 = "Fecha y hora: " + fechaHora;
                App.filtroCitaPagos.string6 = "Moneda: Soles";
                App.filtroCitaPagos.string7 = "Monto pagado : S/ " + App.filtroCitaPagos.resulVISA.dataMap.AMOUNT;
                App.filtroCitaPagos.string8 = "Pago por la cita N° :" +App.filtroCitaPagos.idCita.ToString();



                // The XAML bindings read string1 to string8 from the shared payment object, so
                // those lines must be set before this assignment.
                BindingContext = App.filtroCitaPagos;



                //Cierre del loading

                popupLoadingView.IsVisible = false;
                // The overlay is hidden before the email is sent, so the receipt is already
                // visible while that call runs. If the email call fails, the catch block shows an
                // alert over the receipt.
                activityIndicator.IsRunning = false;

                await pagoVisaServiceImpl.enviarCorreoCitaPagada(App.filtroCitaPagos.idCita);

            }
            catch (Exception ex)
            {

                //Cierre del loading

                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;

                // Any failure, including missing VISA data on the shared object, ends here with
                // the exception's own message.
                await DisplayAlert("Error", ex.Message, "OK");

            }
        }


        private async void CerrarButton_Clicked(System.Object sender, System.EventArgs e)
        {
            // The VISA state is cleared before returning to the root page.
            App.personoLogiadoActivo.estadoVISA = null;
            await Navigation.PopToRootAsync();

        }
    }
}
