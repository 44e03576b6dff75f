/*
 * Drives the card-payment step for a medical appointment: it shows the amount, records acceptance
 * of the terms, builds a payment configuration with a freshly fetched access token and hands it to
 * a card form page, then reads the gateway's response when the page appears again. The branch code
 * in App.filtroCitaPagos.sucursal picks which merchant credentials to use and, for "0002", starts
 * a countdown that returns to the root page when it reaches zero. The static configuration object
 * carries data between the steps: onBtnPrueba fills it before pushing the card form, and
 * OnAppearing parses its Response, routes to the success or error page and replaces it with a new
 * instance. The terms checkbox writes a flag into App.filtroHorarioMedico that the pay button
 * checks before doing anything.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pridevel.Controllers;
using Pridevel.Models;
using Pridevel.Views;
using AppPaciente.Core.Clinica_Business.Service;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using Newtonsoft.Json;
using AppPaciente.Core.Utilitarios;
using System.Net.Http;
using AppPaciente.CyleTro;
using AppPaciente.Clinica_Views.CyleTro;
using AppPaciente.Clinica_Views.AlertDialogService;
using System.Timers;

namespace AppPaciente.Visa.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComprasPage : ContentPage
    {
        /// <summary>
        /// Guards the pay button against re-entry: onBtnPrueba sets it before its awaits, and
        /// OnAppearing clears it each time the page shows.
        /// </summary>
        private bool dobleclick = false;
        /// <summary>
        /// Static, so the same object outlives this page instance; onBtnPrueba fills it and passes
        /// it to the card form, and OnAppearing later reads its Response and swaps in a fresh
        /// instance once that response is handled.
        /// </summary>
        public static ConfigurationController configuration = new ConfigurationController();
        public CitaMedicaServiceImpl citaMedicaServiceImpl;
        /// <summary>
        /// Last parsed gateway response, set in OnAppearing from configuration.Response.
        /// </summary>
        public ResponseVisaDto resulVISA { get; set; }
        private readonly IAlertDialogService alertDialogService;
        public VwCitaMedicaJson filtroCitaPagosLocal { get; set; }

        /// <summary>
        /// Merchant credentials chosen in the constructor by branch code; they feed the session
        /// merchant id and the Basic auth header of the token request. Any branch code other than
        /// "0001" or "0002" leaves all three empty and starts no timer.
        /// </summary>
        private string visaCodeComercio = "";
        private string visaUsuario = "";
        private string visaClave = "";

        private Timer timer;
        /// <summary>
        /// Starting values only; iniciarReloj overwrites both with the server-supplied minutes
        /// times 60.
        /// </summary>
        private int duracionTotal = 600; // Duración total de 10 minutos en segundos
        private int duracionRestante = 600; // Duración restante de 10 minutos en segundos

        public ComprasPage()
        {
            InitializeComponent();
            citaMedicaServiceImpl = new CitaMedicaServiceImpl();
            alertDialogService = DependencyService.Get<IAlertDialogService>();
            // Reads App.filtroCitaPagos, so that object must be set before this page is created.
            if (App.filtroCitaPagos.sucursal.Equals("0001"))
            {
                visaCodeComercio = Constants.clinicaVisaCodeComercio;
                visaUsuario = Constants.clinicaaVisaUsuario;
                visaClave = Constants.clinicaVisaClave;
                // Branch "0001" has no countdown, so the time labels and btnAea are hidden and no
                // timer is started.
                lblTiempo.IsVisible = false;
                lblTiempoRestante.IsVisible = false;
                btnAea.IsVisible = false;
            }
            else if (App.filtroCitaPagos.sucursal.Equals("0002"))
            {
                visaCodeComercio = Constants.policlinicaVisaCodeComercio;
                visaUsuario = Constants.policlinicaVisaUsuario;
                visaClave = Constants.policlinicaVisaClave;

                btnAea.IsVisible = true;

                // Not awaited: the constructor returns before the server reply arrives, and the
                // label is filled once it does.
                iniciarReloj();
            }
        }

        protected override void OnAppearing()
        {
            // Reset on each appearance so a returning visit starts with an empty receipt object
            // and a cleared double-tap guard.
            filtroCitaPagosLocal = new VwCitaMedicaJson();
            dobleclick = false;
            try
            {
                base.OnAppearing();

                // unitTotal is shown as it is after the currency prefix, e.g. "25.00" becomes "S/
                // 25.00".
                txtMonto.Text = "S/ " + App.filtroCitaPagos.unitTotal;

                // Null on a first visit; when the page shows again after the card form, a non-null
                // value is parsed as the payment result.
                if (configuration.Response != null)
                {
                    try
                    {
                        // Null members in the JSON are skipped rather than written over the
                        // object's defaults.
                        resulVISA = JsonConvert.DeserializeObject<ResponseVisaDto>(configuration.Response,
                        new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore
                        });

                        if (resulVISA != null)
                        {
                            if (resulVISA.dataMap.ACTION_CODE != null)
                            {
                                // Only action code "000" takes the success path; any other code in
                                // dataMap keeps the user on this page with a message showing the
                                // description and transaction date.
                                if (resulVISA.dataMap.ACTION_CODE.Equals("000"))
                                {
                                    App.personoLogiadoActivo.estadoVISA = "A";
                                    filtroCitaPagosLocal.resulVISA = resulVISA;
                                    // From here on filtroCitaPagosLocal is the same object as
                                    // App.filtroCitaPagos, so the receipt lines string1 to string8
                                    // below are written into that shared object.
                                    filtroCitaPagosLocal = App.filtroCitaPagos;
                                    filtroCitaPagosLocal.string1 = "Pedido Nro. : " + filtroCitaPagosLocal.idCita;
                                    filtroCitaPagosLocal.string2 = "Apellidos y Nombres : " + filtroCitaPagosLocal.pacienteNombreCompleto;
                                    filtroCitaPagosLocal.string3 = "Número Tarjeta :" + resulVISA.dataMap.CARD;
                                    filtroCitaPagosLocal.string4 = "Marca Tarjeta :" + resulVISA.dataMap.BRAND;
                                    filtroCitaPagosLocal.string5 = "Fecha y hora :" + filtroCitaPagosLocal.unitTotal;
                                    filtroCitaPagosLocal.string6 = "Importe transacción :" + resulVISA.dataMap.AMOUNT;
                                    filtroCitaPagosLocal.string7 = "Descripción producto :" + resulVISA.dataMap.ACTION_DESCRIPTION;
                                    filtroCitaPagosLocal.string8 = "Estado :Pagado";
                                    filtroCitaPagosLocal.tipodocumento = App.filtroCitaPagos.tipodocumento;
                                    filtroCitaPagosLocal.docdescripcion = App.filtroCitaPagos.docdescripcion;
                                    filtroCitaPagosLocal.documentoSerie = App.filtroCitaPagos.documentoSerie;
                                    App.filtroCitaPagos.resulVISA = resulVISA;
                                    // Swapping in a new instance detaches the handled response
                                    // from the shared field before leaving the page.
                                    configuration = new ConfigurationController();
                                    // Only branch "0002" started a timer, so only it stops one
                                    // before navigating.
                                    if (App.filtroCitaPagos.sucursal.Equals("0002"))
                                    {
                                        DetenerTemporizador();
                                    }
                                    Navigation.PushAsync(new PagoVISAOk());
                                }
                                else
                                {
                                    MessageNotification.ShowMessageSuccess("No se pudo completar la transacción: " + resulVISA.dataMap.ACTION_DESCRIPTION + " " + resulVISA.order?.TransactionDate);
                                }
                            }
                            else if (resulVISA.Data.ACTION_CODE != null)
                            {
                                // A response with no dataMap action code but one under Data is
                                // treated as a failure and sent to the error page; if neither code
                                // is set, nothing happens.
                                App.filtroCitaPagos.resulVISA = resulVISA;
                                configuration = new ConfigurationController();
                                if(App.filtroCitaPagos.sucursal.Equals("0002"))
                                {
                                    DetenerTemporizador();
                                }    
                                Navigation.PushAsync(new PagoVISAERROR());
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
                else
                {
                    txtMonto.Text = "S/ " + App.filtroCitaPagos.unitTotal;
                }
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, so the original exception type and stack trace
                // are not carried along.
                throw new Exception(ex.Message);
            }
        }
        async void OnLabelAceptoConsentimiento(object sender, EventArgs e)
        {
            string url = "https://www.visa.com.pe/legal/checkout/condiciones.html";
            // Both platform checks open the same link in the external handler; on any other
            // platform nothing opens.
            if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
            {
                await Xamarin.Essentials.Launcher.OpenAsync(url);
            }
            if (Xamarin.Forms.Device.RuntimePlatform == "Android")
            {
                await Xamarin.Essentials.Launcher.OpenAsync(url);
            }
        }

        private void chkTerminos_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // This flag is the only link between the checkbox and onBtnPrueba, which refuses to
            // pay unless variebla4 is "TERMINO".
            if (chkTerminosCondiciones.IsChecked == true)
            {
                App.filtroHorarioMedico.variebla4 = "TERMINO";
            }
            else
            {
                App.filtroHorarioMedico.variebla4 = "";
            }
        }

        private async void iniciarReloj()
        {
            // The server returns the allowed minutes as text; " 10 " trims to "10" and gives 600
            // seconds, while non-numeric text makes int.Parse throw.
            var reloj = await citaMedicaServiceImpl.obtenerReloj();
            var minutos = reloj.Texto.Trim();
            duracionTotal = int.Parse(minutos) * 60;
            duracionRestante = duracionTotal;
            // The backslash escapes the colon in the TimeSpan custom format, so 600 seconds shows
            // as "10:00".
            lblTiempoRestante.Text = TimeSpan.FromSeconds(duracionRestante).ToString(@"mm\:ss");

            // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, once
            // per second.
            timer = new Timer(1000); // Intervalo de 1 segundo
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }

        private async void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // One second per tick, so a count of 600 reaches zero after 600 ticks.
                duracionRestante--;
                // Labels can only be changed on the main thread, hence the marshalling.
                Device.BeginInvokeOnMainThread(() =>
                {
                    lblTiempoRestante.Text = TimeSpan.FromSeconds(duracionRestante).ToString(@"mm\:ss");
                });

                // Using <= means a count already at or below zero also ends the flow.
                if (duracionRestante <= 0)
                {
                    DetenerTemporizador();
                    MessageNotification.ShowMessageSuccess($"El tiempo de espera para el pago terminó, vuelva al inicio para adquirir su cita.");
                    // Navigation likewise has to run on the UI thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopToRootAsync();
                    });
                }
            }
            catch (Exception ex)
            {
                MessageNotification.ShowMessageSuccess($"{ex.Message}");
            }
        }

        private void DetenerTemporizador()
        {
            // Stops ticks, detaches the handler and releases the timer; the field still refers to
            // the disposed timer, which cannot be started again.
            timer.Stop();
            timer.Elapsed -= Timer_Elapsed;
            timer.Dispose();
        }

        private async void onBtnInicio(object sender, EventArgs e)
        {
            // Answering "No" cancels the appointment on the server and returns to the root page;
            // "Sí" just closes the dialog and leaves the countdown running.
            var answer = await DisplayAlert("Información", $"¿Realizará el pago de su reserva? En caso NO pague, se anulará la cita.", "Sí", "No");
            if (!answer)
            {
                DetenerTemporizador();
                var filtroCitaAnular = new VwCitaMedicaJson();
                filtroCitaAnular.idCita = App.filtroCitaPagos.idCita;
                // The cancel request carries the appointment id plus the logged-in user's document
                // number in string1.
                filtroCitaAnular.string1 = App.personoLogiadoActivo.documento;
                // The reply is not inspected; navigation happens whatever the cancel call
                // returned.
                var respuesta = await citaMedicaServiceImpl.anularCitaParentescoAny(filtroCitaAnular);
                await Navigation.PopToRootAsync();
            }
        }

        async void onBtnPrueba(object sender, EventArgs e)
        {
            // First tap: disable the button and set the flag before any await, so a second tap
            // during the requests cannot start another payment.
            if (!dobleclick)
            {
                btnAea02.IsEnabled = false;
                dobleclick = true;
                // Set by chkTerminos_CheckedChanged when the terms box is ticked.
                if (App.filtroHorarioMedico.variebla4 == "TERMINO")
                {
                    // For branch "0002" the appointment is reloaded and must still have
                    // estadoDocumento 2 to be paid; otherwise the flow stops with the button left
                    // disabled.
                    if (App.filtroHorarioMedico.sucursal == "0002")
                    {
                        var filtroCita = new VwCitaMedicaJson();
                        filtroCita.idCita = App.filtroHorarioMedicoSeleccion.idCita;
                        var cita = await citaMedicaServiceImpl.obtenerCita(filtroCita);
                        if (cita.estadoDocumento != 2)
                        {
                            // Not awaited; the method returns right after the dialog is shown.
                            alertDialogService.ShowDialogAsync("Información", $"No se puede realizar la reserva de la cita por que el horario se encuentra anulado o bloqueado.", "Cerrar");
                            btnAea02.IsEnabled = false;
                            dobleclick = true;
                            return;
                        }
                    }
                    App.filtroHorarioMedico.visaEmail = App.personoLogiadoActivo.correoElectronico;
                    Random num_random = new Random();
                    // Random.Next(1, 199) returns 1 to 198, so idCita 5000 yields a purchase
                    // number between 5001 and 5198.
                    int purchase_number = App.filtroCitaPagos.idCita + num_random.Next(1, 199);
                    configuration = new ConfigurationController();
                    configuration.Environment.Protocol = Constants.protocoloVisa;
                    configuration.Environment.Host = Constants.produccionUrlVisaPostCompra;
                    // Amount converted from the text total; the same value is printed on the pay
                    // button below.
                    configuration.Session.amount = UtilesCommons.ConvertToDouble(App.filtroCitaPagos.unitTotal);
                    configuration.Session.merchantId = visaCodeComercio;
                    configuration.Transaction.order.purchaseNumber = purchase_number.ToString();
                    configuration.Transaction.customer.firstName = "";
                    configuration.Transaction.customer.lastName = "";
                    configuration.Transaction.customer.email = "";
                    configuration.UserInterface.pageColor = "White";
                    configuration.UserInterface.entryBorderColor = System.Drawing.Color.LightGray;
                    configuration.UserInterface.buttonPaymentColor = "Red";
                    configuration.UserInterface.buttonPaymentTextColor = "White";
                    configuration.UserInterface.buttonPaymentText = "PAGAR ";
                    configuration.UserInterface.buttonPaymentAmountText = configuration.Session.amount.ToString();
                    configuration.UserInterface.buttonPaymentAmount = true;
                    configuration.UserInterface.logo = "pagoSede.png";
                    configuration.UserInterface.logoHeight = 65;
                    configuration.UserInterface.logoWidth = 65;
                    configuration.UserInterface.logoTop = 50;
                    configuration.UserInterface.nombreEnable = true;
                    configuration.UserInterface.apellidoEnable = true;
                    configuration.UserInterface.correoEnable = true;
                    configuration.UserInterface.nombreComercio = "Centro Médico Demo";
                    configuration.UserInterface.nombreComercioShow = false;
                    // Anti-fraud data sent with the transaction: the user's email, person id,
                    // document type and number, plus fixed values under the other keys.
                    configuration.AntiFraude.merchantDefineData.Add("MDD4", App.personoLogiadoActivo.correoElectronico);
                    configuration.AntiFraude.merchantDefineData.Add("MDD21", "2");
                    configuration.AntiFraude.merchantDefineData.Add("MDD32", App.personoLogiadoActivo.persona.ToString());
                    configuration.AntiFraude.merchantDefineData.Add("MDD33", "DNI"); //Tipo de documento del usuario en el comercio
                    configuration.AntiFraude.merchantDefineData.Add("MDD34", App.personoLogiadoActivo.documento);
                    configuration.AntiFraude.merchantDefineData.Add("MDD75", "Registrado");
                    configuration.AntiFraude.merchantDefineData.Add("MDD77", "3");
                    // Transaction and Ecommerce reuse the session channel and share one order
                    // object, so the purchase number and currency set on it apply to both.
                    configuration.Transaction.channel = configuration.Session.channel;
                    configuration.Transaction.order.currency = "PEN";
                    configuration.Ecommerce.channel = configuration.Session.channel;
                    configuration.Ecommerce.captureType = "manual";
                    configuration.Ecommerce.order = configuration.Transaction.order;
                    // The keys list is replaced here and filled below from the token reply.
                    configuration.Security.keys = new List<Keys>();
                    configuration.BackendPublicKey = "";
                    // Throws HttpRequestException when the security endpoint answers with a
                    // non-success status.
                    var response = await GenerateNiubizToken();
                    configuration.Security.accessToken = response.accessToken;
                    // The reply must hold at least two keys; entries 0 and 1 are copied into Keys
                    // objects in that order.
                    Keys firstKey = new Keys(response.keys[0].token, response.keys[0].baseKey, response.keys[0].iv);
                    Keys secondKey = new Keys(response.keys[1].token, response.keys[1].baseKey, response.keys[1].iv);
                    configuration.Security.keys.Add(firstKey);
                    configuration.Security.keys.Add(secondKey);
                    // The card form receives the shared configuration; OnAppearing reads
                    // configuration.Response when this page shows again.
                    await Navigation.PushAsync(new FormCreditCard(configuration));
                    // Re-enabled once the push has completed.
                    btnAea02.IsEnabled = true;
                }
                else
                {
                    // Terms not accepted: undo the guard so the user can tap again after ticking
                    // the box.
                    dobleclick = false;
                    btnAea02.IsEnabled = true;
                    MessageNotification.ShowMessageSuccess($"Debe aceptar los términos y condiciones.");
                }
            }
            else
            {
                // Flag already set on entry: clear it and re-enable the button without starting a
                // payment.
                dobleclick = false;
                btnAea02.IsEnabled = true;
            }
        }

        public async Task<TokenResponse> GenerateNiubizToken()
        {
            HttpClient client = new HttpClient();
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Constants.produccionUrlVisaSeguridad);
            // Basic auth is the Base64 of "user:password" built from the branch credentials chosen
            // in the constructor; the body is empty but typed text/plain.
            request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(visaUsuario + ":" + visaClave)));
            var content = new StringContent(string.Empty);
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/plain");
            request.Content = content;
            var response = await client.SendAsync(request);
            // Throws HttpRequestException for any non-2xx status, so callers never get a partly
            // read token.
            response.EnsureSuccessStatusCode();
            // The JSON body maps onto TokenResponse by property name.
            return JsonConvert.DeserializeObject<TokenResponse>(await response.Content.ReadAsStringAsync());
        }

        public async Task<TokenResponse> GenerateNiubizTokenTest()
        {
            HttpClient client = new HttpClient();
            // Same request shape as the production token call, but sent to the test security
            // endpoint with fixed credentials instead of the branch ones.
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Constants.pruebaUrlVisaSeguridad);
            request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("<TEST_USER>" + ":" + "<TEST_PASSWORD>")));
            var content = new StringContent(string.Empty);
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/plain");
            request.Content = content;
            var response = await client.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<TokenResponse>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Shape of the token reply: accessToken goes to configuration.Security.accessToken and the
        /// first two entries of keys become the two Keys objects in onBtnPrueba.
        /// </summary>
        public class TokenResponse
        {
            public string accessToken { get; set; }
            public string refreshToken { get; set; }
            public List<KeyTokenResponse> keys { get; set; }
        }

        /// <summary>
        /// One key entry; onBtnPrueba passes token, baseKey and iv to the Keys constructor in that
        /// order.
        /// </summary>
        public class KeyTokenResponse
        {
            public string token { get; set; }
            public string baseKey { get; set; }
            public string iv { get; set; }
        }

    }
}
