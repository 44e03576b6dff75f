/*
 * Talks to the clinic login API: it validates credentials, stores the session token, requests
 * password recovery, registers patients, searches requisitions and validates clinical histories,
 * all as JSON over one HttpClient. The constructor attaches the token saved in the application
 * properties as a Bearer header. autenticarUsuarioToken writes that token after a successful
 * login, so only service instances created after that point send it. Except for registrarPaciente,
 * which rethrows exceptions, the request methods log failures and return null.
 * buscarRequisicionAsync and validarHistorialClinico also keep their last result in public
 * properties.
 */
using AppPaciente.Clinica_Persistence.Domain;
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using Xamarin.Forms;

namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class CwUsuarioServiceImpl : CwUsuarioService
    {
        private readonly HttpClient client;

        public static string urlInternoDetalle = "/ordenservicio/listadetalle/";
        /// <summary>
        /// Path used by buscarRequisicionAsync, which appends the person id and sends the request
        /// to Constants.urlclinica rather than urlclinicacitas.
        /// </summary>
        public static string urlInterno = "/requisicion/buscar/";
        public static string urlInternoDell = "/requisicion/detalle/";
        /// <summary>
        /// Prefix shared by the login, patient registration and clinical history validation
        /// endpoints.
        /// </summary>
        public static string urlUsuario = "/login/";
        public static string urlRQguardar = "/requisicion/guardar/";

        public CwUsuarioServiceImpl()
        {
            // recupero el token desde la memoria
            string accessToken = Application.Current.Properties.ContainsKey("token")
            ? Application.Current.Properties["token"].ToString()
            : null;

            client = new HttpClient();
            client.MaxResponseContentBufferSize = 999956000;
            // si hay token envialo en la cabecera de las solicitudes http
            if (!string.IsNullOrEmpty(accessToken))
            {
                // With no stored token, as before the first login, requests go out without an
                // Authorization header.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            }
            
        }

        /// <summary>
        /// Posts the credentials. When the reply's string1 is "OK" and the response has an
        /// Authorization header, the first value of that header is stored as the session token.
        /// Example: a header "Bearer abc" is saved as "abc", and a value without the prefix is
        /// saved as it is. The token is persisted but is not added to this instance's client.
        /// </summary>
        public async Task<CwUsuarioJson> autenticarUsuarioToken(CwUsuarioJson obj)
        {

            // string.Format has no placeholders to fill, so the URL stays
            // Constants.urlclinicacitas + "/login/validarLogin".
            string url = Constants.urlclinicacitas + urlUsuario + "validarLogin";
            Uri uri = new Uri(string.Format(url, string.Empty));
            // An anonymous object maps usuario and clave to the JSON names username and password.
            var cab = new
            {
                username = obj.usuario,
                password = obj.clave
            };

            var contentBody = Newtonsoft.Json.JsonConvert.SerializeObject(cab);
            try
            {
                CwUsuarioJson _usuario = new CwUsuarioJson();
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    _usuario = Newtonsoft.Json.JsonConvert.DeserializeObject<CwUsuarioJson>(content, new Newtonsoft.Json.JsonSerializerSettings
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                        MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                        FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                    });
                    // A JSON null body or a null string1 throws here, and the catch turns that
                    // into a null return.
                    if (_usuario.string1.Equals("OK"))
                    {
                        // Without the header, or when its first value is empty, the login result
                        // is still returned, no token is saved and any token stored earlier stays
                        // in place.
                        if (response.Headers.Contains("Authorization"))
                        {
                            var authHeaderValues = response.Headers.GetValues("Authorization");
                            var token = authHeaderValues.FirstOrDefault();
                            if (!string.IsNullOrEmpty(token))
                            {
                                // el backend envía "Bearer eyJ..." → extraemos sólo el JWT
                                const string prefix = "Bearer ";
                                // The prefix is matched without regard to case, so "bearer " is
                                // removed too. The constructors add the "Bearer" scheme back when
                                // they build the header.
                                if (token.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                                    token = token.Substring(prefix.Length);

                                // guardamos el token pelado
                                Application.Current.Properties["token"] = token;
                                // Writes the properties to storage so the token is still there
                                // after the app restarts.
                                await Application.Current.SavePropertiesAsync();
                            }
                        }

                    }
                    return _usuario;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }

            return null;

        }
        /// <summary>
        /// Sends the same login request as autenticarUsuarioToken, but returns the reply without
        /// checking string1 or touching the stored token. A non-success status or an exception
        /// gives null.
        /// </summary>
        public async Task<CwUsuarioJson> autenticarUsuario(CwUsuarioJson obj)
        {

            string url = Constants.urlclinicacitas + urlUsuario + "validarLogin";
            Uri uri = new Uri(string.Format(url, string.Empty));
            var cab = new
            {
                username = obj.usuario,
                password = obj.clave
            };

            var contentBody = Newtonsoft.Json.JsonConvert.SerializeObject(cab);
            try
            {
                CwUsuarioJson _usuario = new CwUsuarioJson();
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    _usuario = Newtonsoft.Json.JsonConvert.DeserializeObject<CwUsuarioJson>(content, new Newtonsoft.Json.JsonSerializerSettings
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                        MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                        FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                    });

                    return _usuario;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }

            return null;

        }

        /// <summary>
        /// Asks the API to start password recovery for obj.usuario. The site code is always sent as
        /// "0001", and no other field of obj is sent.
        /// </summary>
        public async Task<CwUsuarioJson> recuperarContrasena(CwUsuarioJson obj)
        {
            FiltroLogin login = new FiltroLogin();
            login.sedecode = "0001";
            login.usuario = obj.usuario;

            string url = Constants.urlclinicacitas + "/login/recuperarPassword";
            Uri uri = new Uri(string.Format(url, string.Empty));

            var contentBody = Newtonsoft.Json.JsonConvert.SerializeObject(login);

            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    CwUsuarioJson _usuario = Newtonsoft.Json.JsonConvert.DeserializeObject<CwUsuarioJson>(content, new Newtonsoft.Json.JsonSerializerSettings
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                        MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore,
                        Formatting = Newtonsoft.Json.Formatting.None,
                        DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                        FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                    });

                    return _usuario;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }

            return null;

        }
        /// <summary>
        /// Holds the last result of buscarRequisicionAsync.
        /// </summary>
        public RegistroPersona _RegistroPersona { get; private set; }

        /// <summary>
        /// GETs the requisition for objEnt.persona. _RegistroPersona is reset to an empty object
        /// before the request, so after a failure the method returns null while the property holds
        /// that empty object, not the earlier result.
        /// </summary>
        public async Task<RegistroPersona> buscarRequisicionAsync(RegistroPersona objEnt)
        {
            // A null objEnt throws NullReferenceException here, outside the try, so the caller
            // gets it.
            string url = Constants.urlclinica + urlInterno + objEnt.persona.ToString() ;
            Uri uri = new Uri(string.Format(url, string.Empty));
            try
            {
                _RegistroPersona = new RegistroPersona();
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    _RegistroPersona = Newtonsoft.Json.JsonConvert.DeserializeObject<RegistroPersona>(content, new Newtonsoft.Json.JsonSerializerSettings
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                    });

                    return _RegistroPersona;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }

            return null;

        }
        public List<RegistroPersona> _vwRequisicionesDetalleJson { get; set; }



        /// <summary>
        /// Posts the whole RegistroPersona and returns the server's copy of it. A non-success
        /// status returns null. Exceptions, including network and JSON errors, are logged and then
        /// rethrown so the caller can report them.
        /// </summary>
        public async Task<RegistroPersona> registrarPaciente(RegistroPersona objEnt)
        {
            RegistroPersona objRQ = new RegistroPersona();

            string url = Constants.urlclinicacitas + urlUsuario + "registrarPersona/registrar/";
            Uri uri = new Uri(string.Format(url, string.Empty));

            var contentBody = Newtonsoft.Json.JsonConvert.SerializeObject(objEnt);

            try
            {
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    objRQ = Newtonsoft.Json.JsonConvert.DeserializeObject<RegistroPersona>(content, new Newtonsoft.Json.JsonSerializerSettings
                    {
                         NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                      MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore,
                      Formatting = Newtonsoft.Json.Formatting.None,
                      DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                      FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                    });

                    return objRQ;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
                // A bare throw keeps the original stack trace.
                throw;
            }
            return null;
        }

        /// <summary>
        /// Holds the last result of validarHistorialClinico.
        /// </summary>
        public ModelMensajeJson vModelMensajeJson { get; private set; }

        /// <summary>
        /// Posts the person data and returns the server's message. As in buscarRequisicionAsync,
        /// vModelMensajeJson is reset to an empty message before the request, so a failed call
        /// leaves that empty object in the property and returns null.
        /// </summary>
        public async Task<ModelMensajeJson> validarHistorialClinico(PersonamastJson objEnt)
        {
            string url = Constants.urlclinicacitas + urlUsuario + "validar/hclinico";
            Uri uri = new Uri(string.Format(url, string.Empty));

            var contentBody = Newtonsoft.Json.JsonConvert.SerializeObject(objEnt);

            try
            {
                vModelMensajeJson = new ModelMensajeJson();
                var response = await client.PostAsync(uri, new StringContent(contentBody, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    vModelMensajeJson = Newtonsoft.Json.JsonConvert.DeserializeObject<ModelMensajeJson>(content, new Newtonsoft.Json.JsonSerializerSettings
                    {
                        NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                      MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore,
                      Formatting = Newtonsoft.Json.Formatting.None,
                      DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                      FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal
                    });

                    return vModelMensajeJson;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("ERROR {0}", ex.Message);
            }
            return null;
        }

        public Task<RegistroPersona> registrarPersona(RegistroPersona obj)
        {
            throw new NotSupportedException();
        }
        public Task<RegistroPersona> obtenerPersona(RegistroPersona objEnt)
        {
            throw new NotSupportedException();
        }

        public Task<List<Documentos>> obtenerDocumentos(Documentos obj)
        {
            throw new NotSupportedException();
        }

    }
}
