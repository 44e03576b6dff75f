/*
 * Lists and deletes a person's family relations through the clinic API, using an HttpClient that
 * carries the stored Bearer token. listar posts the filter as JSON, fills in a default photo for
 * relatives without one, and turns an expired-session reply into an exception. eliminar sends a
 * DELETE built from the person and the relation type, and wraps the returned integer in a result
 * object. The token is read once in the constructor, so a new instance is needed to use a newer
 * token. Dispose releases the client, after which no request can be sent.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Security.Principal;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class CwPersonaParentescoServiceImpl : CwPersonaParentescoService, IDisposable
    {
        private readonly HttpClient client;

   

        public CwPersonaParentescoServiceImpl()
        {
            //recupero el token desde la memoria
            string accessToken = Application.Current.Properties.ContainsKey("token")
            ? Application.Current.Properties["token"].ToString()
            : null;

            
            client = new HttpClient();
            client.MaxResponseContentBufferSize = 999956000;
            // si hay token envialo en la cabecera de las solicitudes http
            if (!string.IsNullOrEmpty(accessToken))
           {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            }
            
        }

        

        /// <summary>
        /// Returns the list of relatives on a success status, or an empty list if the body is JSON
        /// null. Throws on network errors or on a session-expired reply, and returns null for any
        /// other error status.
        /// </summary>
        public async Task<List<VwCwPersonaParentescoJson>> listar(VwCwPersonaParentescoEnvio objEnt)
        {
            List<VwCwPersonaParentescoJson> listaParientes = new List<VwCwPersonaParentescoJson>();
            List<VwCwPersonaParentescoJson> listaParientesNueva = new List<VwCwPersonaParentescoJson>();
            List<VwCwPersonaParentescoJson> listaParientesNuevaOrder = new List<VwCwPersonaParentescoJson>();

            string url = Constants.urlclinicacitas + "/salud/personaparentesco/listar";
            // The URL has no format placeholders, so string.Format returns it unchanged.
            Uri uri = new Uri(string.Format(url, string.Empty));
            // segur que obtenías headers correctamente:
            if (client.DefaultRequestHeaders.Authorization != null)
            {
                // Only the scheme is logged, not the token itself.
                Debug.WriteLine("[Authorization] Enviado: " + client.DefaultRequestHeaders.Authorization.Scheme);
            }
            else
            {
                Debug.WriteLine("[Authorization] No se envió ningún token.");
            }

            var contentBody = Newtonsoft.Json.JsonConvert.SerializeObject(objEnt);
            try
            {

                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                var content = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    listaParientes = Newtonsoft.Json.JsonConvert.DeserializeObject<List<VwCwPersonaParentescoJson>>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Formatting.None,
                        DateFormatHandling = DateFormatHandling.IsoDateFormat,
                        FloatParseHandling = FloatParseHandling.Decimal
                    });


                    if (listaParientes != null)
                    {
                        foreach (var element in listaParientes)
                        {
                            // A missing or empty photo is replaced by a default chosen by sex: "M"
                            // gets the male image, and any other value, null included, gets the
                            // female one.
                            if (element.imgBase64 == null || element.imgBase64.Length == 0)
                            {
                                element.imgBase64 = element.sexo == "M"
                                    ? Constants.fotoMasculino
                                    : Constants.fotoFeminino;
                            }
                            listaParientesNueva.Add(element);
                        }
                    }
                    return listaParientesNueva;
                }
                else
                {
                    // An error body that contains "JWT expired" or "Access Denied" becomes a
                    // session-expired exception with a message for the user, which the catch below
                    // passes on to the caller. Any other error body falls through to return null.
                    if (content.Contains("JWT expired") || content.Contains("Access Denied"))
                    { throw new Exception("Tu sesión ha expirado. Por favor, vuelve a iniciar sesión."); }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return null;
        }

        public async Task<VwCwPersonaParentescoJson> eliminar(PersonaParentescoDTO objEnt)
        {
            VwCwPersonaParentescoJson personamast = new VwCwPersonaParentescoJson();
            // objVwPerParentesco is dereferenced before the try, so if it is null the
            // NullReferenceException reaches the caller instead of being logged.
            string url = Constants.urlclinicacitas + "/salud/personaparentesco/eliminarmasivo/" + objEnt.objVwPerParentesco.persona.ToString() + "/" + objEnt.objVwPerParentesco.tipoparentesco;
            Uri uri = new Uri(string.Format(url, string.Empty));

            try
            {

                var response = await client.DeleteAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // The body is expected to be a bare integer, which is stored as text in
                    // estadoPersona. Any failure, including a body that is not an integer, is
                    // logged and gives null.
                    var personamastJson = Newtonsoft.Json.JsonConvert.DeserializeObject<int>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    });
                    personamast.estadoPersona = personamastJson.ToString();
                    return personamast;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }

            return null;
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
