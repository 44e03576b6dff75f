/*
 * Provides a System.Text.Json converter that turns "/Date(ms±offset)/" strings into UTC DateTime
 * values, and a company service that returns fixed lists of companies and branches. The service
 * constructor reads the saved "token" from the application properties. When a token is present,
 * the constructor sets it as a Bearer header on the service's own HttpClient. The list methods
 * build their results in memory without sending any request, and they do not read their arguments.
 */
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Security.Principal;
using Xamarin.Forms;
namespace AppPaciente.Core.Clinica_Business.Service.Impl
{
    public class DateTimeConverter : JsonConverter<DateTime>
    {
        /// <summary>
        /// Removes the "/Date(" and ")/" wrappers, cuts off any trailing time-zone offset and reads
        /// what is left as Unix milliseconds. Example: "/Date(1000-0300)/" becomes "1000-0300"; the
        /// '-' is found at index 4, leaving "1000", which gives one second after the Unix epoch in
        /// UTC. The offset is discarded, not applied.
        /// </summary>
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.Null)
            {
                // A JSON null gives DateTime.MinValue instead of an exception.
                return default(DateTime);
            }
            string dateTime = reader.GetString();
            dateTime = dateTime.Replace("/Date(", "");
            dateTime = dateTime.Replace(")/", "");
            // The search starts at index 1 so that the leading minus sign of a negative timestamp
            // stays part of the number. A string of one character skips the search.
            int sufijo = dateTime.Length > 1 ? dateTime.IndexOfAny(new[] { '+', '-' }, 1) : -1;
            if (sufijo > 0)
            {
                dateTime = dateTime.Substring(0, sufijo);
            }
            // Throws FormatException if what remains is not an integer, for example when the value
            // is an ISO date string.
            long d = Convert.ToInt64(dateTime);
            return DateTimeOffset.FromUnixTimeMilliseconds(d).UtcDateTime;
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
        }
    }
    public class CompaniaServiceImpl : CompaniaService
    {
       private readonly HttpClient client;

        public static string urlInterno = "/medico/buscar?";
        public CompaniaServiceImpl()
        {
            // recupero el token desde la memoria
            string accessToken = Application.Current.Properties.ContainsKey("token")
            ? Application.Current.Properties["token"].ToString()
            : null;

            client = new HttpClient();
            // The token is read only once, here, so a token saved later is not seen by this
            // instance's header.
            client.MaxResponseContentBufferSize = 999956000;
            // si hay token envialo en la cabecera de las solicitudes http
            if (!string.IsNullOrEmpty(accessToken))
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            }

        }



        public Compania _compania { get; private set; }
        public async Task<List<Compania>> ListadoCompania(Compania valor)
        {
            return await ListarCompania(valor);
        }

        public async Task<List<VwHorarioMedicoFiltroJson>> ListaSucursal(VwHorarioMedicoFiltroJson valor)
        {
            return await ListarSucursal(valor);
        }
        public async Task<List<VwHorarioMedicoFiltroJson>> ListarSucursal(VwHorarioMedicoFiltroJson valor)
        {
            VwHorarioMedicoFiltroJson objCompania = new VwHorarioMedicoFiltroJson();
            List<VwHorarioMedicoFiltroJson> listCompania = new List<VwHorarioMedicoFiltroJson>();
            objCompania = new VwHorarioMedicoFiltroJson();
            objCompania.sucursal = "0001";
            objCompania.string1= "Sede Médica Alfa";
            objCompania.string2 = "Distrito Norte";

            listCompania.Add(objCompania);

           

            objCompania = new VwHorarioMedicoFiltroJson();
            objCompania.sucursal = "0002";
            objCompania.string1 = "Centro de Salud Beta";
            objCompania.string2 = "Distrito Sur";

            listCompania.Add(objCompania);
            return listCompania;
        }
        public async Task<List<Compania>> ListarCompania(Compania valor)
        {
            Compania objCompania = new Compania();
            List<Compania> listCompania = new List<Compania>();

            objCompania = new Compania();
            objCompania.Codigo = "001";
            objCompania.CompaniaMast= "Sede Médica Gamma";

            listCompania.Add(objCompania);

            objCompania = new Compania();
            objCompania.Codigo= "002";
            objCompania.CompaniaMast = "Sede Médica Delta";

            listCompania.Add(objCompania);

            return listCompania;
        }
    }
}
