/*
 * Builds the prescription list for an outpatient consultation. The constructor creates an
 * HttpClient and adds a bearer token when one is stored in the app properties. listarReceta
 * ignores its argument and returns four fixed entries, which it also keeps in listaReceta. Dispose
 * releases the client.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Clinica_Business.Service;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class SSConsultaExternaRecetaServiceImpl : SSConsultaExternaRecetaService, IDisposable
    {
        public static string urlInterno = "/salud/horariomedico/horario/";

        private readonly HttpClient client;

        public List<SSConsultaExternaReceta> listaReceta { get; set; }

        /// <summary>
        /// The token is read only once, here. If the token is missing or empty, no Authorization
        /// header is set. A token stored later is not picked up by this instance.
        /// </summary>
        public SSConsultaExternaRecetaServiceImpl()
        {
            string token = (App.Current.Properties.ContainsKey("token")) ? App.Current.Properties["token"].ToString() : null;

            client = new HttpClient();
            // Responses larger than 999,956,000 bytes make buffered reads on this client fail.
            client.MaxResponseContentBufferSize = 999956000L;

            if (!String.IsNullOrEmpty(token))
            {
                // Pasar el token en la cabecera
                client.DefaultRequestHeaders.Authorization
                    = new System.Net.Http.Headers.AuthenticationHeaderValue(
                        "Bearer", token);
            }
        }

        public void Dispose()
        {
            client.Dispose();
        }

        /// <summary>
        /// Each call replaces listaReceta with a new list, so anyone holding the previous list
        /// keeps its old contents. There is no await, so the method runs synchronously and returns
        /// an already completed task. The last three entries all have idConsultaExterna "2".
        /// </summary>
        public async Task<List<SSConsultaExternaReceta>> listarReceta(SSConsultaExternaReceta obj)
        {

            listaReceta = new List<SSConsultaExternaReceta>();

            SSConsultaExternaReceta objConsulta = new SSConsultaExternaReceta();
            objConsulta.idConsultaExterna = "1";
            objConsulta.medicamento = "AMITRIPTILINA 25MG";
            objConsulta.tipoReceta = "";
            objConsulta.dosis = "2 veces días";
            objConsulta.cantidad = "25MG";

            listaReceta.Add(objConsulta );

            // A new instance is needed before each block. Reusing the same object would add one
            // reference four times, and every entry would show the last values set.
            objConsulta = new SSConsultaExternaReceta();
            objConsulta.idConsultaExterna = "2";
            objConsulta.medicamento = "BUPROPION 150MG";
            objConsulta.dosis = "2 veces días";
            objConsulta.cantidad = "150MG";
            objConsulta.tipoReceta = "";

            listaReceta.Add(objConsulta);

            objConsulta = new SSConsultaExternaReceta();
            objConsulta.idConsultaExterna = "2";
            objConsulta.medicamento = "CLORHIDRATO DE FLUOXETINA 20MG";
            objConsulta.dosis = "1 veces días";
            objConsulta.cantidad = "20MG";
            objConsulta.tipoReceta = "";

            listaReceta.Add(objConsulta);

            objConsulta = new SSConsultaExternaReceta();
            objConsulta.idConsultaExterna = "2";
            objConsulta.medicamento = "ESCITALOPRAM 10MG";
            objConsulta.dosis = "3 veces días";
            objConsulta.cantidad = "10MG";
            objConsulta.tipoReceta = "";

            listaReceta.Add(objConsulta);

            return listaReceta;
        }
    }
}
