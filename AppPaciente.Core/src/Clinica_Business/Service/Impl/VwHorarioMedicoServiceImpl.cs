/*
 * Queries the clinic REST API for doctor schedules. listadoHorarioMedico posts a filter to the
 * available-schedule endpoint and returns a calendar resource. listadoMedicos posts the same kind
 * of filter to the doctor-card endpoint and returns a list of doctors. Both serialize the filter
 * to JSON and send it with the single HttpClient created per instance. They return null when the
 * server answers with an error status or the request throws. Dispose must come last because it
 * releases that shared client.
 */
using AppPaciente.Core.Clinica_Business.Service;
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class VwHorarioMedicoServiceImpl : VwHorarioMedicoService
    {
        public List<VwHorarioMedicoJson> vwHorarioMedicoJson { get; private set; }
        public static string urlInterno = "/salud/horariomedico/bloquehorario/fecha/";
        private readonly HttpClient client;
        /// <summary>
        /// The token is read only once, here, so an instance created before login sends no
        /// Authorization header even after a token is stored.
        /// </summary>
        public VwHorarioMedicoServiceImpl()
        {
            string token = (Application.Current.Properties.ContainsKey("token")) ? Application.Current.Properties["token"].ToString() : null;
            client = new HttpClient();
            client.MaxResponseContentBufferSize = 999956000;
            if (!string.IsNullOrEmpty(token))
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
        }

        /// <summary>
        /// Metodo para invocar al servicio RestFull - Horario medico disponible
        /// </summary>
        /// <param name="objEnt" type="Ver">objEnt</param>
        /// <returns>Retorn el objeto JSON</returns>
        public async Task<CalendarListResource> listadoHorarioMedico(VwHorarioMedicoFiltroJson objEnt)
        {
            CalendarListResource listadoEspecialidades = new CalendarListResource();
            string url = Constants.urlclinicacitas + "/salud/horariomedico/horariomedico/disponible";
            var uri = new Uri(string.Format(url, string.Empty));
            // Serialization and URI building sit outside the try, so their exceptions reach the
            // caller rather than producing null.
            string contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    // Unknown JSON members are skipped, JSON nulls leave property defaults in
                    // place, and untyped floating values are read as decimal instead of double.
                    listadoEspecialidades = JsonConvert.DeserializeObject<CalendarListResource>(content, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, MissingMemberHandling = MissingMemberHandling.Ignore, Formatting = Formatting.None, DateFormatHandling = DateFormatHandling.IsoDateFormat, FloatParseHandling = FloatParseHandling.Decimal });
                    return listadoEspecialidades;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            // Reached on a non-success status or on a caught exception, which is written only to
            // debug output.
            return null;
        }

        /// <summary>
        /// Follows the same request pattern as listadoHorarioMedico and differs only in endpoint
        /// and result type; null again means failure.
        /// </summary>
        public async Task<List<VwHorarioMedicoJson>> listadoMedicos(VwHorarioMedicoFiltroJson objEnt)
        {
            List<VwHorarioMedicoJson> listadoEspecialidades = new List<VwHorarioMedicoJson>();
            string url = Constants.urlclinicacitas + "/salud/medico/listar/medico/tarjeta";
            var uri = new Uri(string.Format(url, string.Empty));
            string contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    listadoEspecialidades = JsonConvert.DeserializeObject<List<VwHorarioMedicoJson>>(content, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, MissingMemberHandling = MissingMemberHandling.Ignore, Formatting = Formatting.None, DateFormatHandling = DateFormatHandling.IsoDateFormat, FloatParseHandling = FloatParseHandling.Decimal });
                    return listadoEspecialidades;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            return null;
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
