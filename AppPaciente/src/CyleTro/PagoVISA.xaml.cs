/*
 * Runs a checkout page that fills a shared payment configuration, hands it to a card form, and
 * shows the result when the user comes back. The constructor builds every configuration section
 * and then starts generarVISA, which copies the amount and patient data from App, sets fixed order
 * and display values, and swaps in credentials from AuthorizeCredential.
 * App.personoLogiadoActivo.estadoVISA drives OnAppearing: "P" loads the receipt types and shows
 * the order, and "S", set just before pushing FormCreditCard, makes the next appearance parse
 * configuration.Response. Approval sets "A" and opens PagoVISAOk, while any other action code
 * shows the unpaid details in place. The picker handler and BuscarCodigo keep App.filtroCitaPagos
 * in step with the chosen receipt type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Clinica_Views.AlertDialogServicePDF;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Utilitarios;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppPaciente.Visa.ViewModels;
using AppPaciente.Visa.Services;
using Pridevel.Models;
using Pridevel.Views;
using Pridevel.Controllers;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagoVISA : ContentPage
    {
        /// <summary>
        /// Service objects are created once in the constructor and used by generarVISA and
        /// OnAppearing.
        /// </summary>
        public VISAServicesImpl vISAServicesImpl;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;
        public PagoVisaServiceImpl pagoVisaServiceImpl;
        public CitaMedicaServiceImpl citaMedicaServiceImpl;

        /// <summary>
        /// Resolved through DependencyService, so each is null when no platform implementation is
        /// registered.
        /// </summary>
        private readonly IAlertDialogServicePDF alertDialogServicePDF;
        private readonly IAlertDialogService alertDialogService;

        private ComprasViewModel _viewModel;


        private ConfigurarPridevel _configurarPridevel;
        private ConfigurarPridevel _configuration;

        /// <summary>
        /// One object carries both the settings sent to FormCreditCard and the Response read back
        /// from it in OnAppearing.
        /// </summary>
        public ConfigurationController configuration { get; set; } = new ConfigurationController();



        /// <summary>
        /// Bound as BindingContext, and in the "P" path it refers to App.filtroCitaPagos itself, so
        /// its label strings are written onto that shared object.
        /// </summary>
        public VwCitaMedicaJson filtroCitaPagosLocal { get; set; }
        /// <summary>
        /// Filled in OnAppearing and searched by BuscarCodigo; it stays null until the first
        /// successful load.
        /// </summary>
        public List<VwTablamaestrodetalleJson> listadoComprobante { get; set; }
        public VwTablamaestrodetalleJson selectVwTablamaestrodetalleJson { get; set; }
        /// <summary>
        /// Holds the most recent parsed payment answer.
        /// </summary>
        public ResponseVisaDto resulVISA { get; set; }
        /// <summary>
        /// The Response text already handled, compared in OnAppearing so the same answer is not
        /// shown twice.
        /// </summary>
        private string respuestaProcesada;
        /// <summary>
        /// The getter builds a new Command on each read; the bound string goes to OpenBrowser.
        /// </summary>
        public ICommand TapCommand => new Command<string>(url => OpenBrowser(url));

        public PagoVISA()
        {
            InitializeComponent();
            vISAServicesImpl = new VISAServicesImpl();
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            pagoVisaServiceImpl = new PagoVisaServiceImpl();
            citaMedicaServiceImpl = new CitaMedicaServiceImpl();

            alertDialogServicePDF = DependencyService.Get<IAlertDialogServicePDF>();
            alertDialogService = DependencyService.Get<IAlertDialogService>();



            // Every section is created before generarVISA runs, because generarVISA writes into
            // these objects directly.
            configuration = new ConfigurationController();
            configuration.Credential = new Pridevel.Models.Credential();
            configuration.Environment = new Pridevel.Models.Environment();
            configuration.Session = new Pridevel.Models.Session();
            configuration.AntiFraude = new Pridevel.Models.AntiFraude();
            configuration.Transaction = new Pridevel.Models.Transaction();
            configuration.BillingAddress = new Pridevel.Models.BillingAddress();
            configuration.Ecommerce = new Pridevel.Models.Ecommerce();
            configuration.UserInterface = new Pridevel.Models.UserInterface();
            configuration.ConfigurationMerchant = new Pridevel.Models.ConfigurationMerchant();
            configuration.Security = new Pridevel.Models.Security();

            // Stores the enum member name "web" as text; generarVISA later copies this value to
            // Transaction.channel and Ecommerce.channel.
            configuration.Session.channel = System.Enum.GetName(typeof(Pridevel.Models.Enums.Channel), Pridevel.Models.Enums.Channel.web);
            configuration.responses = new System.Collections.Generic.List<Pridevel.Models.Response>();
            // Two error codes paired with their messages, kept on the configuration handed to the
            // form.
            configuration.responses.Add(new Pridevel.Models.Response("SDKE1", "Llave pubicada certificado del servidor no es la misma que la configuracion"));
            configuration.responses.Add(new Pridevel.Models.Response("SDKE2", "Variables de seguridad no inicializadas (key,accessToken)"));
            try
            {
                // generarVISA is async void and is not awaited, so the constructor returns while
                // the credential request is still running.
                generarVISA();
            }
            catch (Exception e)
            {
                // The dialog and PopToRootAsync are also started without waiting.
                alertDialogService.ShowDialogAsync("Información", "Temporalmente no hay comunicación con VISA", "Cerrar");
                Navigation.PopToRootAsync();
            }
        }

        void OpenBrowser(string url)
        {
            // new Uri throws on a relative or malformed string, so url must be an absolute
            // address.
            Device.OpenUri(new Uri(url));
        }
        private async void generarVISA()
        {
            try
            {
                // Set before the first await, so the state is already "P" when OnAppearing first
                // runs after the constructor.
                App.personoLogiadoActivo.estadoVISA = "P";
                configuration.Environment.Protocol = "https://";
                configuration.Environment.Host = "apitestenv.vnforapps.com/";
                // The signed-in user's email is copied to visaEmail and then sent as the customer
                // email further down.
                App.filtroHorarioMedico.visaEmail = App.personoLogiadoActivo.correoElectronico;

                // The total is converted from App.filtroCitaPagos.unitTotal, and the same number
                // becomes the button amount text below.
                configuration.Session.amount = UtilesCommons.ConvertToDouble(App.filtroCitaPagos.unitTotal);
                configuration.Session.merchantId = "YOUR_MERCHANT_ID";
                configuration.Transaction.order.purchaseNumber = "1016677700";
                configuration.Transaction.customer.firstName = App.filtroHorarioMedico.nombres.Trim();
                configuration.Transaction.customer.lastName = App.filtroHorarioMedico.apellidoPaterno.Trim();
                configuration.Transaction.customer.email = App.filtroHorarioMedico.visaEmail;

                configuration.UserInterface.pageColor = "White";
                configuration.UserInterface.entryBorderColor = System.Drawing.Color.LightGray;
                configuration.UserInterface.buttonPaymentColor = "Red";
                configuration.UserInterface.buttonPaymentTextColor = "Pink";
                configuration.UserInterface.buttonPaymentText = "PAGAR ";
                // Formatted with the current culture, so an amount of 50.5 may show as "50.5" or
                // "50,5" next to the PAGAR text.
                configuration.UserInterface.buttonPaymentAmountText = configuration.Session.amount.ToString();
                configuration.UserInterface.buttonPaymentAmount = true;
                configuration.UserInterface.logo = "pagoSede.png";
                configuration.UserInterface.logoHeight = 65;
                configuration.UserInterface.logoWidth = 65;
                configuration.UserInterface.logoTop = 50;
                configuration.UserInterface.nombreEnable = true;
                configuration.UserInterface.apellidoEnable = true;
                configuration.UserInterface.correoEnable = true;

                configuration.UserInterface.nombreComercio = "Ripley";
                configuration.UserInterface.nombreComercioShow = false;

                configuration.AntiFraude.clientIp = "10.0.2.15";
                // Both channels reuse the enum name stored on Session in the constructor.
                configuration.Transaction.channel = configuration.Session.channel;
                configuration.Transaction.order.productId = "";
                configuration.Transaction.order.currency = "PEN";
                configuration.Transaction.order.installment = "0";

                configuration.Transaction.card.verify = 0;
                configuration.Transaction.card.alias = "";
                configuration.Transaction.card.tokenId = "";
                configuration.Transaction.card.alias = "";
                configuration.Transaction.customer.phoneNumber = "";
                configuration.Transaction.customer.documentType = 0;
                configuration.Transaction.customer.documentNumber = "";
                configuration.Transaction.alias.aliasId = "";
                configuration.Transaction.alias.aliasName = "";

                configuration.Transaction.alias.cvv2 = "123";
                configuration.Transaction.alias.requestCVV2 =1;
                configuration.Transaction.alias.userToken = "usuario@correo.example";

                configuration.Ecommerce.terminalId = "1";
                configuration.Ecommerce.channel = configuration.Session.channel;
                configuration.Ecommerce.terminalUnattended = 0;
                configuration.Ecommerce.captureType = "manual";
                configuration.Ecommerce.countable = 1;
                // Ecommerce is given the same order that was filled on Transaction.
                configuration.Ecommerce.order = configuration.Transaction.order;

                configuration.Ecommerce.cardHolder.documentNumber = "";
                configuration.Ecommerce.cardHolder.documentType = 0;

                configuration.Security.keys = new System.Collections.Generic.List<Pridevel.Models.Keys>();
                configuration.BackendPublicKey = "3082010A02820101009E7F305225002E923476E09E6377F5B557AC5A38357BD393DE38E870D0456A78EDC86A255BAC12884A6EC7F07458E6D6ACDF684E6914CB3F138099359501B9A4DBD90D8213C7372E0D44CBA00824D55E37885524AD1D3B3221602CAA2E81E0941FA14582153C2A92EE5AA1EB57BA25CFB80F2FA94E16C194EB46D5B23C5AF8F0CEE7C3B3D81A3FCD0AAC080BFF6A3127CF1B8B1760E128F0EB0F4A1C040306931AFE8766080EF38770CA58886AEE97E4582A58B2505AF7F186892923985BF2E5687745BDC96C9AC6CD38F4B6FAE717FE6E42BA98BA4D11E377576FF5A37895EEE459E27BD97F7DC930901229979DCEA53603E2B45CCCBBBA7B4F498E8211BC550203010001";
                configuration.Security.accessToken = "YOUR_ACCESS_TOKEN";

                // Until this returns, configuration.Security holds the values set just above.
                CredentialResponseModel credentialResponseModel = await vISAServicesImpl.AuthorizeCredential();

                // A fresh Security object replaces the earlier one, so only the returned token and
                // keys remain; a null accessToken becomes an empty string.
                configuration.Security = new Pridevel.Models.Security();
                configuration.Security.keys = new System.Collections.Generic.List<Pridevel.Models.Keys>();
                configuration.Security.accessToken = credentialResponseModel.accessToken ?? "";
                // Each returned key is copied into a Keys object, keeping token, baseKey and iv
                // unchanged.
                foreach (var key in credentialResponseModel.keys)
                {
                    Pridevel.Models.Keys container = new Pridevel.Models.Keys
                    {
                        token = key.token,
                        baseKey = key.baseKey,
                        iv = key.iv
                    };
                    configuration.Security.keys.Add(container);
                }
            }
            catch (Exception e)
            {
            }
        }

        private async void DemoButton_Clicked(object sender, EventArgs e)
        {
            // "S" makes OnAppearing take the result branch when this page shows again after the
            // card form.
            App.personoLogiadoActivo.estadoVISA = "S";
            // The same configuration instance is passed, so whatever Response it carries
            // afterwards is read back here.
            await Navigation.PushAsync(new FormCreditCard(configuration));
        }
        protected override void OnDisappearing() { base.OnDisappearing(); }
        protected override async void OnAppearing()
        {
            // In the result branch this fresh object is replaced before binding, and in state "P"
            // it is replaced by App.filtroCitaPagos.
            filtroCitaPagosLocal = new VwCitaMedicaJson();
            string codigoSerie = "";

            try
            {
                // estadoVISA is "P" until the pay button is tapped, so first entry and repeat
                // visits before paying both rebuild the order view.
                if (App.personoLogiadoActivo.estadoVISA.Equals("P"))
                {
                    base.OnAppearing();

                    conPAGOPANELUNO.IsVisible = false;
                    conPAGOPANELDOS.IsVisible = false;

                    listadoComprobante = await miscelanioVariosServiceImpl.listaComprobantes(new VwTablamaestrodetalleJson());
                    if (listadoComprobante != null)
                    {
                        cboComprobante.Items.Clear();
                        // valorPorDefecto counts the position of each added item, and
                        // posicionboleta records where BOLETA is found; for entries Factura and
                        // Boleta, posicionboleta ends at 1.
                        var valorPorDefecto = 0;
                        var posicionboleta = 0;
                        foreach (var item in listadoComprobante)
                        {
                            cboComprobante.Items.Add(item.descripcion.Trim());
                            // The match ignores case and surrounding spaces, and a matching entry
                            // also writes its code, description and nombre (as the series) into
                            // App.filtroCitaPagos.
                            if (item.descripcion.ToUpper().Trim().Equals("BOLETA".ToUpper()))
                            {
                                posicionboleta = valorPorDefecto;
                                App.filtroCitaPagos.tipodocumento = item.codigo;
                                App.filtroCitaPagos.docdescripcion = item.descripcion;
                                codigoSerie = item.nombre;
                                App.filtroCitaPagos.documentoSerie = item.nombre;

                            }
                            valorPorDefecto++;

                        }
                        // When no entry reads BOLETA, posicionboleta stays 0 and the first entry
                        // is selected, while codigoSerie stays empty.
                        cboComprobante.SelectedIndex = posicionboleta;

                    }

                    // From here the local filter and App.filtroCitaPagos are the same object, so
                    // the series written next reaches both.
                    filtroCitaPagosLocal = App.filtroCitaPagos;
                    filtroCitaPagosLocal.documentoTipo = App.filtroCitaPagos.tipodocumento;
                    filtroCitaPagosLocal.documentoSerie = codigoSerie;


                    filtroCitaPagosLocal.string1 = "Pedido Nro. : " + filtroCitaPagosLocal.idCita.ToString();
                    filtroCitaPagosLocal.string2 = "Apellidos y Nombres : " + filtroCitaPagosLocal.pacienteNombreCompleto;
                    // Prefixes the total with the currency sign, so a unitTotal of 80.00 is shown
                    // as "S/ 80.00".
                    filtroCitaPagosLocal.string3 = "S/ " + filtroCitaPagosLocal.unitTotal;

                    BindingContext = filtroCitaPagosLocal;
                }
                else
                {

                    // Runs only when the form has left a Response that differs from the last one
                    // handled; with no Response the page is left unchanged.
                    if ((configuration.Response != null) && configuration.Response != respuestaProcesada)
                    {
                        try
                        {
                            var responseTemporal = JsonConvert.DeserializeObject(configuration.Response);
                            // Recorded only after the untyped parse above succeeds, so text that
                            // is not valid JSON throws first, reaches the catch, and is read again
                            // on the next appearance.
                            respuestaProcesada = configuration.Response;
                            // MissingMemberHandling.Ignore lets extra fields in the answer through
                            // without error, and FloatParseHandling.Decimal reads numbers as
                            // decimal.
                            resulVISA = JsonConvert.DeserializeObject<ResponseVisaDto>(configuration.Response,
                                    new JsonSerializerSettings
                                    {
                                        NullValueHandling = NullValueHandling.Ignore,
                                        MissingMemberHandling = MissingMemberHandling.Ignore,
                                        Formatting = Formatting.None,
                                        DateFormatHandling = DateFormatHandling.IsoDateFormat,
                                        FloatParseHandling = FloatParseHandling.Decimal
                                    });
                            if (resulVISA != null)
                            {


                                // A response without dataMap throws here and lands in the catch
                                // below, which returns without changing the page.
                                if (resulVISA.dataMap.ACTION_CODE != null)
                                {
                                    // Only ACTION_CODE "000" counts as paid; any other value takes
                                    // the unpaid branch.
                                    if (resulVISA.dataMap.ACTION_CODE.Equals("000"))
                                    {
                                        // Response is never cleared; respuestaProcesada keeps a later
                                        // appearance outside state "P" from evaluating it again.
                                        App.personoLogiadoActivo.estadoVISA = "A";
                                        filtroCitaPagosLocal.resulVISA = resulVISA;

                                        // Both outcomes hide the payment panels and the no-payment
                                        // panel before binding the result labels.
                                        conPAGOPANELUNO.IsVisible = false;
                                        conPAGOPANELDOS.IsVisible = false;
                                        sinPAGOPANELUNO.IsVisible = false;

                                        filtroCitaPagosLocal = App.filtroCitaPagos;
                                        filtroCitaPagosLocal.string1 = "Pedido Nro. : " + filtroCitaPagosLocal.idCita.ToString();
                                        filtroCitaPagosLocal.string2 = "Apellidos y Nombres : " + filtroCitaPagosLocal.pacienteNombreCompleto;
                                        // The labels take the card, brand, amount and action
                                        // description from dataMap, and string8 marks the order as
                                        // paid.
                                        filtroCitaPagosLocal.string3 = "Número Tarjeta :" + resulVISA.dataMap.CARD;
                                        filtroCitaPagosLocal.string4 = "Marca Tarjeta :" + resulVISA.dataMap.BRAND;
                                        filtroCitaPagosLocal.string5 = "Fecha y hora :" + filtroCitaPagosLocal.unitTotal;
                                        filtroCitaPagosLocal.string6 = "Importe transacción :" + resulVISA.dataMap.AMOUNT;
                                        filtroCitaPagosLocal.string7 = "Descripción producto :" + resulVISA.dataMap.ACTION_DESCRIPTION;
                                        filtroCitaPagosLocal.string8 = "Estado :Pagado";

                                        filtroCitaPagosLocal.tipodocumento = App.filtroCitaPagos.tipodocumento;
                                        filtroCitaPagosLocal.docdescripcion = App.filtroCitaPagos.docdescripcion;
                                        filtroCitaPagosLocal.documentoSerie = App.filtroCitaPagos.documentoSerie;

                                        BindingContext = filtroCitaPagosLocal;

                                        // The parsed answer is stored on the shared
                                        // App.filtroCitaPagos before PagoVISAOk is pushed.
                                        App.filtroCitaPagos.resulVISA = resulVISA;
                                        await Navigation.PushAsync(new PagoVISAOk());
                                    }
                                    else
                                    {
                                        filtroCitaPagosLocal.resulVISA = resulVISA;

                                        conPAGOPANELUNO.IsVisible = false;
                                        conPAGOPANELDOS.IsVisible = false;
                                        sinPAGOPANELUNO.IsVisible = false;

                                        filtroCitaPagosLocal = App.filtroCitaPagos;
                                        filtroCitaPagosLocal.string1 = "Pedido Nro. : " + filtroCitaPagosLocal.idCita.ToString();
                                        filtroCitaPagosLocal.string2 = "Apellidos y Nombres : " + filtroCitaPagosLocal.pacienteNombreCompleto;
                                        filtroCitaPagosLocal.string3 = "Número Tarjeta :" + resulVISA.dataMap.CARD;
                                        filtroCitaPagosLocal.string4 = "Marca Tarjeta :" + resulVISA.dataMap.BRAND;
                                        filtroCitaPagosLocal.string5 = "Fecha y hora :" + filtroCitaPagosLocal.unitTotal;
                                        filtroCitaPagosLocal.string6 = "Importe transacción :" + resulVISA.dataMap.AMOUNT;
                                        filtroCitaPagosLocal.string7 = "Descripción producto :" + resulVISA.dataMap.ACTION_DESCRIPTION;
                                        // The same labels as the approved path are built, but the
                                        // status reads not paid and the page stays open.
                                        filtroCitaPagosLocal.string8 = "Estado :No pagado";

                                        filtroCitaPagosLocal.tipodocumento = App.filtroCitaPagos.tipodocumento;
                                        filtroCitaPagosLocal.docdescripcion = App.filtroCitaPagos.docdescripcion;
                                        filtroCitaPagosLocal.documentoSerie = App.filtroCitaPagos.documentoSerie;

                                        BindingContext = filtroCitaPagosLocal;


                                        // The failure icon is shown only on this path.
                                        icoFalse.IsVisible = true;
                                        // This message reads data and order, not dataMap. Either may
                                        // be missing from a declined answer, so neither is required.
                                        MessageNotification.ShowMessageSuccess("No se pudo completar la transacción: " + resulVISA.data?.ACTION_DESCRIPTION + " " + resulVISA.order?.TransactionDate);
                                    }

                                }
                                // Returns whether or not ACTION_CODE was present; a null
                                // ACTION_CODE leaves the page as it was.
                                return;

                            }

                        }
                        catch (Exception bet)
                        {
                            return;
                        }

                    }

                }
            }
            catch (Exception bes)
            {
                // Failures outside the inner catch are rethrown as a plain Exception that keeps
                // only the original message.
                throw new Exception(bes.Message);
            }
        }
        #region Combos

        private void cboComprobante_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset on each change, so it always reflects the latest pick.
            selectVwTablamaestrodetalleJson = new VwTablamaestrodetalleJson();
            try
            {
                if (cboComprobante != null)
                {
                    // Work happens only once an item is actually selected, because SelectedItem is
                    // null otherwise.
                    if (cboComprobante.SelectedIndex <= cboComprobante.Items.Count)
                    {
                        var item = cboComprobante.SelectedItem;
                        if (item != null)
                        {
                            // The entry is looked up by its displayed description, the same
                            // trimmed text added to the picker in OnAppearing.
                            selectVwTablamaestrodetalleJson = BuscarCodigo(item.ToString().Trim());
                            // The chosen type's code, description and documentoSerie overwrite the
                            // values OnAppearing wrote into App.filtroCitaPagos.
                            App.filtroCitaPagos.tipodocumento = selectVwTablamaestrodetalleJson.codigo;
                            App.filtroCitaPagos.docdescripcion = selectVwTablamaestrodetalleJson.descripcion;
                            App.filtroCitaPagos.documentoSerie = selectVwTablamaestrodetalleJson.documentoSerie;
                        }
                    }
                }

            }
            catch (Exception bet)
            {
            }
        }

        /// <summary>
        /// Returns the first entry whose trimmed description equals the trimmed name, or null when
        /// none does.
        /// </summary>
        private VwTablamaestrodetalleJson BuscarCodigo(String nombre)
        {
            // listadoComprobante must already be loaded; before OnAppearing fills it, this loop
            // throws.
            foreach (var tipo in listadoComprobante)
            {
                if (tipo.descripcion.Trim().Equals(nombre.Trim()))
                {
                    return tipo;
                }
            }
            return null;
        }
        private void CerrarButton_Clicked(object sender, EventArgs e)
        {

        }
        #endregion

        #region CheckBox - ReadError - LabelTerminosCondiciones
        /// <summary>
        /// Records the checkbox on App.filtroHorarioMedico.variebla4 as "TERMINO" when ticked and
        /// an empty string when not.
        /// </summary>
        private void chkTerminos_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (chkTerminosCondiciones.IsChecked)
            {
                App.filtroHorarioMedico.variebla4 = "TERMINO";
            }
            else
            {
                App.filtroHorarioMedico.variebla4 = "";
            }
        }



        /// <summary>
        /// Opens the conditions page with Launcher on iOS and Android; on any other platform the
        /// tap does nothing.
        /// </summary>
        private async void OnLabelAceptoConsentimiento(object sender, EventArgs e)
        {
            var uri = new Uri("https://www.visa.com.pe/legal/checkout/condiciones.html");
            if (Device.RuntimePlatform == Device.iOS)
            {
                await Launcher.OpenAsync(uri.ToString());
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                await Launcher.OpenAsync(uri.ToString());
            }
        }
        #endregion
    }
}
