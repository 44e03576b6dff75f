// The gateway's HTTP calls: JSON to Environment.Protocol + Environment.Host + path, the token in the Authorization header.
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Pridevel.Helpers;
using Pridevel.Models;
using Xamarin.Forms;
using Environment = Pridevel.Models.Environment;

namespace Pridevel.Services
{
    public class ConfigurationPridevel : IConfigurationPridevel<HttpResponseMessage>
    {
        readonly HttpHelper httpHelper = new HttpHelper();

        Task<HttpResponseMessage> PostAsync(string authorization, Environment environment, string path, object body) =>
            httpHelper.GetClientAuthorization(authorization).PostAsync(environment.Protocol + environment.Host + path,
                new StringContent(body == null ? "" : JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"));

        Task<HttpResponseMessage> GetAsync(string authorization, Environment environment, string path) =>
            httpHelper.GetClientAuthorization(authorization).GetAsync(environment.Protocol + environment.Host + path);

        public Task<HttpResponseMessage> SecurityAsync(string authorization, Environment environment) =>
            PostAsync(authorization, environment, "api.security/v2/security/keys", null);

        public Task<HttpResponseMessage> QueryBin(string securityToken, string cardNumberSixDigits, Environment environment) =>
            GetAsync(securityToken, environment, "api.ecommerce/v2/ecommerce/bin/" + cardNumberSixDigits);

        public Task<HttpResponseMessage> ConfigurationMerchantAsync(string securityToken, Session session, Environment environment) =>
            GetAsync(securityToken, environment, "api.ecommerce/v2/ecommerce/configuration/" + session.merchantId);

        public Task<HttpResponseMessage> SessionAsync(Session session, string securityToken, Environment environment) =>
            PostAsync(securityToken, environment, "api.ecommerce/v2/ecommerce/token/session/" + session.merchantId, session);

        public Task<HttpResponseMessage> TransactionAsync(Transaction transaction, Session session, Environment environment) =>
            PostAsync(session.sessionKey, environment, "api.ecommerce/v2/ecommerce/token/transaction/" + transaction.merchantId, transaction);

        public Task<HttpResponseMessage> EcommerceAsync(Ecommerce ecommerce, Transaction transaction, Environment environment, string securityToken) =>
            PostAsync(securityToken, environment, "api.authorization/v3/authorization/ecommerce/" + transaction.merchantId, ecommerce);

        public Task<HttpResponseMessage> EcommerceEncryptedAsync(EcommerceEncryptepPayload ecommerceEncrpted, Environment environment, string securityToken, Transaction transaction) =>
            PostAsync(securityToken, environment, "api.authorization/v3/authorization/ecommerce/encrypted/" + transaction.merchantId, ecommerceEncrpted);

        public Task TrustDefender(string securityToken)
        {
            DependencyService.Get<ITrustDefender>()?.InitProfiling(securityToken);
            return Task.CompletedTask;
        }
    }
}
