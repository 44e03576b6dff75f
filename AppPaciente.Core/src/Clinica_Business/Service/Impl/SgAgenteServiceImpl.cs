/*
 * Validates an agent login. It posts the credentials as JSON to Constants.urlclinica plus the
 * login path, using a bearer token from the app properties when present. The reply is deserialized
 * into SgAgenteJson, which is both stored in sgAgenteJson and returned. guardarSsAgente always
 * returns 0, and listar always returns a completed task holding null.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Clinica_Business.Service;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net;
using Xamarin.Forms;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class SgAgenteServiceImpl : SgAgenteService, IDisposable
    {
        public static string urlInterno = "/salud/agente/login/";

        private readonly HttpClient client;

        public SgAgenteServiceImpl()
        {
            string token = (App.Current.Properties.ContainsKey("token")) ? App.Current.Properties["token"].ToString() : null;

            client = new HttpClient();
            client.MaxResponseContentBufferSize = 999956000L;

            if (!String.IsNullOrEmpty(token))
            {
                // Pasar el token en la cabecera
                client.DefaultRequestHeaders.Authorization
                    = new System.Net.Http.Headers.AuthenticationHeaderValue(
                        "Bearer", token);
            }
        }

        /// <summary>
        /// Holds the result of the last validarLoginAsync call. It is reset to an empty object
        /// before each request. After a non-success status it stays empty even though the method
        /// returns null.
        /// </summary>
        public SgAgenteJson sgAgenteJson
        {
            get;
            private set;

        }
        public int guardarSsAgente(SgAgenteJson objSgAgenteJson)
        {
            return 0;
        }

        public Task<List<SgAgenteJson>> listar(SgAgenteJson obj)
        {
            return Task.FromResult<List<SgAgenteJson>>(null);
        }

        public async Task<SgAgenteJson> validarLoginAsync(SgAgenteJson objEnt)
        {
            string url = Constants.urlclinica + urlInterno;
            // string.Format replaces any {0} in the URL with an empty string. A stray brace in the
            // URL would throw FormatException here, before the try block.
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);

            try
            {
                sgAgenteJson = new SgAgenteJson();

                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // With NullValueHandling.Ignore, JSON nulls are skipped, so those properties
                    // keep their constructor defaults.
                    sgAgenteJson = JsonConvert.DeserializeObject<SgAgenteJson>(content, 
                        new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                        });
                    return sgAgenteJson;

                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown. Network and JSON failures therefore
                // reach the caller, and only a non-success status produces null.
                Debug.WriteLine(@"ERROR {0}", ex.Message);
                throw;
            }
            return null;
        }

        public void Dispose()
        {
            client.Dispose();
        }

    }

}
