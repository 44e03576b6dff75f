/*
 * Shows the confirmation screen after a card payment, working mostly through the shared
 * App.filtroCitaPagos object. When the page appears, it finds the receipt type described as BOLETA
 * and stores its code, description and name on that shared object. It then builds display lines
 * and payment fields from the card response held there and sends them through obtenerPagoVisa. The
 * returned amount and date, together with doctor and schedule data from
 * App.filtroHorarioMedicoSeleccion, are written back, and the page binds to the shared object. The
 * close button pushes PagoVISAOkFinaliza onto the navigation stack.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppPaciente.Clinica_Views.CyleTro;
using AppPaciente.Core.Clinica_Persistence.Domain;
using Newtonsoft.Json;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using System.Globalization;
using Xamarin.Essentials;
using AppPaciente.Core.Utilitarios;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagoVISAOk : ContentPage
    {
        public PagoVisaServiceImpl pagoVisaServiceImpl;
        /// <summary>
        /// Reset to a new empty object each time the page appears; the response actually read comes
        /// from App.filtroCitaPagos.resulVISA.
        /// </summary>
        public ResponseVisaDto resulVISA { get; set; }
        public VwCitaMedicaJson resulPagoTransaccion { get; set; }
        public VwCitaMedicaJson filtroCitaPagosLocal { get; set; }
        public VwCitaMedicaJson vwCitaMedicaJson { get; set; }
        /// <summary>
        /// Holds the result of obtenerPagoVisa, whose unitTotal becomes the amount shown and whose
        /// string3 becomes the payment date text.
        /// </summary>
        public VwCitaMedicaJson montoParticular { get; set; }
        public CitaMedicaServiceImpl citaMedicaServiceImpl;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;
        /// <summary>
        /// Receipt types loaded on each appearance, searched for the BOLETA entry.
        /// </summary>
        public List<VwTablamaestrodetalleJson> listadoComprobante { get; set; }
        public PagoVISAOk()
        {
            pagoVisaServiceImpl = new PagoVisaServiceImpl();
            resulPagoTransaccion = new VwCitaMedicaJson();
            citaMedicaServiceImpl = new CitaMedicaServiceImpl();
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            InitializeComponent();
        }
        /// <summary>
        /// Loading indicators are shown first and hidden on both the success path and the catch
        /// path, so any thrown exception still clears them.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            resulVISA = new ResponseVisaDto();
            filtroCitaPagosLocal = new VwCitaMedicaJson();
            popupLoadingView.IsVisible = true;
            activityIndicator.IsRunning = true;
            try
            {
                #region COMPROBANTE
                listadoComprobante = await miscelanioVariosServiceImpl.listaComprobantes(new VwTablamaestrodetalleJson());
                if (listadoComprobante != null)
                {
                    int limite = 0;
                    foreach (var listadest in listadoComprobante)
                    {
                        // The match ignores case and surrounding spaces on the item, so " boleta "
                        // matches; if several items match, the last one wins, and if none match,
                        // the previous document values stay. A null description throws and ends in
                        // the catch block.
                        if (listadest.descripcion.ToUpper().Trim().Equals("BOLETA".ToUpper()))
                        {
                            App.filtroCitaPagos.tipodocumento = listadest.codigo;
                            App.filtroCitaPagos.docdescripcion = listadest.descripcion;
                            App.filtroCitaPagos.documentoSerie = listadest.nombre;
                        }

                        limite = limite + 1;
                    }
                }
                DateTime fechaActual = DateTime.Now;
                var fecha1 = fechaActual.ToString("dd/MM/yyyy", new CultureInfo("es-ES")).ToUpper();
                #endregion

                #region CODIGO CON APIS
                // These three lines are the user-facing labels; a null response or data map throws
                // here and skips everything below.
                App.filtroCitaPagos.string4 = "N° de transacción: " + App.filtroCitaPagos.resulVISA.DataMap.TRANSACTION_ID;
                App.filtroCitaPagos.string5 = "N° de tarjeta: " + App.filtroCitaPagos.resulVISA.dataMap.CARD;
                App.filtroCitaPagos.string6 = "Monto pagado: S/ " + App.filtroCitaPagos.resulVISA.dataMap.AMOUNT;
                #endregion
                filtroCitaPagosLocal.resulVISA =  App.filtroCitaPagos.resulVISA;
                // From here on, the fields set below are written onto the value taken from
                // App.filtroCitaPagos, not onto the object created at the start of OnAppearing.
                filtroCitaPagosLocal = App.filtroCitaPagos;

                filtroCitaPagosLocal.idCita = App.filtroCitaPagos.idCita;
                // Concatenating with an empty string turns a null idCita into "" and any number
                // into its text, for example 42 into "42".
                filtroCitaPagosLocal.string1 = App.filtroCitaPagos.idCita+"" ?? "";
                filtroCitaPagosLocal.string2 = App.filtroCitaPagos.pacienteNombreCompleto;
                filtroCitaPagosLocal.string3 = App.filtroCitaPagos.resulVISA.dataMap.BRAND;
                filtroCitaPagosLocal.string7 = App.filtroCitaPagos.resulVISA.dataMap.ACTION_DESCRIPTION;
                filtroCitaPagosLocal.string8 = "Pagado";
                icoTrue.IsVisible = true;

                filtroCitaPagosLocal.codigo = App.filtroCitaPagos.resulVISA.DataMap.ACTION_CODE;
                filtroCitaPagosLocal.visaNombre = App.filtroCitaPagos.resulVISA.DataMap.BRAND;
                filtroCitaPagosLocal.cardNumber = App.filtroCitaPagos.resulVISA.DataMap.CARD;
                filtroCitaPagosLocal.unitTotal = App.filtroCitaPagos.resulVISA.DataMap.AMOUNT;
                filtroCitaPagosLocal.actionDescripcion = App.filtroCitaPagos.resulVISA.DataMap.ACTION_DESCRIPTION;
                filtroCitaPagosLocal.currency = App.filtroCitaPagos.resulVISA.Order.Currency;
                filtroCitaPagosLocal.transactionID = App.filtroCitaPagos.resulVISA.DataMap.TRANSACTION_ID;
                filtroCitaPagosLocal.transactionDate = App.filtroCitaPagos.resulVISA.DataMap.TRANSACTION_DATE;
                filtroCitaPagosLocal.actionCode = App.filtroCitaPagos.resulVISA.DataMap.ACTION_CODE;
                filtroCitaPagosLocal.brandNombreVisa = App.filtroCitaPagos.resulVISA.DataMap.BRAND;
                filtroCitaPagosLocal.amount = App.filtroCitaPagos.resulVISA.DataMap.AMOUNT;
                filtroCitaPagosLocal.card = App.filtroCitaPagos.resulVISA.DataMap.CARD;
                // The document type and series come from the BOLETA entry set in the receipt loop
                // above, so that loop must run before this point.
                filtroCitaPagosLocal.documentoTipo = App.filtroCitaPagos.tipodocumento;
                filtroCitaPagosLocal.documentoSerie = App.filtroCitaPagos.documentoSerie;

                montoParticular = new VwCitaMedicaJson();
                // If the service returns null, the null-conditional reads below leave montoPagar
                // and unitTotal null and set the payment date text to "".
                montoParticular = await citaMedicaServiceImpl.obtenerPagoVisa(filtroCitaPagosLocal);
                App.filtroHorarioMedicoSeleccion.montoPagar = montoParticular?.unitTotal;
                App.filtroCitaPagos.unitTotal = montoParticular?.unitTotal; 
                App.filtroCitaPagos.medicoNombreCompleto = App.filtroHorarioMedicoSeleccion.nombres;
                App.filtroCitaPagos.fechaTexto = App.filtroHorarioMedicoSeleccion.fechaTexto;
                App.filtroCitaPagos.pagoFechaHoraTexto = montoParticular != null ? montoParticular.string3 : "";
                App.filtroCitaPagos.fechaHoraTexto = App.filtroHorarioMedicoSeleccion.fechaHoraTexto;
                App.filtroCitaPagos.variebla1 = App.filtroHorarioMedicoSeleccion.variebla1;
                App.filtroCitaPagos.variebla3 = App.filtroHorarioMedicoSeleccion.variebla3;
                // The "Paciente : " prefix is added to the display name each time the page
                // appears.
                App.filtroCitaPagos.pacienteNombreCompleto = "Paciente : " + App.filtroHorarioMedicoSeleccion.nombreCompleto;
                // Binding happens only after every field is filled, so the view shows the final
                // values.
                BindingContext = App.filtroCitaPagos;
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
                // The payment state is marked "E" only when the whole sequence above completes
                // without an exception.
                App.personoLogiadoActivo.estadoVISA = "E";
            }
            catch (Exception ex)
            {
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
                // Only the exception message is shown; the page stays unbound and the payment
                // state is left unchanged.
                MessageNotification.ShowMessageWarning(ex.Message);
            }
        }
        private async void CerrarButton_Clicked(object sender, EventArgs e)
        {
            // Pushing, rather than replacing, keeps this page on the stack below the final screen.
            await Navigation.PushAsync(new PagoVISAOkFinaliza());
        }
    }
}
