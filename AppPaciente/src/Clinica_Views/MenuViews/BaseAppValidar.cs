using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using AppPaciente.Core.Clinica_Persistence.Domain;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace AppPaciente.Clinica_Views.MenuViews
{
    // Compares this app's version with the one the backend publishes (parameter VERSIONAPP).
    public class BaseAppValidar
    {
        public const string versionApp = "1.0";

        public async Task<bool> VerificarActualizacion()
        {
            var token = Application.Current.Properties.ContainsKey("token") ? Application.Current.Properties["token"].ToString() : null;
            var client = new HttpClient();
            if (!String.IsNullOrEmpty(token))
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            }
            try
            {
                var response = await client.GetAsync(new Uri(Constants.urlclinicacitas + "/ispring/parametros/buscar/VERSIONAPP/999999/CW"));
                if (response.IsSuccessStatusCode)
                {
                    var parametro = JsonConvert.DeserializeObject<ParametroMast>(await response.Content.ReadAsStringAsync());
                    return parametro?.Texto != null && new Version(parametro.Texto.Trim()) > new Version(versionApp);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return false;
        }
    }
}
