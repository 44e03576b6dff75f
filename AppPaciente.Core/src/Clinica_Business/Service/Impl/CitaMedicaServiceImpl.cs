/*
 * Wraps the clinic's appointment REST endpoints: each public method builds an absolute URL from
 * Constants.urlclinicacitas plus a fixed path (sometimes with an id appended), sends a GET or a
 * JSON POST, and deserializes the reply with Newtonsoft.Json into the domain types. Two HttpClient
 * instances are created once in the constructor and shared by every call. One carries a Bearer
 * token read from the application properties. The other sends no Authorization header and is used
 * only by obtenerPagoVisa. Each method turns a non-success status, or any exception raised inside
 * its try block, into a null result and writes the exception message to the debug output. The
 * assembly attribute registers the class with Xamarin.Forms DependencyService, and Dispose
 * releases both clients.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Dependency(typeof(AppPaciente.Core.Clinica_Business.Service.Impl.CitaMedicaServiceImpl))]
namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    /// <summary>
    /// An instance owns both HttpClient objects for its whole lifetime, so it must be disposed to
    /// release them; no method creates or replaces a client after construction.
    /// </summary>
    public class CitaMedicaServiceImpl : CitaMedicaService, IDisposable
    {
        public static string urlInterno = "/salud/cita/reserva/horario";
        /// <summary>
        /// Shared by every method except obtenerPagoVisa; its default headers are set only in the
        /// constructor, before any request is sent, so concurrent calls all see the same
        /// Authorization value.
        /// </summary>
        private readonly HttpClient client;
        /// <summary>
        /// Never receives an Authorization header, so requests sent through it are anonymous
        /// regardless of login state.
        /// </summary>
        private readonly HttpClient clientSinToken;
        public VwHorarioMedicoJson _bloqueHorario { get; private set; }
        public CitaMedicaServiceImpl()
        {
            // The token is read only here, once per instance; if the key is absent the value is
            // null, otherwise it is the stored object's ToString, and a token saved later is not
            // picked up by this instance.
            var token = Application.Current.Properties.ContainsKey("token") ? Application.Current.Properties["token"].ToString() : null;
            client = new HttpClient();
            // The limit is in bytes and applies to buffered response bodies; a larger reply makes
            // the request or read throw inside the methods' try blocks, which then return null.
            client.MaxResponseContentBufferSize = 999956000;
            clientSinToken = new HttpClient();
            clientSinToken.MaxResponseContentBufferSize = 999956000;
            // An empty or missing token leaves the client without any Authorization header rather
            // than sending "Bearer" with an empty credential; endpoints that require it will then
            // answer with a non-success status, which the methods turn into null.
            if (!String.IsNullOrEmpty(token))
            {
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            }
        }
        /// <summary>
        /// Sends a GET with the person id as the last path segment, e.g. idPersona 57 becomes base
        /// + "/salud/miscitas/obtenerCitaTele/57"; a success body of JSON null deserializes to
        /// null, so the caller gets null on success as well as on failure.
        /// </summary>
        public async Task<VwCitaMedicaJson> obteberCitaPoliTelemedicina(int idPersona)
        {
            // The pre-built instance is only a placeholder: it is overwritten on success, and
            // every failure path returns null instead of it.
            VwCitaMedicaJson listadoHistorial = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/miscitas/obtenerCitaTele/" + idPersona.ToString();
            // The URL has no format placeholders, so string.Format returns it unchanged; both this
            // call and the Uri constructor sit outside the try, so a malformed base URL throws
            // straight to the caller instead of yielding null.
            var uri = new Uri(string.Format(url, string.Empty));
            try
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // On reading, MissingMemberHandling.Ignore lets extra server fields pass
                    // without error and NullValueHandling.Ignore leaves a property at its default
                    // where the JSON holds null; Formatting and DateFormatHandling govern only
                    // writing, so they have no effect here.
                    listadoHistorial = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                // Network errors, timeouts surfacing as TaskCanceledException and JSON parse
                // errors all end here, so callers cannot tell them apart from a non-success
                // status; both produce null.
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            // Also reached when the status is not 2xx, e.g. a 401 when the token is absent or
            // rejected.
            return null;
        }
        /// <summary>
        /// Same request shape as obteberCitaPoliTelemedicina but against the enviarPrimerCorreo
        /// path, still as a GET with the id in the path; obtenerPersonaVezEmail sends the same
        /// request with the id taken from personaReservo.
        /// </summary>
        public async Task<VwCitaMedicaJson> enviarCorreoPoliTelePrimero(int idPersona)
        {
            VwCitaMedicaJson listadoHistorial = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/agendarcita/enviarPrimerCorreo/" + idPersona.ToString();
            var uri = new Uri(string.Format(url, string.Empty));
            try
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoHistorial = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Posts objEnt as the JSON body, serialized with Newtonsoft's default settings, so null
        /// properties are written as JSON null; the reply must be a JSON array, and a JSON object
        /// instead throws a serialization error, which is caught and yields null.
        /// </summary>
        public async Task<List<VwCitaMedicaJson>> listarHistorialPag(VwCitaMedicaJson objEnt)
        {
            List<VwCitaMedicaJson> listadoHistorial = new List<VwCitaMedicaJson>();
            List<VwCitaMedicaJson> listadoHistorialNueva = new List<VwCitaMedicaJson>();
            VwCitaMedicaJson objNuevo = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/miscitas/listar/historial/pag";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                // StringContent with Encoding.UTF8 and "application/json" sends the header
                // Content-Type: application/json; charset=utf-8.
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoHistorial = JsonConvert.DeserializeObject<List<VwCitaMedicaJson>>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });

                    // An empty JSON array gives an empty list, which callers can tell apart from
                    // the null returned on failure.
                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Posts to the miscitas paging endpoint and returns the items exactly as deserialized,
        /// without the string4 date text that listarHistorial adds.
        /// </summary>
        public async Task<List<VwCitaMedicaJson>> listarMisHistorial(VwCitaMedicaJson objEnt)
        {
            List<VwCitaMedicaJson> listadoHistorial = new List<VwCitaMedicaJson>();
            List<VwCitaMedicaJson> listadoHistorialNueva = new List<VwCitaMedicaJson>();
            VwCitaMedicaJson objNuevo = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/miscitas/listar/miscitas/pag";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoHistorial = JsonConvert.DeserializeObject<List<VwCitaMedicaJson>>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });

                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Takes no input and sends a GET to a fixed path; the reply is read as a single
        /// ModelMensajeJson, or null on any failure.
        /// </summary>
        public async Task<ModelMensajeJson> mensajeCliInfoAnulacion()
        {
            ModelMensajeJson listadoHistorial = new ModelMensajeJson();
            string url = Constants.urlclinicacitas + "/salud/mensaje/clinica/citas/anular";
            var uri = new Uri(string.Format(url, string.Empty));
            try
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoHistorial = JsonConvert.DeserializeObject<ModelMensajeJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Posts the whole appointment object and returns the server's reply object; the result
        /// reflects only what the server sends back, and objEnt itself is not modified.
        /// </summary>
        public async Task<VwCitaMedicaJson> anularCitaParentesco(VwCitaMedicaJson objEnt)
        {
            VwCitaMedicaJson listadoHistorial = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/anularcita/parentesco/anularcita";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoHistorial = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Identical to anularCitaParentesco except that the path ends in "/any"; the body and
        /// response handling are the same.
        /// </summary>
        public async Task<VwCitaMedicaJson> anularCitaParentescoAny(VwCitaMedicaJson objEnt)
        {
            VwCitaMedicaJson listadoHistorial = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/anularcita/parentesco/anularcita/any";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoHistorial = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Only idCita is used to build the URL, e.g. idCita 1203 gives ".../salud/cita/id/1203";
        /// the GET carries no body, and a null objEnt throws NullReferenceException before the try,
        /// so that exception reaches the caller.
        /// </summary>
        public async Task<VwCitaMedicaJson> obtenerCita(VwCitaMedicaJson objEnt)
        {
            VwCitaMedicaJson entidadCita = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/cita/id/" + objEnt.idCita.ToString();
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    entidadCita = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return entidadCita;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// The path segments after "buscar" are sent exactly as written; the reply is read as a
        /// single ParametroMast, or null on any failure.
        /// </summary>
        public async Task<ParametroMast> obtenerReloj()
        {
            ParametroMast entidadCita = new ParametroMast();
            string url = Constants.urlclinicacitas + "/ispring/parametros/buscar/RELOJRES/999999/CW";
            var uri = new Uri(string.Format(url, string.Empty));
            try
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    entidadCita = JsonConvert.DeserializeObject<ParametroMast>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return entidadCita;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Posts to the same URL with the same serialized body as anularCitaParentesco, so for the
        /// same objEnt the two methods send identical requests.
        /// </summary>
        public async Task<VwCitaMedicaJson> anularCita(VwCitaMedicaJson objEnt)
        {
            VwCitaMedicaJson listadoHistorial = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/anularcita/parentesco/anularcita";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoHistorial = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Sends the same POST to the same endpoint as listarMisHistorial and returns the same
        /// list.
        /// </summary>
        public async Task<List<VwCitaMedicaJson>> listarMisHistorialxx(VwCitaMedicaJson objEnt)
        {
            List<VwCitaMedicaJson> listadoHistorial = new List<VwCitaMedicaJson>();
            List<VwCitaMedicaJson> listadoHistorialNueva = new List<VwCitaMedicaJson>();
            VwCitaMedicaJson objNuevo = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/miscitas/listar/miscitas/pag";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoHistorial = JsonConvert.DeserializeObject<List<VwCitaMedicaJson>>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });

                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Posts the filter object, then gives each returned appointment a display text in string4
        /// built from its fechaCita; a failure while formatting any single item discards the whole
        /// list.
        /// </summary>
        public async Task<List<VwCitaMedicaJson>> listarHistorial(VwCitaMedicaJson objEnt)
        {
            List<VwCitaMedicaJson> listadoHistorial = new List<VwCitaMedicaJson>();
            List<VwCitaMedicaJson> listadoHistorialNueva = new List<VwCitaMedicaJson>();
            VwCitaMedicaJson objNuevo = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/cita/parentesco/historial/listar/pag";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoHistorial = JsonConvert.DeserializeObject<List<VwCitaMedicaJson>>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });

                    //SI aqui entrega null, entonces es por que no tiene el datetim en este idioma
                    //Ya que se esta convirtiendo la fecha
                    foreach (VwCitaMedicaJson nameGroup in listadoHistorial)
                    {
                        // objNuevo is a reference to the element itself, not a copy, so setting
                        // string4 below changes the item inside listadoHistorial; this is why the
                        // list returned at the end carries the formatted dates.
                        objNuevo = nameGroup;
                        // fechaCita is concatenated as text into a quoted JSON string in the
                        // "/Date(...)/" form, e.g. 1600000000000 becomes
                        // "\"/Date(1600000000000)/\"", with the outer quotes needed so the reader
                        // sees a string token.
                        string stringDateOne = "\"/Date(" + nameGroup.fechaCita + ")/\"";
                        // A new options object is built per element; without the added
                        // DateTimeConverter, System.Text.Json's default DateTime reading accepts
                        // only ISO 8601 text and would throw on this form.
                        JsonSerializerOptions deserializeOptions = new JsonSerializerOptions();
                        deserializeOptions.Converters.Add(new DateTimeConverter());
                        // Any exception here, for example when fechaCita produces text the
                        // converter rejects, jumps to the catch and the method returns null for
                        // the whole list.
                        DateTime dateTime1 = System.Text.Json.JsonSerializer.Deserialize<DateTime>(stringDateOne, deserializeOptions);
                        // "HH" is the 24-hour clock and "tt" appends the es-ES AM/PM designator,
                        // which ToUpper then capitalizes; e.g. a DateTime of 5 March 2021 14:07
                        // becomes "05/03/2021 14:07" followed by that designator.
                        objNuevo.string4 = dateTime1.ToString("dd/MM/yyyy HH:mm tt", System.Globalization.CultureInfo.CreateSpecificCulture("es-ES")).ToUpper();
                        // listadoHistorialNueva ends up holding the same references as
                        // listadoHistorial, so both lists see the same updated items.
                        listadoHistorialNueva.Add(objNuevo);
                    }
                    // Returns the deserialized list itself, whose elements now carry string4; an
                    // empty array skips the loop and comes back as an empty list.
                    return listadoHistorial;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Posts the selected BloqueHorario as JSON and returns the server's ModelMensajeJson
        /// reply, or null when the status is not 2xx or anything throws.
        /// </summary>
        public async Task<ModelMensajeJson> agendarHorario(BloqueHorario objEnt)
        {
            ModelMensajeJson listadoEspecialidades = new ModelMensajeJson();
            string url = Constants.urlclinicacitas + "/salud/agendarcita/agendar";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoEspecialidades = JsonConvert.DeserializeObject<ModelMensajeJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoEspecialidades;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Same request and response handling as agendarHorario, sent to the agendarTeleconsulta
        /// path.
        /// </summary>
        public async Task<ModelMensajeJson> agendarHorarioTeleconsulta(BloqueHorario objEnt)
        {
            ModelMensajeJson listadoEspecialidades = new ModelMensajeJson();
            string url = Constants.urlclinicacitas + "/salud/agendarcita/agendarTeleconsulta";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoEspecialidades = JsonConvert.DeserializeObject<ModelMensajeJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoEspecialidades;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Posts the appointment to a URL that ends with a trailing slash, which is sent exactly as
        /// typed; the reply is read back as a VwCitaMedicaJson.
        /// </summary>
        public async Task<VwCitaMedicaJson> obtenerPagoSinSeguro(VwCitaMedicaJson objEnt)
        {
            VwCitaMedicaJson listadoEspecialidades = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/cita/obtenerPagoSinSeguro/";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);//VwCitaMedicaJson
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoEspecialidades = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoEspecialidades;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Posts the appointment as JSON and reads back a VwCitaMedicaJson through the client that
        /// never carries the Bearer token.
        /// </summary>
        public async Task<VwCitaMedicaJson> obtenerPagoVisa(VwCitaMedicaJson objEnt)
        {
            VwCitaMedicaJson listadoEspecialidades = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/pago/transaccion/appvisa/";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);//VwCitaMedicaJson
            try
            {
                // clientSinToken is used here, so no Authorization header is sent even when the
                // user is logged in.
                var response = await clientSinToken.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoEspecialidades = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return listadoEspecialidades;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// The server answers with an array of PacienteSitesDTO; only the first element is
        /// returned, and any further elements are dropped.
        /// </summary>
        public async Task<PacienteSitesDTO> obtenerPagoConSeguro(PacienteSites objEnt)
        {
            List<PacienteSitesDTO> listadoEspecialidades = new List<PacienteSitesDTO>();
            PacienteSitesDTO EntidadSitted = null;
            string url = Constants.urlclinicacitas + "/sitessalud/consultasegurado/consulta/lista";
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);//PacienteSites
            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    listadoEspecialidades = JsonConvert.DeserializeObject<List<PacienteSitesDTO>>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    // The null check covers a body of JSON null and the count check covers an
                    // empty array; both yield null, the same value as a failed request.
                    if (listadoEspecialidades != null && listadoEspecialidades.Count > 0)
                        EntidadSitted = listadoEspecialidades[0];
                    return EntidadSitted;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Sends the same GET as obteberCitaPoliTelemedicina, with the id taken from
        /// objEnt.personaReservo; a null objEnt throws before the try and reaches the caller.
        /// </summary>
        public async Task<VwCitaMedicaJson> obtenerPersonaVez(VwCitaMedicaJson objEnt)
        {
            VwCitaMedicaJson entidadCita = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/miscitas/obtenerCitaTele/" + objEnt.personaReservo.ToString();
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    entidadCita = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return entidadCita;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Sends the same GET as enviarCorreoPoliTelePrimero, with the id taken from
        /// objEnt.personaReservo; the serialized body is not sent.
        /// </summary>
        public async Task<VwCitaMedicaJson> obtenerPersonaVezEmail(VwCitaMedicaJson objEnt)
        {
            VwCitaMedicaJson entidadCita = new VwCitaMedicaJson();
            string url = Constants.urlclinicacitas + "/salud/agendarcita/enviarPrimerCorreo/"+ objEnt.personaReservo.ToString();
            var uri = new Uri(string.Format(url, string.Empty));
            var contentBody = JsonConvert.SerializeObject(objEnt);
            try
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    entidadCita = JsonConvert.DeserializeObject<VwCitaMedicaJson>(content, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
                        FloatParseHandling = FloatParseHandling.Double
                    });
                    return entidadCita;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }
        /// <summary>
        /// After this, requests on either client throw ObjectDisposedException inside the methods'
        /// try blocks, so later calls return null instead of failing loudly.
        /// </summary>
        public void Dispose()
        {
            client.Dispose();
            clientSinToken.Dispose();
        }
    }


}
