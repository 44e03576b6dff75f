/*
 * Fetches the doctors of one specialty from the clinic REST API by HTTP GET and returns the
 * deserialized list. The constructor creates one HttpClient per instance. It adds a Bearer header
 * only if a token is already stored in the application properties at that moment, so a token
 * stored later is not picked up. Dispose releases that client, and after that the instance cannot
 * make calls.
 */
using AppPaciente.Core.Clinica_Business.Service;
using AppPaciente.Core.Clinica_Persistence.Domain;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class VwEspecialidadMedicoServiceImpl : VwEspecialidadMedicoService
    {
        /// <summary>
        /// Emptied at the start of each call, so after a failure it holds an empty list while the
        /// method returns null.
        /// </summary>
        public List<VwEspecialidadMedicoJson> _wwEspecialidadMedicoJson { get; private set; }
        public static string urlInterno = "/salud/especialidadmedico/porespecialidad/";
        private readonly HttpClient client;
        public VwEspecialidadMedicoServiceImpl()
        {
            string token= (Application.Current.Properties.ContainsKey("token")) ? Application.Current.Properties["token"].ToString() : null;
            client = new HttpClient();
            client.MaxResponseContentBufferSize = 999956000;
            if (!string.IsNullOrEmpty(token)) {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
        }

        /// <summary>
        /// Metodo para invocar al servicio RestFull - Listar Especialidades
        /// </summary>
        /// <param name="objEnt" type="Ver">objEnt</param>
        /// <returns>Retorn el objeto JSON</returns>
        public async Task<List<VwEspecialidadMedicoJson>> ListadoEspecialidadAsync(VwEspecialidadMedicoJson objEnt)
        {
            // For idEspecialidad 7 the path ends in /salud/especialidadmedico/porespecialidad/7/.
            // The URI is built outside the try, so a null objEnt throws to the caller.
            string url = Constants.urlclinicacitas + urlInterno + objEnt.idEspecialidad.ToString()+"/";
            var uri = new Uri(string.Format(url, string.Empty));
            try
            {
                _wwEspecialidadMedicoJson = new List<VwEspecialidadMedicoJson>();
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    _wwEspecialidadMedicoJson = JsonConvert.DeserializeObject<List<VwEspecialidadMedicoJson>>(content, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    return _wwEspecialidadMedicoJson;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            // Both non-success statuses and caught exceptions end here, so callers must check for
            // null.
            return null;
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
