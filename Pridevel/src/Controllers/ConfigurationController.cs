/*
 * Holds the state of one payment checkout and runs its server calls in sequence: fetch security
 * keys and an access token, create a session, optionally read merchant configuration or query a
 * card BIN, create a transaction token, then send an AES-encrypted ecommerce authorization. Each
 * step reads fields that earlier steps filled, chiefly Security.accessToken and Security.keys,
 * Session.sessionKey and the Transaction object. Results come back as HttpResponseMessage; the
 * security methods turn exceptions into synthetic responses instead of throwing. Unauthorized
 * marks a recorded server certificate mismatch, tracked by BackendPublicKeyIsTheSame on
 * App.configuration. Network work is delegated to ConfigurationPridevel, except for one direct
 * keys request.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

using Pridevel.Helpers;
using Pridevel.Models;
using Pridevel.Models.Enums;
using Pridevel.Services;
using Environment = Pridevel.Models.Environment;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace Pridevel.Controllers
{
    public class ConfigurationController
    {
        public Credential Credential;
        public Environment Environment;
        ConfigurationPridevel configurationPridevel;
        public bool CardNumberValidate = true;
        public Session Session;
        public AntiFraude AntiFraude;
        public Transaction Transaction;
        public BillingAddress BillingAddress;
        public Ecommerce Ecommerce;
		public UserInterface UserInterface;
		public ConfigurationMerchant ConfigurationMerchant;
        public Security Security { get; set; }
        public string Response { get; set; }
        public string BackendPublicKey { get; set; }
        public string SiteBackendPublicKey { get; set; }
        /// <summary>
        /// Starts true; the methods below read and clear the flag on App.configuration, not this
        /// instance's copy, when a certificate trust failure is caught.
        /// </summary>
        public bool BackendPublicKeyIsTheSame { get; set; } = true;
        public bool CheckPopUp { get; set; }
        public string oldCardNumber { get; set; } = "";
        public List<Response> responses { get; set; }
        /// <summary>
        /// Shared by the three security methods, each of which overwrites it before returning it.
        /// </summary>
        HttpResponseMessage response;

        public bool foranea = false;

        public ConfigurationController()
        {
            Credential = new Credential();
            Environment = new Pridevel.Models.Environment();
            configurationPridevel = new ConfigurationPridevel();
            Session = new Session();
            AntiFraude = new AntiFraude();
            Transaction = new Transaction();
            BillingAddress = new BillingAddress();
            Ecommerce = new Ecommerce();
			UserInterface = new UserInterface();
			ConfigurationMerchant = new ConfigurationMerchant();
            Security = new Security();
            // Enum.GetName yields the member name, so channel becomes the string "mobile".
            Session.channel = Enum.GetName(typeof(Channel), Channel.mobile);
            // Coded SDK error messages: SDKE1 for a server certificate key that differs from the
            // configuration, SDKE2 for uninitialized key and access token.
            responses = new List<Response>();
            responses.Add(new Response("SDKE1", "Llave pubicada certificado del servidor no es la misma que la configuracion"));
            responses.Add(new Response("SDKE2", "Variables de seguridad no inicializadas (key,accessToken)"));
        }

        #region Security
        /// <summary>
        /// Calls the server only when no access token is cached; with a token already present it
        /// returns a synthetic 201 Created with no request. Either branch returns Unauthorized
        /// first if a key mismatch was recorded.
        /// </summary>
        public async Task<HttpResponseMessage> GetSecurityAsync()
        {
            try
            {
                if (string.IsNullOrEmpty(Security.accessToken))
                {
                    // Example: User "u" and Password "p" give "u:p", ASCII bytes 75 3A 70, base64
                    // "dTpw", header value "Basic dTpw". Characters outside ASCII encode as '?'.
                    var authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(string.Format("{0}:{1}", Credential.User, Credential.Password))));
                    // Checked before any request, so after one trust failure no further call
                    // reaches the server.
                    if (!App.configuration.BackendPublicKeyIsTheSame)
                    {
                        response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
                        return response;
                    }
                    else
                    {
                        response = await configurationPridevel.SecurityAsync(authorization.ToString(), Environment);

                        if (response.StatusCode == HttpStatusCode.Created)
                        {
                            var content = await response.Content.ReadAsStringAsync();
                            Security contentJson = JsonConvert.DeserializeObject<Security>(content);
                            // Replaces the whole Security object, so fields not present in the
                            // response body are lost.
                            Security = contentJson;
                        }
                        return response;
                    }
                }
                else
                {
                    if (!App.configuration.BackendPublicKeyIsTheSame)
                    {
                        response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
                        return response;
                    }
                    else
                    {
                        // Synthetic Created lets callers treat a cached token like a fresh one.
                        response = new HttpResponseMessage(HttpStatusCode.Created);
                        return response;
                    }
                }
            }
            catch (Exception e)
            {
                response = new HttpResponseMessage();
                // A TrustFailure inside the inner WebException means the server certificate failed
                // validation; clearing the flag makes every later security call short-circuit to
                // Unauthorized.
                if (e.InnerException is WebException webException && webException.Status == WebExceptionStatus.TrustFailure)
                {
                    response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
                    App.configuration.BackendPublicKeyIsTheSame = false;
                    // The body is the exception text serialized as a JSON string, so it arrives
                    // quoted and escaped.
                    response.Content = new StringContent(JsonConvert.SerializeObject(webException.ToString()), Encoding.UTF8);

                    return response;
                }

                // Any other exception becomes a 500 carrying the exception text.
                response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                response.Content = new StringContent(JsonConvert.SerializeObject(e.ToString()), Encoding.UTF8);
                return response;
            }
        }

        /// <summary>
        /// Same flow as GetSecurityAsync but driven by the stored Security.Authorization header:
        /// the server is called only when that value is present, and an empty value yields a
        /// synthetic 201 Created.
        /// </summary>
        public async Task<HttpResponseMessage> GetSecurityAsyncWhitAuthorization()
        {
            try
            {
                if (!string.IsNullOrEmpty(Security.Authorization))
                {
                    if (!App.configuration.BackendPublicKeyIsTheSame)
                    {
                        response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
                        return response;
                    }
                    else
                    {
                        response = await configurationPridevel.SecurityAsync(Security.Authorization, Environment);

                        if (response.StatusCode == HttpStatusCode.Created)
                        {
                            var content = await response.Content.ReadAsStringAsync();
                            Security contentJson = JsonConvert.DeserializeObject<Security>(content);
                            Security = contentJson;
                        }
                        return response;
                    }
                }
                else
                {
                    if (!App.configuration.BackendPublicKeyIsTheSame)
                    {
                        response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
                        return response;
                    }
                    else
                    {
                        response = new HttpResponseMessage(HttpStatusCode.Created);
                        return response;
                    }
                }
            }
            catch (Exception e)
            {
                response = new HttpResponseMessage();
                if (e.InnerException is WebException webException && webException.Status == WebExceptionStatus.TrustFailure)
                {
                    response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
                    App.configuration.BackendPublicKeyIsTheSame = false;
                    response.Content = new StringContent(JsonConvert.SerializeObject(webException.ToString()), Encoding.UTF8);

                    return response;
                }

                response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                response.Content = new StringContent(JsonConvert.SerializeObject(e.ToString()), Encoding.UTF8);
                return response;
            }
        }

        /// <summary>
        /// Requests keys with the caller-supplied authorization through an HttpHelper client. On
        /// 201 the result goes to App.configuration.Security rather than this instance's Security.
        /// Other statuses are returned as received unless a key mismatch was recorded, which turns
        /// them into Unauthorized. Every exception becomes 500 here, with no trust-failure check.
        /// </summary>
        public async Task<HttpResponseMessage> GetSecurityAsyncWhitAuthorizationAll(string authorization)
        {
            try
            {
                var httpHelper = new HttpHelper();
                var client = httpHelper.GetClientAuthorization(authorization);
                var url = "https://apitestenv.payments.example/api.security/v2/security/keys";
                response = await client.GetAsync(url);
                if (response.StatusCode == HttpStatusCode.Created)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    Security contentJson = JsonConvert.DeserializeObject<Security>(content);
                    App.configuration.Security = contentJson;
                }
                else
                {
                    if (!App.configuration.BackendPublicKeyIsTheSame)
                    {
                        response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
                        return response;
                    }
                }

                return response;
            }
            catch (Exception e)
            {
                response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                response.Content = new StringContent(JsonConvert.SerializeObject(e.ToString()), Encoding.UTF8);
                return response;
            }
        }

        #endregion

        #region Flow#2
        /// <summary>
        /// Needs Security.accessToken from a security call first. On 200 OK only sessionKey and
        /// expirationTime are copied into the existing Session, keeping caller-set fields such as
        /// merchantId and amount. Exceptions propagate to the caller.
        /// </summary>
        public async Task<HttpResponseMessage> CreateSessionAsync()
        {
            var response = await configurationPridevel.SessionAsync(Session, Security.accessToken, Environment);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var content = await response.Content.ReadAsStringAsync();
                var contentJson = JsonConvert.DeserializeObject<Session>(content);

                Session.sessionKey = contentJson.sessionKey;
                Session.expirationTime = contentJson.expirationTime;
            }
            return response;
        }
        #endregion

        #region BIN
        /// <summary>
        /// Returns the raw server response without parsing it or updating any state.
        /// </summary>
        public async Task<HttpResponseMessage> GetQueryBin(string cardNumberSixDigits)
        {
            var response = await configurationPridevel.QueryBin(Security.accessToken, cardNumberSixDigits, Environment);
            return response;
        }
        #endregion

        #region ConfigurationMerchant
        /// <summary>
        /// On 200 OK the whole ConfigurationMerchant is replaced by the deserialized body.
        /// </summary>
        public async Task<HttpResponseMessage> GetConfigurationMerchant()
        {
            var response = await configurationPridevel.ConfigurationMerchantAsync(Security.accessToken, Session, Environment);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var content = await response.Content.ReadAsStringAsync();
                var contentJson = JsonConvert.DeserializeObject<ConfigurationMerchant>(content);
                ConfigurationMerchant = contentJson;
            }
            return response;
        }
        #endregion

        #region Flow#3
        /// <summary>
        /// Copies merchantId and amount from Session into Transaction, validates them, then
        /// requests a token. If both merchantId and order are null, the merchantId error is the one
        /// reported.
        /// </summary>
        public async Task<HttpResponseMessage> CreateTransactionTokenAsync()
        {
            var response = new HttpResponseMessage();
            Transaction.merchantId = Session.merchantId;
            // With a null order the amount is not copied, and the check below then returns 500.
            if (Transaction.order != null) Transaction.order.amount = Session.amount;
            if (Transaction.merchantId == null)
            {
                response.StatusCode = HttpStatusCode.InternalServerError;
                response.Content = new StringContent(JsonConvert.SerializeObject("SDKEexception:Transaction.merchantId is null"), Encoding.UTF8);
                return response;
            }
            if (Transaction.order == null)
            {
                response.StatusCode = HttpStatusCode.InternalServerError;
                response.Content = new StringContent(JsonConvert.SerializeObject("SDKEexception:Transaction.order is null"), Encoding.UTF8);
                return response;
            }
            // This call receives Transaction and Session but not the access token.
            response = await configurationPridevel.TransactionAsync(Transaction, Session, Environment);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var content = await response.Content.ReadAsStringAsync();
                var contentJson = JsonConvert.DeserializeObject<Transaction>(content);
                // Only tokenId, expiration and redirectToVbV are merged; the rest of Transaction
                // keeps its local values.
                Transaction.tokenId = contentJson.tokenId;
                Transaction.expiration = contentJson.expiration;
                Transaction.redirectToVbV = contentJson.redirectToVbV;
            }
            return response;
        }
        #endregion

        #region Flow#4
        /// <summary>
        /// Requires Ecommerce.antifraud to be non-null and Security.keys to hold at least one
        /// entry; only the first key is used, its baseKey and iv for AES and its token as the key
        /// sent alongside the payload.
        /// </summary>
        public async Task<HttpResponseMessage> AuthorizeECommerceAsync()
        {
            // Must precede serialization so the session key is inside the encrypted payload.
            Ecommerce.antifraud.deviceFingerprintId = Session.sessionKey;
            var keys = Security.keys;
            var jsonData = JsonConvert.SerializeObject(Ecommerce);
            var encryptedPayload = EncryptionService.EncryptAes(jsonData, keys[0].baseKey, keys[0].iv);
            var ecommerceEncryptepPayload = new EcommerceEncryptepPayload();
            ecommerceEncryptepPayload.payload = encryptedPayload;
            ecommerceEncryptepPayload.key = keys[0].token;

            var response = await configurationPridevel.EcommerceEncryptedAsync(ecommerceEncryptepPayload, Environment, Security.accessToken, Transaction);
            return response;
        }

        #endregion
        /// <summary>
        /// Declared async void, so callers cannot await it and it returns before the TrustDefender
        /// call finishes.
        /// </summary>
        public async void SetTrustDefender()
        {
            await configurationPridevel.TrustDefender(Session.sessionKey);
        }

        /// <summary>
        /// Synchronous status check with no network call: Unauthorized when a key mismatch is
        /// recorded, Created when an access token and keys are both present, otherwise 500.
        /// </summary>
        public HttpResponseMessage GetSecurityFromConfiguration()
        {
            if (App.configuration.BackendPublicKeyIsTheSame == false)
            {
               return new HttpResponseMessage(HttpStatusCode.Unauthorized);   
            }
            else if (!string.IsNullOrEmpty(Security.accessToken) && Security.keys != null)
            {
               return new HttpResponseMessage(HttpStatusCode.Created);   
            }
            else 
            {
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }
        }
    }
}
