/*
 * Wraps the clinic backend's person endpoints for the app. Each async method builds a URL from
 * Constants.urlclinicacitas, sends its argument through one shared HttpClient, and deserializes
 * the reply with Json.NET; the argument goes either into a GET path or query, or into a JSON POST
 * body. The client carries the bearer token that was in App.Current.Properties when the instance
 * was built, so a service created before login sends no Authorization header. On a non-success
 * status every network method returns null; on an exception most log it and return null, while
 * registrarPaciente and updatePersona rethrow. Dispose ends the client, after which no request can
 * succeed.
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
    /// <summary>
    /// Owns the HttpClient, so each instance needs disposing when no longer used.
    /// </summary>
    public class PersonamastServiceImpl : PersonamastService, IDisposable
    {
        /// <summary>
        /// These paths are public, static and writable, so changing one affects every instance and
        /// every later call that reads it.
        /// </summary>
        public static string urlInternoRegistra = "/salud/personamast/persona/registrar/";
        public static string urlInterno = "/salud/persona/persona/registrar/";

        public static string urlPersonaMast = "/salud/personamast/";
        public static string urlInternoNuevaPersona = "/login/registrarPersona/registrar/";
        /// <summary>
        /// personaBuscar appends its query pairs directly after this path, which is why it ends in
        /// '?'.
        /// </summary>
        public static string urlInternoPersona = "/salud/persona/buscar?";

        /// <summary>
        /// Created once per instance and reused by every request, so the Authorization header set
        /// in the constructor applies to all of them.
        /// </summary>
        private readonly HttpClient client;

        public PersonamastServiceImpl()
        {
            // Properties holds objects, so the token is converted to a string. With no "token" key
            // it stays null and the header below is skipped. The value is read only here, so a
            // token stored later needs a new instance.
            string token = (App.Current.Properties.ContainsKey("token")) ? App.Current.Properties["token"].ToString() : null;

            client = new HttpClient();
            // Caps how many bytes of a response body the client buffers. A larger body fails the
            // request with an exception raised inside the methods' try blocks.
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
        /// Holds the last result of personaBuscar, registrarPaciente or buscarPersonaId. Each of
        /// these first sets it to an empty object, so after a failed request it holds that empty
        /// object while the method returns null. Other methods declare locals with the same name
        /// and leave the property alone.
        /// </summary>
        public PersonamastJson personamastJson
        {
            get;
            private set;

        }

        public async Task<PersonamastJson> personaBuscar(PersonamastJson objEnt)
        {
            // Values are concatenated without URL encoding. For example, documento 12345678 and
            // persona 7 give base + "/salud/persona/buscar?documento=12345678&persona=7", and a
            // null documentoIdentidad becomes an empty value.
            string url = Constants.urlclinicacitas + urlInternoPersona + "documento="+ objEnt.documentoIdentidad + "&persona=" + objEnt.persona;
            // string.Format with string.Empty leaves the URL as built unless it contains braces.
            // This call and the Uri constructor run before the try, so their exceptions reach the
            // caller instead of being logged.
            var uri = new Uri(string.Format(url, string.Empty));

            try
            {
                personamastJson = new PersonamastJson();
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // NullValueHandling.Ignore keeps properties at their constructed defaults when
                    // the JSON carries null for them.
                    personamastJson = JsonConvert.DeserializeObject<PersonamastJson>(content
                       , new JsonSerializerSettings
                       {
                           NullValueHandling = NullValueHandling.Ignore
                       });
                    return personamastJson;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            // Reached on a non-success status such as 404, or after a logged exception, so callers
            // must test for null.
            return null;
        }

        public async Task<List<PersonamastJson>> buscarPersonaConHistorial(PersonamastJson objEnt)
        {
            // This empty list is never returned: success replaces it with the deserialized list,
            // and failure returns null.
            List<PersonamastJson> personamastJsonList = new List<PersonamastJson>();
            // Posts to the same endpoint, with the same body and settings, as
            // buscarPersonaSinHistorial, so both methods return the same result for the same
            // argument.
            string url = Constants.urlclinicacitas + "/login/obtenerPersona/buscar/listar";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);

            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // Formatting and DateFormatHandling only govern writing JSON. For this read,
                    // the settings that take effect ignore nulls and unknown members and read
                    // untyped floats as decimal.
                    personamastJsonList = JsonConvert.DeserializeObject<List<PersonamastJson>>(content
                        , new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            MissingMemberHandling = MissingMemberHandling.Ignore,
                            Formatting = Newtonsoft.Json.Formatting.None,
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                            FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                        });
                    return personamastJsonList;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            // Null, not an empty list, signals failure; an empty JSON array instead yields an
            // empty list.
            return null;
        }

        public async Task<List<PersonamastJson>> buscarPersonaSinHistorial(PersonamastJson objEnt)
        {
            List<PersonamastJson> personamastJson =new List<PersonamastJson>();
            string url = Constants.urlclinicacitas + "/login/obtenerPersona/buscar/listar";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {

                    var content = await response.Content.ReadAsStringAsync();
                    personamastJson = JsonConvert.DeserializeObject<List<PersonamastJson>>(content
                        , new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            MissingMemberHandling = MissingMemberHandling.Ignore,
                            Formatting = Newtonsoft.Json.Formatting.None,
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                            FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                        });
                    return personamastJson;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            return null;
        }

        public async Task<PersonamastJson> registraPariente(PersonaParentescoDTO objEnt)
        {
            PersonamastJson objPersona = new PersonamastJson();
            // Sends a PersonaParentescoDTO but reads the reply as a single PersonamastJson.
            string url = Constants.urlclinicacitas + "/salud/personaparentesco/guardarmasivoApp";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);

            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    objPersona = JsonConvert.DeserializeObject<PersonamastJson>(content
                        , new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            MissingMemberHandling = MissingMemberHandling.Ignore,
                            Formatting = Newtonsoft.Json.Formatting.None,
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                            FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                        });
                    return objPersona;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            return null;
        }

        public async Task<PersonamastJson> validarPariente(VwCwPersonaParentescoJson objEnt)
        {
            PersonamastJson objPersona = new PersonamastJson();
            // Same request pattern as registraPariente, with a VwCwPersonaParentescoJson body and
            // a PersonamastJson reply.
            string url = Constants.urlclinicacitas + "/salud/personaparentesco/validar/titular";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);

            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    objPersona = JsonConvert.DeserializeObject<PersonamastJson>(content
                        , new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            MissingMemberHandling = MissingMemberHandling.Ignore,
                            Formatting = Newtonsoft.Json.Formatting.None,
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                            FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                        });
                    return objPersona;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            return null;
        }

        public async Task<PersonamastJson> registraUsuarioSinHC(PersonamastJson objEnt)
        {
            // Mutates the caller's object before serializing. The copied value goes into the
            // posted JSON and stays on objEnt even if the request fails.
            objEnt.fechaNacimientoTXT = objEnt.fechaNacimiento;
            // A local that shadows the personamastJson property, so this method leaves the
            // property unchanged.
            PersonamastJson personamastJson = new PersonamastJson();
            string url = Constants.urlclinicacitas + "/login/guardar/usuario";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);

            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    personamastJson = JsonConvert.DeserializeObject<PersonamastJson>(content
                        , new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            MissingMemberHandling = MissingMemberHandling.Ignore,
                            Formatting = Newtonsoft.Json.Formatting.None,
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                            FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                        });
                    return personamastJson;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            return null;
        }

        //Metodo de registro de paciente
        public async Task<PersonamastJson> registrarPaciente(PersonamastJson objEnt)
        {
            // Sets the shared property before the request, so a failure leaves it as an empty
            // object.
            personamastJson = new PersonamastJson();
            string url = Constants.urlclinicacitas + "/salud/persona/persona/i/";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);

            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    personamastJson = JsonConvert.DeserializeObject<PersonamastJson>(content
                        , new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            MissingMemberHandling = MissingMemberHandling.Ignore,
                            Formatting = Newtonsoft.Json.Formatting.None,
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                            FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                        });
                    return personamastJson;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
                // Rethrows after logging while keeping the original stack trace, so network and
                // parse errors reach the caller. Only a non-success status yields null here.
                throw;
            }
            return null;
        }


        public void Dispose()
        {
            // After this, every request raises ObjectDisposedException inside the try blocks. Most
            // methods then return null, while registrarPaciente and updatePersona rethrow it.
            client.Dispose();
        }

        /// <summary>
        /// Returns a fixed list built anew on each call. obj is ignored, no request is made, and
        /// with no await the Task completes synchronously.
        /// </summary>
        public async Task<List<Documentos>> tipoDocumentos(Documentos obj)
        {
            List<Documentos> tipoDocumento = new List<Documentos>();

            // codigo and tipodocumento match for the first two entries but differ for the third
            // ("O" against "OTROS"), so the value depends on which field a caller reads.
            List<Documentos> id = new List<Documentos>()
            {
                new Documentos() { codigo = "D", tipodocumento = "D", descripcion = "DNI" },
                new Documentos() { codigo = "CE", tipodocumento = "CE", descripcion= "CE" },
                new Documentos() { codigo = "O", tipodocumento = "OTROS", descripcion= "OTROS" }
            };
            tipoDocumento = id;
            return tipoDocumento;
        }

        public async Task<PersonamastJson> buscarPersonaId(PersonamastJson objEnt)
        {
            // objEnt.persona becomes a path segment; for example, persona 42 gives base +
            // "/salud/persona/persona/42/". A null objEnt throws here, before the try.
            string url = Constants.urlclinicacitas + "/salud/persona/persona/"+ objEnt.persona + "/";
            var uri = new Uri(string.Format(url, string.Empty));

            try
            {
                personamastJson = new PersonamastJson();
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    personamastJson = JsonConvert.DeserializeObject<PersonamastJson>(content
                        , new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore
                        });
                    return personamastJson;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
            }
            return null
                ;
        }

        public async Task<PersonamastJson> updatePersona(PersonamastJson objEnt)
        {
            // A local that shadows the property, so updates never change personamastJson.
            PersonamastJson personamastJson = new PersonamastJson();
            string url = Constants.urlclinicacitas + "/salud/persona/persona/u";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {

                    var content = await response.Content.ReadAsStringAsync();
                    personamastJson = JsonConvert.DeserializeObject<PersonamastJson>(content
                        , new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Ignore,
                            MissingMemberHandling = MissingMemberHandling.Ignore,
                            Formatting = Newtonsoft.Json.Formatting.None,
                            DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                            FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                        });
                    return personamastJson;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
                // As in registrarPaciente, exceptions propagate to the caller, while a non-success
                // status returns null.
                throw;
            }
            return null;
        }
    }
}
