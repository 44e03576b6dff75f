/*
 * Builds a card-payment request for the appointment held in App.filtroCitaPagos, lets the patient
 * pay through a separate card form, and shows the outcome when the page is shown again. The
 * constructor fills a shared configuration object and fetches credentials in the background. The
 * pay button passes that same object to the card form and sets App.personoLogiadoActivo.estadoVISA
 * to "E". OnAppearing then branches on that state: "P" shows the pending panels and receipt-type
 * picker. Any other state reads configuration.Response once, swaps panels, and navigates on to a
 * success or failure page. The picker handler and OnAppearing both write the chosen document type
 * into App.filtroCitaPagos.
 */
using AppPaciente.CyleTro;
using AppPaciente.Clinica_Views;
using AppPaciente.Clinica_Views.AlertDialogServicePDF;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Pridevel.Controllers;
using Pridevel.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static AppPaciente.Core.Clinica_Persistence.Domain.AliasIncripcionJson;

namespace AppPaciente.Clinica_Views.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmaPagoVISA : ContentPage
    {
        public VISAServicesImpl vISAServicesImpl;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;
        public PagoVisaServiceImpl pagoVisaServiceImpl;
        public CitaMedicaServiceImpl citaMedicaServiceImpl;
        private readonly IAlertDialogServicePDF alertDialogServicePDF;
        /// <summary>
        /// Each read of this property builds a new Command that forwards its string parameter to
        /// OpenBrowser.
        /// </summary>
        public ICommand TapCommand => new Command<string>(OpenBrowser);


        public VwCitaMedicaJson filtroCitaPagosLocal { get; set; }
        public List<VwTablamaestrodetalleJson> listadoComprobante { get; set; }
        public VwTablamaestrodetalleJson selectVwTablamaestrodetalleJson { get; set; }
        /// <summary>
        /// Initialized here and again in the constructor. The instance passed to the card form is
        /// the one OnAppearing later reads Response from.
        /// </summary>
        public Pridevel.Controllers.ConfigurationController configuration { get; set; } = new Pridevel.Controllers.ConfigurationController();
        public ResponseVisaDto resulVISA { get; set; }
        /// <summary>
        /// Holds the last Response string already handled, so returning to this page does not show
        /// the same result again or push a second result page.
        /// </summary>
        private string respuestaProcesada;
        public ConfirmaPagoVISA ()
		{
			InitializeComponent ();
            vISAServicesImpl = new VISAServicesImpl();
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            pagoVisaServiceImpl = new PagoVisaServiceImpl();
            citaMedicaServiceImpl = new CitaMedicaServiceImpl();
            configuration = new Pridevel.Controllers.ConfigurationController();
            alertDialogServicePDF = DependencyService.Get<IAlertDialogServicePDF>();
            // generarVISA is async void and is not awaited. The constructor returns, and the page
            // can appear, before the credential call finishes and configuration.Security is
            // replaced.
            generarVISA();
        }

        private void OpenBrowser(string url)
        {
            // new Uri throws UriFormatException for a malformed string before the browser is asked
            // to open anything.
            Device.OpenUri(new Uri(url));
        }

        /// <summary>
        /// Fills every section of the configuration from the current appointment and the logged-in
        /// patient. It then calls AuthorizeCredential and installs the returned access token and
        /// keys. This runs once per page instance, from the constructor.
        /// </summary>
        private async void generarVISA()
        {
         
            configuration.Environment.Protocol = "https://";
            configuration.Environment.Host = "apitestenv.vnforapps.com/";
            // The amount comes from the appointment's unitTotal text, converted by
            // UtilesCommons.ConvertToDouble.
            configuration.Session.amount = (UtilesCommons.ConvertToDouble(App.filtroCitaPagos.unitTotal));
            configuration.Session.merchantId = "MERCHANT_ID_PLACEHOLDER";
            configuration.Transaction.order.purchaseNumber = "1016677700";
            configuration.Transaction.customer.firstName = App.filtroCitaPagos.pacienteNombres.Trim();
            configuration.Transaction.customer.lastName = App.filtroCitaPagos.pacienteApPaterno.Trim();
            configuration.Transaction.customer.email = App.filtroCitaPagos.visaEmail;

            configuration.UserInterface.pageColor = "White";
            configuration.UserInterface.entryBorderColor = System.Drawing.Color.LightGray;
            configuration.UserInterface.buttonPaymentColor = "Red";
            configuration.UserInterface.buttonPaymentTextColor = "Pink";
            configuration.UserInterface.buttonPaymentText = "PAGAR ";
            // double.ToString uses the current culture, so an amount of 50.5 can read "50.5" or
            // "50,5" on the pay button.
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
            // Each key is added once, because this method runs once per page and configuration is
            // created fresh in the constructor.
            configuration.Ecommerce.antifraud.merchantDefineData.Add("MDD4", App.filtroCitaPagos.visaEmail); //Email del consumidor
            configuration.Ecommerce.antifraud.merchantDefineData.Add("MDD32", App.filtroCitaPagos.idPaciente.ToString()); //ID del consumidor en el comercio
            configuration.Ecommerce.antifraud.merchantDefineData.Add("MDD33", "DNI"); //Tipo de documento de identidad DNI:
            // The document number comes from the logged-in patient rather than from
            // App.filtroCitaPagos.
            configuration.Ecommerce.antifraud.merchantDefineData.Add("MDD34", App.personoLogiadoActivo.documento); //Número de documento de identidad del consumidor
            configuration.Ecommerce.antifraud.merchantDefineData.Add("MDD75", "Registrado"); //Indica si el usuario es Registrado o Invitado
            configuration.AntiFraude.clientIp = "10.0.2.15";
            //Parametros opcionales by DEFAULT INDICARLOS
            configuration.Session.antifraud = configuration.AntiFraude;
            // Session.channel is not set in this method, so the transaction and ecommerce channels
            // get whatever value ConfigurationController already holds.
            configuration.Transaction.channel = configuration.Session.channel;
            configuration.Transaction.clientIp = configuration.AntiFraude.clientIp;
            configuration.Transaction.order.productId = "";
            configuration.Transaction.order.currency = "PEN";
            configuration.Transaction.order.installment = "0";
            configuration.BillingAddress.city = "Mountain View";// Recomendable enviar la ciudad de residencia del cliente.
            configuration.BillingAddress.country = "US";//Recomendable enviar el país de residencia del cliente.
            configuration.BillingAddress.postalCode = "94043";
            configuration.BillingAddress.state = "CA";
            configuration.BillingAddress.street1 = "1295 Charleston Road";
            // The same BillingAddress object is assigned to both the antifraud section and the
            // order.
            configuration.AntiFraude.billingAddress = configuration.BillingAddress;
            configuration.Transaction.order.billingAddress = configuration.BillingAddress;
            configuration.Transaction.card.verify = 0;
            configuration.Transaction.card.alias = "";
            configuration.Transaction.card.tokenId = "";
            configuration.Transaction.card.alias = "";
            configuration.Transaction.customer.phoneNumber = "";
            configuration.Transaction.customer.documentType = 0;
            configuration.Transaction.customer.documentNumber = "";
            //Alias
            configuration.Transaction.alias.aliasId = "";
            configuration.Transaction.alias.aliasName = "";
            configuration.Transaction.alias.cvv2 = "123";
            configuration.Transaction.alias.requestCVV2 = 1;
            configuration.Transaction.alias.userToken = "usuario@correo.example";
            configuration.Ecommerce.terminalId = "1";
            configuration.Ecommerce.channel = configuration.Session.channel;
            configuration.Ecommerce.terminalUnattended = 0;
            configuration.Ecommerce.captureType = "manual";
            configuration.Ecommerce.countable = 1;
            configuration.Ecommerce.antifraud = configuration.AntiFraude;
            configuration.Ecommerce.order = configuration.Transaction.order;  //Mandatorio si es OCT o de manejo para el cálculo del techo al cuále se le aplicará la tasa OCT si existe
            configuration.Ecommerce.cardHolder.documentNumber = "";
            configuration.Ecommerce.cardHolder.documentType = 0;
            configuration.Security.keys = new List<Keys>();

            configuration.BackendPublicKey = "3082010A02820101009E7F305225002E923476E09E6377F5B557AC5A38357BD393DE38E870D0456A78EDC86A255BAC12884A6EC7F07458E6D6ACDF684E6914CB3F138099359501B9A4DBD90D8213C7372E0D44CBA00824D55E37885524AD1D3B3221602CAA2E81E0941FA14582153C2A92EE5AA1EB57BA25CFB80F2FA94E16C194EB46D5B23C5AF8F0CEE7C3B3D81A3FCD0AAC080BFF6A3127CF1B8B1760E128F0EB0F4A1C040306931AFE8766080EF38770CA58886AEE97E4582A58B2505AF7F186892923985BF2E5687745BDC96C9AC6CD38F4B6FAE717FE6E42BA98BA4D11E377576FF5A37895EEE459E27BD97F7DC930901229979DCEA53603E2B45CCCBBBA7B4F498E8211BC550203010001";
            configuration.Security.accessToken = "ACCESS_TOKEN_PLACEHOLDER";
            var responseCredencial = await vISAServicesImpl.AuthorizeCredential();
            // Replaces the whole Security object, so only the token and keys returned by
            // AuthorizeCredential remain. A null token becomes an empty string.
            configuration.Security = new Pridevel.Models.Security();
            configuration.Security.keys = new List<Keys>();
            configuration.Security.accessToken = responseCredencial.accessToken ?? "";
            // Each returned Key is copied field by field (token, baseKey, iv) into the Keys type
            // that the configuration uses.
            foreach (Key item in responseCredencial.keys)
            {
                Keys keySelect = new Keys();
                keySelect.token = item.token;
                keySelect.baseKey = item.baseKey;
                keySelect.iv = item.iv;
                configuration.Security.keys.Add(keySelect);
            }
        }
        /// <summary>
        /// Does nothing, and shows no message, while the terms checkbox is unchecked.
        /// </summary>
        private async void DemoButton_Clicked(object sender, EventArgs e)
        {
           
                if (chkTerminosCondiciones.IsChecked)
                {
                    // Set before navigating, so that when the card form is popped OnAppearing
                    // takes the result branch instead of the "P" branch.
                    App.personoLogiadoActivo.estadoVISA = "E";
                    // Passes the same configuration instance, which is the object whose Response
                    // OnAppearing inspects afterwards.
                    await Navigation.PushAsync(new Pridevel.Views.FormCreditCard(configuration));
                }

        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        /// <summary>
        /// Runs on first display and again each time a pushed page returns here. The pending view
        /// and the result view are selected by estadoVISA and by whether configuration.Response
        /// holds a string not yet processed.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            String codigoSerie = "";
            if (App.personoLogiadoActivo.estadoVISA.Equals("P"))
            {
                conPAGOPANELUNO.IsVisible = false;
                conPAGOPANELDOS.IsVisible = false;
                sinPAGOPANELDOS.IsVisible = true;
                sinPAGOPANELUNO.IsVisible = true;
                // An empty filter object is sent, and the result fills the receipt-type picker.
                listadoComprobante = await miscelanioVariosServiceImpl.listaComprobantes(new VwTablamaestrodetalleJson());
                if (listadoComprobante != null)
                {
                    this.cboComprobante.Items.Clear();
                    // Example: descriptions ["Factura", " boleta "] give selindex 1, because each
                    // description is trimmed and uppercased before comparing with "BOLETA". If
                    // nothing matches, selindex stays 0 and codigoSerie stays empty.
                    int i = 0; int selindex = 0;
                    foreach (VwTablamaestrodetalleJson item in listadoComprobante)
                    {
                        cboComprobante.Items.Add(item.descripcion.Trim());
                        if (item.descripcion.ToUpper().Trim().Equals("BOLETA".ToUpper()))
                        {
                            // When an item matches, its code, description and series are copied
                            // straight into App.filtroCitaPagos, so later pages see the default
                            // receipt type.
                            selindex = i; App.filtroCitaPagos.tipodocumento = item.codigo; App.filtroCitaPagos.docdescripcion = item.descripcion;
                            codigoSerie = item.nombre;
                            App.filtroCitaPagos.documentoSerie = item.nombre;
                        }
                        i++;
                    }
                    this.cboComprobante.SelectedIndex = selindex;
                }
                filtroCitaPagosLocal = App.filtroCitaPagos;
                filtroCitaPagosLocal.documentoTipo = App.filtroCitaPagos.tipodocumento;
                // codigoSerie is still empty here if the list was null or had no "BOLETA" entry.
                filtroCitaPagosLocal.documentoSerie = codigoSerie;
                // string1 to string3 are display lines for the page bindings, built from the
                // appointment id, patient name and amount.
                filtroCitaPagosLocal.string1 = "Pedido Nro. : " + filtroCitaPagosLocal.idCita.ToString();
                filtroCitaPagosLocal.string2 = "Apellidos y Nombres : " + filtroCitaPagosLocal.pacienteNombreCompleto;
                filtroCitaPagosLocal.string3 = "Monto a pagar :" + filtroCitaPagosLocal.unitTotal;
                BindingContext = filtroCitaPagosLocal;
            }
            else
            {
                // Nothing happens in this branch when Response is null or equals the last
                // processed string. Revisits after a result has been handled therefore leave the
                // page as it is.
                if (configuration.Response != null && configuration.Response != respuestaProcesada)
                {
                    JsonConvert.DeserializeObject(configuration.Response);
                    // Recorded before the typed parse, so this string is never handled a second
                    // time.
                    respuestaProcesada = configuration.Response;
                    // Null values and unknown JSON members are ignored, and numbers with decimals
                    // are read as decimal rather than double.
                    resulVISA = JsonConvert.DeserializeObject<ResponseVisaDto>(configuration.Response, new JsonSerializerSettings()
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Formatting.None,
                        DateFormatHandling = DateFormatHandling.IsoDateFormat,
                        FloatParseHandling = FloatParseHandling.Decimal 
                    });
                    if (resulVISA != null)
                    {
                        // A response without ACTION_CODE falls through to the last else branch,
                        // which rebuilds the pending view as in the "P" case.
                        if (resulVISA.dataMap.ACTION_CODE != null)
                        {
                            // Only the exact code "000" counts as paid. Any other non-null code
                            // goes to the failure branch.
                            if (resulVISA.dataMap.ACTION_CODE.Equals("000"))
                            {
                                // Changing the state from "E" to "A" keeps later appearances out
                                // of the "P" branch.
                                App.personoLogiadoActivo.estadoVISA = "A";
                                filtroCitaPagosLocal.resulVISA = resulVISA;
                                conPAGOPANELUNO.IsVisible = true;
                                conPAGOPANELDOS.IsVisible = true;
                                sinPAGOPANELDOS.IsVisible = false;
                                sinPAGOPANELUNO.IsVisible = false;
                                // Points the local filter back at App.filtroCitaPagos before the
                                // display lines are overwritten with card and transaction details.
                                filtroCitaPagosLocal = App.filtroCitaPagos;
                                filtroCitaPagosLocal.string1 = "Pedido Nro. : " + filtroCitaPagosLocal.idCita.ToString();
                                filtroCitaPagosLocal.string2 = "Apellidos y Nombres : " + filtroCitaPagosLocal.pacienteNombreCompleto;
                                filtroCitaPagosLocal.string3 = "Número Tarjeta :" + resulVISA.dataMap.CARD;
                                filtroCitaPagosLocal.string4 = "Marca Tarjeta :" + resulVISA.dataMap.BRAND;
                                // If order is missing, ?. yields null and the concatenation gives
                                // just "Fecha y hora :".
                                filtroCitaPagosLocal.string5 = "Fecha y hora :" + resulVISA.order?.TransactionDate;
                                filtroCitaPagosLocal.string6 = "Importe transacción :" + resulVISA.dataMap.AMOUNT;
                                filtroCitaPagosLocal.string7 = "Descripción producto :" + resulVISA.dataMap.ACTION_DESCRIPTION;
                                filtroCitaPagosLocal.string8 = "Estado :Pagado";
                                // Copies the document type, description and series chosen earlier,
                                // through the picker or the default match, so they stay on the
                                // bound object.
                                filtroCitaPagosLocal.tipodocumento = App.filtroCitaPagos.tipodocumento; filtroCitaPagosLocal.docdescripcion = App.filtroCitaPagos.docdescripcion;
                                filtroCitaPagosLocal.documentoSerie = App.filtroCitaPagos.documentoSerie;
                                BindingContext = filtroCitaPagosLocal;
                                // The success page is pushed on top of this one. Coming back lands
                                // in the else branch, where the Response guard stops a second
                                // push.
                                await Navigation.PushAsync(new PagoVISAOk());
                            }
                            else
                            {
                                // Any action code other than "000" is handled here. estadoVISA is
                                // left as it was.
                                filtroCitaPagosLocal.resulVISA = resulVISA;
                                conPAGOPANELUNO.IsVisible = true;
                                conPAGOPANELDOS.IsVisible = true;
                                sinPAGOPANELDOS.IsVisible = false;
                                sinPAGOPANELUNO.IsVisible = false;
                                filtroCitaPagosLocal = App.filtroCitaPagos;
                                filtroCitaPagosLocal.string1 = "Pedido Nro. : " + filtroCitaPagosLocal.idCita.ToString();
                                filtroCitaPagosLocal.string2 = "Apellidos y Nombres : " + filtroCitaPagosLocal.pacienteNombreCompleto;
                                filtroCitaPagosLocal.string3 = "Número Tarjeta :" + resulVISA.dataMap.CARD;
                                filtroCitaPagosLocal.string4 = "Marca Tarjeta :" + resulVISA.dataMap.BRAND;
                                filtroCitaPagosLocal.string5 = "Fecha y hora :" + resulVISA.order?.TransactionDate;
                                filtroCitaPagosLocal.string6 = "Importe transacción :" + resulVISA.dataMap.AMOUNT;
                                filtroCitaPagosLocal.string7 = "Descripción producto :" + resulVISA.dataMap.ACTION_DESCRIPTION;
                                // Same display lines as the paid case, except the status reads "No
                                // pagado" and the failure icon is shown.
                                filtroCitaPagosLocal.string8 = "Estado :No pagado";
                                filtroCitaPagosLocal.tipodocumento = App.filtroCitaPagos.tipodocumento; filtroCitaPagosLocal.docdescripcion = App.filtroCitaPagos.docdescripcion;
                                filtroCitaPagosLocal.documentoSerie = App.filtroCitaPagos.documentoSerie;
                                BindingContext = filtroCitaPagosLocal;
                                icoFalse.IsVisible = true;
                                // The message text reads ACTION_DESCRIPTION from data, not
                                // dataMap. If data is null, only the date, or an empty string,
                                // follows the prefix.
                                MessageNotification.ShowMessageSuccess("No se pudo completar la transacción: " + resulVISA.data?.ACTION_DESCRIPTION + " " + resulVISA.order?.TransactionDate);
                                await Navigation.PushAsync(new ConfirmarPago());
                            }

                        }
                        else
                        {
                            // Same pending-view setup as the "P" branch: pending panels shown,
                            // receipt types reloaded, "BOLETA" preselected.
                            conPAGOPANELUNO.IsVisible = false;
                            conPAGOPANELDOS.IsVisible = false;
                            sinPAGOPANELDOS.IsVisible = true;
                            sinPAGOPANELUNO.IsVisible = true;
                            listadoComprobante = await miscelanioVariosServiceImpl.listaComprobantes(new VwTablamaestrodetalleJson());                   
                            if (listadoComprobante != null)
                            {
                                this.cboComprobante.Items.Clear();
                                int i = 0; int selindex = 0;
                                foreach (VwTablamaestrodetalleJson item in listadoComprobante)
                                {
                                    cboComprobante.Items.Add(item.descripcion.Trim());
                                    if (item.descripcion.ToUpper().Trim().Equals("BOLETA".ToUpper()))
                                    {
                                        selindex = i;
                                        App.filtroCitaPagos.tipodocumento = item.codigo;
                                        App.filtroCitaPagos.docdescripcion = item.descripcion;
                                        codigoSerie = item.nombre;
                                        App.filtroCitaPagos.documentoSerie = item.nombre;
                                    }
                                    i++;
                                }
                                this.cboComprobante.SelectedIndex = selindex;
                            }
                            // codigoSerie is still empty here if the list was null or had no
                            // "BOLETA" entry.
                            filtroCitaPagosLocal = App.filtroCitaPagos;
                            filtroCitaPagosLocal.documentoTipo = App.filtroCitaPagos.tipodocumento;
                            filtroCitaPagosLocal.documentoSerie = codigoSerie;
                            filtroCitaPagosLocal.string1 = "Pedido Nro. : " + filtroCitaPagosLocal.idCita.ToString();
                            filtroCitaPagosLocal.string2 = "Apellidos y Nombres : " + filtroCitaPagosLocal.pacienteNombreCompleto;
                            filtroCitaPagosLocal.string3 = "Monto a pagar :" + filtroCitaPagosLocal.unitTotal;
                            BindingContext = filtroCitaPagosLocal;                           
                        }
                    
                    }
                }
            }
        }

        /// <summary>
        /// Maps the picker's selected text back to its list entry and copies that entry's code,
        /// description and documentoSerie into App.filtroCitaPagos. The OnAppearing loop uses the
        /// nombre field for the series instead.
        /// </summary>
        private void cboComprobante_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset before the lookup, so a failed lookup does not leave a previous selection in
            // this field.
            selectVwTablamaestrodetalleJson = new VwTablamaestrodetalleJson();
            try
            {
                if (this.cboComprobante != null)
                {
                    if (this.cboComprobante.SelectedIndex <= this.cboComprobante.Items.Count)
                    {
                        var i = this.cboComprobante.SelectedItem;
                        // Lookup is by trimmed description text, so two entries with the same
                        // description resolve to the first one.
                        selectVwTablamaestrodetalleJson = BuscarCodigo(i.ToString().Trim());
                        App.filtroCitaPagos.tipodocumento = selectVwTablamaestrodetalleJson.codigo;
                        App.filtroCitaPagos.docdescripcion = selectVwTablamaestrodetalleJson.descripcion;
                        App.filtroCitaPagos.documentoSerie = selectVwTablamaestrodetalleJson.documentoSerie;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns the first entry in listadoComprobante whose trimmed description equals the
        /// trimmed name, compared case-sensitively, or null when none matches. The list must
        /// already have been loaded by OnAppearing.
        /// </summary>
        private VwTablamaestrodetalleJson BuscarCodigo(string nombre)
        {
            foreach (VwTablamaestrodetalleJson item in listadoComprobante)
            {
                if (item.descripcion.Trim().Equals(nombre.Trim()))
                    return item;

            }
            return null;
        }

        private void CerrarButton_Clicked(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Mirrors the checkbox into App.filtroHorarioMedico.variebla4: "TERMINO" when checked, an
        /// empty string otherwise. DemoButton_Clicked reads the checkbox directly, not this field.
        /// </summary>
        private void chkTerminos_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (chkTerminosCondiciones.IsChecked)
                App.filtroHorarioMedico.variebla4 = "TERMINO";
            else
                App.filtroHorarioMedico.variebla4 = "";
        }

        /// <summary>
        /// Opens the terms document through the platform dialog service resolved in the
        /// constructor, with an empty title and a "Cerrar" button.
        /// </summary>
        private async void OnLabelAceptoConsentimiento(object sender, EventArgs e)
        {
            string url_terminos = "";
            string titulo = "";
            titulo = "";
            url_terminos = "https://www.niubiz.com.pe/wp-content/uploads/2022/01/Terminos-y-Condiciones-de-Uso-NIUBIZ-GO_Comercio_VF1.pdf";
            await alertDialogServicePDF.ShowDialogAsync(titulo, url_terminos, "Cerrar");
        }
    }
}
