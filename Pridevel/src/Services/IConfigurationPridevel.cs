/*
 * Declares the asynchronous server operations the payment flow depends on: security token
 * retrieval, BIN lookup, merchant configuration, session and transaction creation, plain and
 * encrypted ecommerce authorization, and the TrustDefender call. Each returns the raw
 * HttpResponseMessage, so callers check status codes and parse bodies themselves.
 */
using Pridevel.Models;
using Environment = Pridevel.Models.Environment;
using System.Threading.Tasks;
using System.Net.Http;

namespace Pridevel.Services
{
    /// <summary>
    /// The type parameter T appears in no member signature.
    /// </summary>
    public interface IConfigurationPridevel<T>
    {
        Task<HttpResponseMessage> SecurityAsync(string authorization, Environment environment);
        Task<HttpResponseMessage> QueryBin(string securityToken, string cardNumberSixDigits, Environment environment);
        Task<HttpResponseMessage> ConfigurationMerchantAsync(string securityToken, Session session, Environment environment);
        Task<HttpResponseMessage> SessionAsync(Session session, string securityToken, Environment environment);
        Task<HttpResponseMessage> TransactionAsync(Transaction transaction, Session session, Environment environment);
        Task<HttpResponseMessage> EcommerceAsync(Ecommerce ecommerce, Transaction transaction, Environment environment, string securityToken);
        Task<HttpResponseMessage> EcommerceEncryptedAsync(EcommerceEncryptepPayload ecommerceEncrpted, Environment environment, string securityToken, Transaction transaction);
        /// <summary>
        /// Returns a plain Task, so callers get completion but no response to inspect.
        /// </summary>
        Task TrustDefender(string securityToken);
    }
}
