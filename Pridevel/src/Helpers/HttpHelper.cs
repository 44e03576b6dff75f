// An HttpClient that sends the given Authorization header value as is.
using System.Net.Http;

namespace Pridevel.Helpers
{
    public class HttpHelper
    {
        public HttpClient GetClientAuthorization(string authorization)
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", authorization);
            return client;
        }
    }
}
