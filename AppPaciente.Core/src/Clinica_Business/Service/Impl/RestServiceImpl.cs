using AppPaciente.Core.Clinica_Persistence.Domain;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    // Cliente REST de los servicios: token de la sesión, cuerpo JSON, null si la respuesta no es 2xx.
    public abstract class RestServiceImpl : IDisposable
    {
        protected readonly HttpClient client;

        protected RestServiceImpl()
        {
            string token = (Application.Current.Properties.ContainsKey("token")) ? Application.Current.Properties["token"].ToString() : null;
            client = new HttpClient();
            client.MaxResponseContentBufferSize = 999956000;
            if (!string.IsNullOrEmpty(token))
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
        }

        // GET si objEnt es null; si no, POST de objEnt.
        protected async Task<T> Enviar<T>(string urlInterno, object objEnt = null)
        {
            var uri = new Uri(Constants.urlclinicacitas + urlInterno);
            try
            {
                var response = objEnt == null ? await client.GetAsync(uri)
                    : await client.PostAsync(uri, new StringContent(JsonConvert.SerializeObject(objEnt), Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    if (typeof(T) == typeof(string)) return (T)(object)content;
                    return JsonConvert.DeserializeObject<T>(content, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, MissingMemberHandling = MissingMemberHandling.Ignore });
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return default(T);
        }

        public virtual void Dispose()
        {
            client.Dispose();
        }
    }
}
