/*
 * Builds a new payment configuration on each call from an appointment payment filter, the
 * logged-in person and a doctor schedule filter. It picks the host and merchant code from the
 * test-mode flag or the branch, awaits ApiServices.AuthorizeCredential for tokens and keys, then
 * fills in session, transaction, customer, interface and anti-fraud data in that order. Callers
 * read the result from the Configuration property after the task completes. The call also writes
 * the person's email into the schedule filter it was given.
 */
namespace AppPaciente.Visa.Services
{
    using AppPaciente.Core.Clinica_Persistence.Domain;
    using AppPaciente.Core.Utilitarios;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Pridevel.Controllers;
    using Pridevel.Models;
    using Environment = Pridevel.Models.Environment;

    /// <summary>
    /// ConfigurarPridevelNuevo class
    /// </summary>
    public class ConfigurarPridevelNuevo
    {
        /// <summary>
        /// Gets or sets the Configuration
        /// </summary>
        /// <value>
        /// The Configuration
        /// </value>
        public ConfigurationController Configuration { get; set; } = new ConfigurationController();

        /// <summary>
        /// Settears the valores asynchronous.
        /// </summary>
        /// <param name="filtroCitaPagos">The filtro cita pagos.</param>
        /// <param name="personoLogiadoActivo">The persona logiado activo.</param>
        /// <param name="filtroHorarioMedico">The filtro horario medico.</param>
        public async Task SettearValoresAsync(VwCitaMedicaJson filtroCitaPagos
            , PersonamastJson personoLogiadoActivo
            , VwHorarioMedicoFiltroJson filtroHorarioMedico)
        {
            // Any exception below shows the support message and is then passed on to the caller,
            // so a partly built Configuration is not used as if it were complete.
            try
            {
                // Both values start empty. In production, a branch other than "0001" or "0002"
                // matches neither check below, so the merchant code stays empty.
                string produccion = "";
                string codigoComercio = "";
                // Each call replaces the whole controller, so no value from an earlier call or
                // from the property initializer carries over.
                Configuration = new ConfigurationController();
                Configuration.Response = null;
                Configuration.Credential = new Credential();
                // Only the exact string "S" selects the test constants. Any other value, including
                // a lowercase "s", goes to the production branch.
                if (Constants.visaModoPrueba.Equals("S"))
                {
                    #region parametros_credencial_visa

                    codigoComercio = Constants.pruebaVisaCodeComercio;
                    produccion = Constants.pruebaUrlVisaPostCompra;

                    #endregion parametros_credencial_visa
                }
                else
                {
                    #region produccion

                    produccion = Constants.produccionUrlVisaPostCompra;

                    #region clinica

                    // If sucursal is null, Equals throws a NullReferenceException, which the catch
                    // below reports and rethrows.
                    if (filtroCitaPagos.sucursal.Equals("0001"))
                        codigoComercio = Constants.clinicaVisaCodeComercio;

                    #endregion clinica

                    #region policlinica

                    if (filtroCitaPagos.sucursal.Equals("0002"))
                        codigoComercio = Constants.policlinicaVisaCodeComercio;

                    #endregion policlinica

                    #endregion produccion
                }

                Configuration.Environment = new Environment();
                Configuration.Environment.Protocol = Constants.protocoloVisa;
                Configuration.Environment.Host = produccion;

                // The credential request is awaited before Security is built, because the tokens
                // and keys come only from its result.
                var solicitado = await ApiServices.AuthorizeCredential(filtroCitaPagos);

                Configuration.Security = new Security();
                Configuration.Security.keys = new List<Keys>();
                // A null access token becomes an empty string, but refreshToken and expiresIn are
                // copied exactly as they were returned.
                Configuration.Security.accessToken = solicitado.accessToken ?? "";
                Configuration.Security.refreshToken = solicitado.refreshToken;
                Configuration.Security.expiresIn = solicitado.expiresIn;

                // Each returned key is copied into a new Keys object, so the configuration does
                // not hold the response's own instances. If keys is null, the loop throws and the
                // catch handles it.
                foreach (var keys in solicitado.keys)
                {
                    Keys k = new Keys()
                    {
                        token = keys.token,
                        baseKey = keys.baseKey,
                        iv = keys.iv
                    };

                    Configuration.Security.keys.Add(k);
                }

                Configuration.Session = new Session();

                Configuration.Session.amount = UtilesCommons.ConvertToDouble(filtroCitaPagos.unitTotal);
                Configuration.Session.merchantId = codigoComercio;
                Configuration.Session.channel = "mobile";

                Configuration.Transaction = new Transaction();
                Configuration.Transaction.order = new Order();
                // The channel is copied from Session so that Session, Transaction and Ecommerce
                // all carry the same "mobile" value.
                Configuration.Transaction.channel = Configuration.Session.channel;

                Random random = new Random();
                // Random.Next excludes its upper bound, so the added value is between 1 and 198.
                var codigoRandom = filtroCitaPagos.idCita + random.Next(1, 199);
                Configuration.Transaction.order.purchaseNumber = codigoRandom.ToString();
                Configuration.Transaction.order.currency = "PEN";

                Configuration.Transaction.customer = new Customer();

                // This assignment changes the caller's filter object, not just a local copy, and
                // the next line reads the email back from it.
                filtroHorarioMedico.visaEmail = personoLogiadoActivo.correoElectronico;

                // Trim throws if nombres or apellidoPaterno is null, which sends control to the
                // catch.
                Configuration.Transaction.customer.firstName = filtroHorarioMedico.nombres.Trim();
                Configuration.Transaction.customer.lastName = filtroHorarioMedico.apellidoPaterno.Trim();
                Configuration.Transaction.customer.email = filtroHorarioMedico.visaEmail;

                Configuration.UserInterface = new UserInterface();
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
                Configuration.UserInterface.buttonPaymentAmountText = UtilesCommons.ConvertToDouble(filtroCitaPagos.unitTotal).ToString();
                // The "n" format adds group separators and uses the culture's default decimals, so
                // 1234.5 shows as "1,234.50" under en-US.
                Configuration.UserInterface.buttonPaymentAmountCurrencyConverted = Configuration.Session.amount.ToString("n");

                Configuration.UserInterface.nombreComercio = "Clinica NORVOTRA";
                Configuration.UserInterface.nombreComercioShow = false;

                Configuration.Ecommerce = new Ecommerce();
                Configuration.Ecommerce.antifraud = new AntiFraude();
                Configuration.AntiFraude.merchantDefineData = new Dictionary<string, string>();
                // Dictionary.Add throws on a repeated key, so each of these keys can be added only
                // once per call.
                Configuration.AntiFraude.merchantDefineData.Add("MDD4", personoLogiadoActivo.correoElectronico);
                Configuration.AntiFraude.merchantDefineData.Add("MDD21", "2");
                // This line throws if persona is null.
                Configuration.AntiFraude.merchantDefineData.Add("MDD32", personoLogiadoActivo.persona.ToString());
                Configuration.AntiFraude.merchantDefineData.Add("MDD33", "DNI");
                Configuration.AntiFraude.merchantDefineData.Add("MDD34", personoLogiadoActivo.documento);
                Configuration.AntiFraude.merchantDefineData.Add("MDD75", "Registrado");
                Configuration.AntiFraude.merchantDefineData.Add("MDD77", "3");
                Configuration.Ecommerce.channel = Configuration.Session.channel;
                Configuration.Ecommerce.captureType = "manual";

                // Ecommerce and Transaction share the same Order instance, so purchaseNumber and
                // currency stay identical in both, and a later change through either one shows in
                // the other.
                Configuration.Ecommerce.order = Configuration.Transaction.order;
                Configuration.BackendPublicKey = "";

                codigoComercio = null;
            }
            catch (Exception)
            {
                MessageNotification.ShowMessageSuccess("No hay comunicación con VISA, consulte a soporte ");
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }
    }
}
