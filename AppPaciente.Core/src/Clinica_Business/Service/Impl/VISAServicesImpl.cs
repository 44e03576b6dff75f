using AppPaciente.Core.Clinica_Persistence.Domain;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    // Llamadas a la pasarela VISA (sin el token de la clínica).
    public class VISAServicesImpl : VISAService
    {
        private readonly HttpClient client = new HttpClient();
        private static bool modoPrueba => Constants.visaModoPrueba.Equals("S");

        public Task<CredentialResponseModel> AuthorizeCredential() => AuthorizeCredential(Constants.visaClinicaOPoclinica.Equals("C") ? "0001" : "0002");

        public Task<CredentialResponseModel> AuthorizeCredential(string sucursal)
        {
            string usuario = modoPrueba ? Constants.pruebaVisaUsuario : sucursal.Equals("0001") ? Constants.clinicaaVisaUsuario : Constants.policlinicaVisaUsuario;
            string clave = modoPrueba ? Constants.pruebaVisaClave : sucursal.Equals("0001") ? Constants.clinicaVisaClave : Constants.policlinicaVisaClave;
            return Enviar<CredentialResponseModel>(modoPrueba ? Constants.pruebaUrlVisaSeguridad : Constants.produccionUrlVisaSeguridad,
                "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + clave)), null);
        }

        public Task<SessionResponseModel> AuthorizeSession(long merchantId, string accessToken, string amount, string correo, string persona, string documento)
        {
            var obj = new SessionRequestModel
            {
                channel = "mobile",
                amount = amount,
                antifraud = new Antifraud { merchantDefineData = new MerchantDefineData { MDD4 = correo, MDD21 = "2", MDD32 = persona, MDD33 = "DNI", MDD34 = documento, MDD75 = "Registrado", MDD77 = "3" } }
            };
            string host = modoPrueba ? Constants.pruebaUrlVisaPostCompra : Constants.produccionUrlVisaPostCompra;
            return Enviar<SessionResponseModel>(Constants.protocoloVisa + host + "api.ecommerce/v2/ecommerce/token/session/" + merchantId, accessToken, obj);
        }

        private async Task<T> Enviar<T>(string url, string authorization, object objEnt)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Headers.TryAddWithoutValidation("Authorization", authorization);
            request.Content = new StringContent(objEnt == null ? string.Empty : JsonConvert.SerializeObject(objEnt), Encoding.UTF8, "application/json");
            try
            {
                var response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<T>(content, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return default(T);
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
