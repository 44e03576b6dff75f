/*
 * Fills a Pridevel ConfigurationController with everything its VISA payment form reads:
 * environment host, credential tokens and keys, session amount and merchant, purchase order,
 * customer, interface styling and antifraud data. SettearValoresAsync replaces the Configuration
 * property with a fresh controller and picks the test or production host and merchant id from
 * Constants. It then awaits ApiServices.AuthorizeCredential for tokens and copies that reply, plus
 * data from its three arguments, into the controller. Callers must await it before reading
 * Configuration. On any exception it shows a notification and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using AppPaciente.Core.Visa.Models;

namespace AppPaciente.Visa.Services
{
   public class ConfigurarPridevel 
    {

        /// <summary>
        /// Set at construction, but SettearValoresAsync assigns a new instance, so references to
        /// the old controller taken earlier do not see the new values.
        /// </summary>
        public Pridevel.Controllers.ConfigurationController Configuration { get; set; }  = new Pridevel.Controllers.ConfigurationController();
       

        /// <summary>
        /// The three arguments must be non-null, and filtroHorarioMedico.nombres and
        /// apellidoPaterno must be non-null because they are trimmed. As a side effect, the
        /// caller's filtroHorarioMedico.visaEmail is overwritten.
        /// </summary>
        public async Task SettearValoresAsync(VwCitaMedicaJson filtroCitaPagos,PersonamastJson personoLogiadoActivo, VwHorarioMedicoFiltroJson filtroHorarioMedico)
        {
            
            try
            {
                // Both start empty. In production, a sucursal other than "0001" or "0002" leaves
                // the merchant id empty.
                string _visaMerchantSite_1 = "";
                string VisaMerchantID = "";
              

                Configuration = new Pridevel.Controllers.ConfigurationController();

                Configuration.Response = null;

                Configuration.Credential = new Pridevel.Models.Credential();

                
                // Se llena la id del comercio VISA SEGUN LOS DATOS PROCEDENTES DE LA API
                if (Constants.visaModoPrueba.Equals("S"))
                {

                    // Test mode uses one merchant id and never reads sucursal.
                    VisaMerchantID = Constants.pruebaVisaCodeComercio;
                    _visaMerchantSite_1 = Constants.pruebaUrlVisaPostCompra;
                }
                else
                {
                    _visaMerchantSite_1 = Constants.produccionUrlVisaPostCompra;
                        // These are two independent checks, and since the codes differ at most one
                        // of them assigns.
                        if (filtroCitaPagos.sucursal.Equals("0001"))
                            VisaMerchantID = Constants.clinicaVisaCodeComercio;

                        if (filtroCitaPagos.sucursal.Equals("0002"))
                            VisaMerchantID = Constants.policlinicaVisaCodeComercio;


                }

                Configuration.Environment = new Pridevel.Models.Environment();
                Configuration.Environment.Protocol = Constants.protocoloVisa;
                Configuration.Environment.Host = _visaMerchantSite_1;

                //Credencial
                var _credentialResponseModel = await ApiServices.AuthorizeCredential(filtroCitaPagos);

                //  Llenamos el objeto de credenciales
                var CredentialResponseModel = _credentialResponseModel;
                Configuration.Security  = new Pridevel.Models.Security(); 
                Configuration.Security.keys = new List<Pridevel.Models.Keys>();
                // Only accessToken falls back to an empty string when null; refreshToken and
                // expiresIn are copied as they are.
                Configuration.Security.accessToken = CredentialResponseModel.accessToken ?? "";
                Configuration.Security.refreshToken = CredentialResponseModel.refreshToken;
                Configuration.Security.expiresIn = CredentialResponseModel.expiresIn;

                // Each returned key is copied field by field into a Pridevel Keys. A null keys
                // list makes the foreach throw, which is handled by the catch below.
                foreach (Key k in CredentialResponseModel.keys)
                {
                    Pridevel.Models.Keys _keys = new Pridevel.Models.Keys
                    {
                        token = k.token,
                        baseKey = k.baseKey,
                        iv = k.iv,
                    };
                    Configuration.Security.keys.Add(_keys);
                }

                
                Configuration.Session = new Pridevel.Models.Session();
                // The amount is fixed at 1.99 whatever the arguments. The button amount text set
                // further down repeats it as a literal, so both must change together.
                Configuration.Session.amount = 1.99;
                Configuration.Session.merchantId = VisaMerchantID;
                Configuration.Session.channel = "mobile";
                Configuration.Transaction = new Pridevel.Models.Transaction();
                Configuration.Transaction.order = new Pridevel.Models.Order();
                // The transaction and ecommerce channels both copy Session.channel, so all three
                // read "mobile".
                Configuration.Transaction.channel = Configuration.Session.channel;
                Random r = new Random();
                // Random.Next(1, 199) excludes 199, so the order number ranges from idCita+1 to
                // idCita+198. For example, idCita 500 with a draw of 37 gives purchase number
                // "537".
                int ordenCompra = filtroCitaPagos.idCita + r.Next(1, 199);
                Configuration.Transaction.order.purchaseNumber = ordenCompra.ToString();
                Configuration.Transaction.order.currency = "PEN";
                Configuration.Transaction.customer = new Pridevel.Models.Customer();

                // The logged-in person's email passes through filtroHorarioMedico before becoming
                // the customer email.
                filtroHorarioMedico.visaEmail = personoLogiadoActivo.correoElectronico;
                    
                
                Configuration.Transaction.customer.firstName = filtroHorarioMedico.nombres.Trim();
                Configuration.Transaction.customer.lastName = filtroHorarioMedico.apellidoPaterno.Trim();
                Configuration.Transaction.customer.email = filtroHorarioMedico.visaEmail;

                Configuration.UserInterface = new Pridevel.Models.UserInterface();
                Configuration.UserInterface.pageColor = "White";
                Configuration.UserInterface.entryBorderColor = System.Drawing.Color.LightGray;
                    
                    
                Configuration.UserInterface.buttonPaymentAmount = true;
                Configuration.UserInterface.logo = "pagoSede.png";
                Configuration.UserInterface.logoHeight = 65;
                Configuration.UserInterface.logoWidth = 65;
                Configuration.UserInterface.logoTop = 50; 
                    
                Configuration.UserInterface.nombreEnable = true;
                Configuration.UserInterface.apellidoEnable = true;
                Configuration.UserInterface.correoEnable = true;
                Configuration.UserInterface.buttonPaymentColor = "Red";
                Configuration.UserInterface.buttonPaymentTextColor = "White";
                Configuration.UserInterface.buttonPaymentText = "PAGAR ";
                    
                Configuration.UserInterface.buttonPaymentAmountText = "1.99";
                    
                // currencyConverted
                Configuration.UserInterface.buttonPaymentAmountCurrencyConverted = $"{Configuration.Session.amount.ToString("n")}";
                Configuration.UserInterface.nombreComercio = "Clinica Ejemplo";
                Configuration.UserInterface.nombreComercioShow = false;
                    
                Configuration.Ecommerce = new Pridevel.Models.Ecommerce();
                Configuration.Ecommerce.antifraud = new Pridevel.Models.AntiFraude();


                    // Dictionary.Add throws on a duplicate key. Each MDD key is added once to this
                    // new dictionary.
                    Configuration.AntiFraude.merchantDefineData = new Dictionary<string, string>();
                     Configuration.AntiFraude.merchantDefineData.Add("MDD4", personoLogiadoActivo.correoElectronico );
                     Configuration.AntiFraude.merchantDefineData.Add("MDD21", "2");
                     // persona is converted with ToString, while documento is passed as stored.
                     Configuration.AntiFraude.merchantDefineData.Add("MDD32", personoLogiadoActivo.persona.ToString());
                     Configuration.AntiFraude.merchantDefineData.Add("MDD33", "DNI");
                     Configuration.AntiFraude.merchantDefineData.Add("MDD34", personoLogiadoActivo.documento);
                     Configuration.AntiFraude.merchantDefineData.Add("MDD75", "Registrado");
                     Configuration.AntiFraude.merchantDefineData.Add("MDD77", "3");



                Configuration.Ecommerce.channel = Configuration.Session.channel;
                Configuration.Ecommerce.captureType = "manual";
                // Ecommerce.order is the same Order instance as Transaction.order, so a change
                // made through one shows in the other.
                Configuration.Ecommerce.order = Configuration.Transaction.order;
                Configuration.BackendPublicKey = "";
            }
            catch (Exception ex)
            {
               // The notification is shown first, then the bare throw rethrows with the original
               // stack trace so the caller still sees the failure.
               MessageNotification.ShowMessageSuccess("No hay comunicación con VISA, consulte a soporte ");
               throw;
            }
        }

    }
}
