// Stand-in for the clinic's backend and the card gateway: ASP.NET Core minimal API on 127.0.0.1, routes under /api.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ClinicaApi;

int i = Array.IndexOf(args, "--urls");
Server.Start(i >= 0 ? args[i + 1] : "http://127.0.0.1:5080").WaitForShutdown();

namespace ClinicaApi
{
    public static partial class Server
    {
        // The route table: verb, path under /api, handler.
        static readonly (string verbo, string ruta, Func<Ctx, object> f)[] Rutas =
        {
            ("POST", "/login/validarLogin", Api.Login),
            ("POST", "/login/recuperarPassword", Api.Recuperar),
            ("POST", "/login/validar/hclinico", Api.ValidarHC),
            ("POST", "/login/obtenerPersona/buscar/listar", Api.BuscarPersonas),
            ("POST", "/login/guardar/usuario", Api.GuardarUsuario),
            ("GET", "/salud/persona/buscar", Api.PersonaBuscar),
            ("GET", "/salud/persona/persona/{persona}", Api.PersonaId),
            ("POST", "/salud/persona/persona/u", Api.PersonaActualizar),
            ("POST", "/salud/persona/persona/i", Api.PersonaInsertar),
            ("POST", "/salud/personaparentesco/listar", Api.Parientes),
            ("POST", "/salud/personaparentesco/validar/titular", Api.ValidarTitular),
            ("POST", "/salud/personaparentesco/guardarmasivoApp", Api.GuardarPariente),
            ("DELETE", "/salud/personaparentesco/eliminarmasivo/{persona}/{tipo}", Api.EliminarPariente),
            ("POST", "/salud/medico/listar/medico/tarjeta", Api.Medicos),
            ("POST", "/salud/horariomedico/horariomedico/disponible", Api.Disponible),
            ("POST", "/salud/agendarcita/agendar", Api.Agendar),
            ("GET", "/salud/cita/id/{idCita}", Api.CitaId),
            ("POST", "/salud/cita/obtenerPagoSinSeguro", Api.PagoSinSeguro),
            ("POST", "/sitessalud/consultasegurado/consulta/lista", Api.Asegurado),
            ("POST", "/salud/miscitas/listar/miscitas/pag", Api.MisCitas),
            ("POST", "/salud/miscitas/listar/historial/pag", Api.MisCitas),
            ("POST", "/salud/anularcita/parentesco/anularcita", Api.Anular),
            ("POST", "/salud/anularcita/parentesco/anularcita/any", Api.Anular),
            ("GET", "/salud/mensaje/clinica/citas/anular", c => Api.Msj(c.D, "MSJCITAS_C", "RC_ANU_A01")),
            ("GET", "/salud/miscitas/obtenerCitaTele/{persona}", Api.CitaTele),
            ("GET", "/salud/agendarcita/enviarPrimerCorreo/{persona}", Api.PrimerCorreo),
            ("GET", "/ispring/parametros/buscar/{codigo}/{compania}/{aplicacion}", Api.Parametro),
            ("POST", "/pago/transaccion/appvisa", Api.PagoVisa),
            ("GET", "/salud/agendarcita/enviarCorreoCitaPagada/{idCita}", Api.CorreoPago),
            ("POST", "/salud/mensaje/miscelaneo", c => Api.Msj(c.D, c.S("codigotabla"), c.S("codigoelemento"))),
            ("POST", "/salud/seguros/listar", c => c.D.seguros.Select(s => new { s.nombre, s.codigoIafas })),
            ("POST", "/salud/comprobante/listar", Api.Comprobantes),
            ("POST", "/salud/tablamaestrodetalle/listar", Api.TablaMaestro),
            ("GET", "/salud/especialidad/sucursal/{sucursal}/{n?}", Api.EspSucursal),
            ("POST", "/salud/especialidad/listar/especialidad/tarjeta", Api.EspTarjeta),
            ("POST", "/salud/medicofavorito/listar", Api.FavListar),
            ("POST", "/salud/medicofavorito/actualizar", Api.FavActualizar),
            ("POST", "/salud/medicofavorito/crear", Api.FavCrear),
            ("GET", "/salud/ubigeo/pais", c => c.D.paises.Select(p => new { pais = p.codigo, descripcionCorta = p.nombre, estado = "A" })),
            ("POST", "/salud/ubigeo/departamento", Api.Departamentos),
            ("POST", "/salud/ubigeo/provincia", Api.Provincias),
            ("POST", "/salud/ubigeo/distrito", Api.Distritos),
            // booking jobs
            ("POST", "/salud/regla/policlinico/medico", Api.ReglaPoli),
            ("POST", "/salud/regla/clinica/cardiologia", Api.ReglaCardio),
            ("POST", "/salud/regla/ambasede/pediatria", Api.ReglaPediatria),
        };
        // Called without a token: before login (account creation uses ubigeo and the misc tables too) and the payment record.
        static readonly string[] Libres = { "/login/", "/salud/persona/buscar", "/pago/transaccion/appvisa", "/salud/ubigeo/", "/salud/tablamaestrodetalle/" };

        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            PropertyNamingPolicy = null, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull, IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        // The card gateway's routes (Pasarela.cs), outside /api.
        static partial void MapPasarela(WebApplication app, Datos d);

        public static WebApplication Start(string urls = "http://127.0.0.1:5080", string dataFile = null)
        {
            var b = WebApplication.CreateBuilder();
            b.WebHost.UseUrls(urls);
            b.Logging.SetMinimumLevel(LogLevel.Warning);
            var d = Datos.Cargar(dataFile ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            b.Services.AddSingleton(d);
            var app = b.Build();
            app.Use(async (h, next) =>
            {
                var ruta = h.Request.Path.Value ?? "";
                var tok = h.Request.Headers.Authorization.ToString();
                int yo;
                lock (d) yo = d.Portador(tok.StartsWith("Bearer ") ? tok.Substring(7) : tok);
                h.Items["yo"] = yo;
                if (yo == 0 && ruta.StartsWith("/api/") && !Libres.Any(l => ruta.Substring(4).StartsWith(l, StringComparison.OrdinalIgnoreCase)))
                {
                    h.Response.StatusCode = 401;
                    await h.Response.WriteAsJsonAsync(new { status = 401, error = "Unauthorized", message = "JWT expired" });
                    return;
                }
                await next();
            });
            foreach (var r in Rutas)
                app.MapMethods("/api" + r.ruta, new[] { r.verbo }, async (HttpContext h) =>
                {
                    JsonNode cuerpo = null;
                    if (h.Request.ContentLength != 0 && !HttpMethods.IsGet(h.Request.Method) && !HttpMethods.IsDelete(h.Request.Method))
                        try { cuerpo = await JsonNode.ParseAsync(h.Request.Body); } catch (JsonException) { }
                    var c = new Ctx { B = cuerpo ?? new JsonObject(), H = h, D = d, Yo = (int)h.Items["yo"] };
                    string res;
                    lock (d) res = JsonSerializer.Serialize(r.f(c), Json);
                    return Results.Content(res, "application/json; charset=utf-8");
                });
            MapPasarela(app, d);
            app.Start();
            return app;
        }
    }

    public class Ctx
    {
        public JsonNode B;
        public HttpContext H;
        public Datos D;
        public int Yo;
        public string S(string k) => Api.Txt(B[k]);
        public int I(string k) => Api.Num(B[k]);
        public string R(string k) => H.Request.RouteValues[k]?.ToString();
    }

    public static partial class Api
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture, Es = new CultureInfo("es-PE");
        const string Renovar = "Hemos renovado nuestra app y web de citas, por favor actualice su contraseña";
        static readonly string[] Estados = { "", "", "Reservada - pendiente de pago", "Pagada", "Atendida", "Anulada" };

        public static string Txt(JsonNode n) => n == null ? null : n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
        public static int Num(JsonNode n) => int.TryParse(Txt(n), out var v) ? v : 0;
        static bool Vacio(string s) => string.IsNullOrWhiteSpace(s);
        static JsonObject Obj(object o) => JsonSerializer.SerializeToNode(o, Server.Json).AsObject();

        // Login / persons
        public static object Login(Ctx c)
        {
            var u = c.D.Usuario(c.S("username"));
            if (u == null || u.clave != c.S("password")) return new { persona = 0, string1 = "Usuario o contraseña incorrecta" };
            var p = c.D.Persona(u.persona);
            if (u.renovar) return new { u.persona, u.usuario, nombre = p.nombres, string1 = Renovar };
            var tok = c.D.Token(p, Convert.ToHexString(RandomNumberGenerator.GetBytes(12)));
            c.H.Response.Headers.Authorization = "Bearer " + tok;
            return new { u.persona, u.usuario, nombre = p.nombres, string1 = "OK", estado = "A" };
        }

        public static object Recuperar(Ctx c)
        {
            var u = c.D.Usuario(c.S("usuario"));
            if (u == null) return new { string1 = "ERROR", estado = "El documento ingresado no tiene una cuenta registrada." };
            var p = c.D.Persona(u.persona);
            u.clave = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
            u.renovar = false;
            c.D.Enviar(p.correo, "Recuperación de contraseña", "Su nueva contraseña es: " + u.clave);
            return new { string1 = "OK", estado = "Le enviamos una nueva contraseña a su correo " + p.correo };
        }

        public static object ValidarHC(Ctx c)
        {
            var p = c.D.PersonaDoc(c.S("documento"), c.S("tipoDocumento"));
            bool hc = p != null && p.hc;
            return new { resultOK = true, bool1 = hc, bool2 = c.D.Usuario(c.S("documento")) != null, mensaje = hc ? null : "No se encontró historia clínica con el documento ingresado." };
        }

        public static object BuscarPersonas(Ctx c) => c.D.personas.Where(p => p.documento == c.S("documento") && (Vacio(c.S("tipoDocumento")) || p.tipoDocumento == c.S("tipoDocumento"))).Select(p => Vista(c.D, p));

        public static object GuardarUsuario(Ctx c)
        {
            var doc = c.S("documento");
            if (Vacio(doc) || Vacio(c.S("claveUsuario"))) return new { accion = "ERROR", estado = "Datos incompletos" };
            if (c.D.Usuario(doc) != null) return new { accion = "ERROR", estado = "Usuario ya existe" };
            var p = Guardar(c.D, c.B);
            c.D.usuarios.Add(new Usuario { usuario = doc, clave = c.S("claveUsuario"), persona = p.persona });
            if (!c.D.parentescos.Any(x => x.titular == p.persona && x.tipo == "TP_TITU"))
                c.D.parentescos.Add(new Parentesco { titular = p.persona, persona = p.persona, tipo = "TP_TITU", estado = "A" });
            c.D.Enviar(p.correo, "Activación de cuenta", $"Hola {p.nombres}, su cuenta de citas fue creada con el usuario {doc}.");
            return new { accion = "OK", p.persona, estado = "Se creó su cuenta correctamente, le enviamos un correo a " + p.correo };
        }

        public static object PersonaBuscar(Ctx c)
        {
            var p = c.D.Persona(Num(c.H.Request.Query["persona"].ToString())) ?? c.D.PersonaDoc(c.H.Request.Query["documento"]);
            return p == null ? new { persona = 0 } : Vista(c.D, p);
        }

        public static object PersonaId(Ctx c)
        {
            var p = c.D.Persona(Num(c.R("persona")));
            if (p == null) return new { persona = 0, accion = "ERROR" };
            var o = Vista(c.D, p);
            o["claveUsuario"] = c.D.Usuario(p.documento)?.clave;
            return o;
        }

        public static object PersonaActualizar(Ctx c)
        {
            var p = c.D.Persona(c.I("persona"));
            if (p == null) return new { accion = "ERROR", estado = "No existe la persona" };
            Aplicar(p, c.B);
            if (c.S("string5") == "UBICACION") { p.departamento = c.S("departamento"); p.provincia = c.S("provincia"); p.distrito = c.S("sunatubigeo"); }
            var u = c.D.Usuario(p.documento);
            if (c.S("string5") == "CUENTA" && u != null && !Vacio(c.S("claveUsuario"))) u.clave = c.S("claveUsuario");
            return new { accion = "OK", p.persona };
        }

        public static object PersonaInsertar(Ctx c) => new { accion = "OK", Guardar(c.D, c.B).persona };

        // A person from a PersonamastJson: the one it names (persona, else documento) or a new one, with the fields it brings.
        static Persona Guardar(Datos d, JsonNode o)
        {
            var p = d.Persona(Num(o["persona"])) ?? d.PersonaDoc(Txt(o["documento"]));
            if (p == null)
            {
                p = new Persona { persona = d.personas.Max(x => x.persona) + 1, documento = Txt(o["documento"]), tipoDocumento = Txt(o["tipoDocumento"]) ?? "D" };
                d.personas.Add(p);
            }
            Aplicar(p, o);
            return p;
        }

        static void Aplicar(Persona p, JsonNode o)
        {
            string V(string k, string v) => Vacio(Txt(o[k])) ? v : Txt(o[k]).Trim();
            p.nombres = V("nombres", p.nombres);
            p.apellidoPaterno = V("apellidopaterno", p.apellidoPaterno);
            p.apellidoMaterno = V("apellidomaterno", p.apellidoMaterno);
            p.sexo = V("sexo", p.sexo);
            p.estadoCivil = V("estadoCivil", p.estadoCivil);
            p.fechaNacimiento = V("fechaNacimiento", V("fechaNacimientoTXT", p.fechaNacimiento));
            p.celular = V("celular", p.celular);
            p.correo = V("correoElectronico", p.correo);
            p.pais = V("pais", p.pais);
            p.departamento = V("departamento", p.departamento);
            p.provincia = V("provincia", p.provincia);
            p.distrito = V("sunatubigeo", p.distrito);
            p.direccion = V("direccion", p.direccion);
            p.imgBase64 = V("imgBase64", p.imgBase64);
        }

        static JsonObject Vista(Datos d, Persona p) => Obj(new
        {
            p.persona, p.tipoDocumento, tipoDocumentoIdentidad = p.tipoDocumento, p.documento, documentoIdentidad = p.documento,
            p.nombres, apellidopaterno = p.apellidoPaterno ?? "", apellidomaterno = p.apellidoMaterno ?? "", nombrecompleto = Datos.Nombre(p),
            sexo = p.sexo ?? "", estadoCivil = p.estadoCivil ?? "", celular = p.celular ?? "", correoElectronico = p.correo ?? "",
            p.fechaNacimiento, rutaFirma = p.fechaNacimiento, string1 = p.fechaNacimiento, p.pais, p.departamento, p.provincia,
            sunatubigeo = p.distrito, codigoPostal = p.distrito ?? "", p.direccion, esEmpleado = p.esEmpleado ?? "N", p.imgBase64
        });

        // Relatives
        public static object Parientes(Ctx c)
        {
            var d = c.D;
            return d.parentescos.Where(x => x.titular == c.I("personapariente") && x.estado == (c.S("estadoParentesco") ?? "A"))
                .OrderBy(x => x.tipo != "TP_TITU").ThenBy(x => x.persona).Select(x =>
                {
                    var p = d.Persona(x.persona);
                    return new
                    {
                        p.persona, personapariente = x.titular, tipoparentesco = x.tipo, nombreCompleto = Datos.Nombre(p), p.nombres,
                        apellidoPaterno = p.apellidoPaterno, apellidoMaterno = p.apellidoMaterno, p.documento, tipoDocumento = p.tipoDocumento ?? "",
                        sexo = p.sexo ?? "", estadoCivil = p.estadoCivil ?? "", celular = p.celular ?? "", correoElectronico = p.correo ?? "",
                        claveUsuario = x.persona == x.titular ? d.Usuario(p.documento)?.clave : null,
                        string1 = DateTime.TryParse(p.fechaNacimiento, Inv, DateTimeStyles.None, out var f) ? f.ToString("dd/MM/yyyy") : "",
                        p.fechaNacimiento, p.pais, p.departamento, p.provincia, p.direccion, visaEmail = p.correo, p.imgBase64,
                        txtPais = d.paises.Find(u => u.codigo == p.pais)?.nombre ?? "",
                        txtDepartamento = d.departamentos.Find(u => u.padre == p.pais && u.codigo == p.departamento)?.nombre ?? "",
                        txtProvincia = d.provincias.Find(u => u.padre == p.departamento && u.codigo == p.provincia)?.nombre ?? "",
                        txtDistrito = d.distritos.Find(u => u.codigo == p.distrito)?.nombre ?? ""
                    };
                });
        }

        public static object ValidarTitular(Ctx c)
        {
            var tit = c.D.Persona(c.I("personapariente"));
            var doc = c.S("documento");
            string cod = tit != null && tit.documento == doc ? "MSJ_TIPPAR_EXISTE_TITULAR_PRINCIPAL_MISMO"
                : c.S("tipoparentesco") == "TP_TITU" ? "MSJ_TIPPAR_EXISTE_TITULAR_PRINCIPAL"
                : c.D.parentescos.Any(x => x.titular == tit?.persona && x.estado == "A" && c.D.Persona(x.persona)?.documento == doc) ? "MSJ_TIPPAR_EXISTE_PERSONA_TIPOPARENTESCO" : null;
            return new { bool_1 = cod != null, string1 = cod, accion = "OK" };
        }

        public static object GuardarPariente(Ctx c)
        {
            var v = c.B["objVwPerParentesco"] ?? new JsonObject();
            int tit = Num(v["personapariente"]) > 0 ? Num(v["personapariente"]) : c.Yo;
            var p = Guardar(c.D, c.B["objPersona"] ?? new JsonObject());
            var x = c.D.parentescos.Find(y => y.titular == tit && y.persona == p.persona);
            if (x == null) c.D.parentescos.Add(x = new Parentesco { titular = tit, persona = p.persona });
            x.tipo = Txt(v["tipoparentesco"]) ?? x.tipo;
            x.estado = "A";
            return new { accion = "OK", p.persona, estado = "Se registró correctamente." };
        }

        public static object EliminarPariente(Ctx c)
        {
            var l = c.D.parentescos.Where(x => x.titular == c.Yo && x.persona == Num(c.R("persona")) && x.tipo == c.R("tipo") && x.tipo != "TP_TITU" && x.estado == "A").ToList();
            l.ForEach(x => x.estado = "I");
            return l.Count;
        }

        // Appointments
        public static object Medicos(Ctx c)
        {
            var d = c.D;
            string suc = c.S("sucursal"), busca = c.S("medicoBusqueda");
            int esp = c.I("idEspecialidad"), vir = c.I("indicadorVirtual"), per = c.I("personaSesion") > 0 ? c.I("personaSesion") : c.Yo;
            var r = new List<object>();
            foreach (var m in d.medicos.Where(m => m.sucursales.Contains(suc) && (Vacio(busca) || Datos.Nombre(m).Contains(busca.Trim(), StringComparison.OrdinalIgnoreCase))))
                foreach (var e in m.especialidades.Where(e => esp == 0 || e == esp))
                {
                    var t = d.Turnos(h => h.medico == m.id && h.especialidad == e && h.sucursal == suc && (vir == 0 || h.@virtual == vir))
                        .Where(x => x.libre).OrderBy(x => x.t).FirstOrDefault();
                    var fav = d.Favorito(per, m.id, e, vir, suc);
                    r.Add(new
                    {
                        medico = m.id, idEspecialidad = e, nombreEspecialidad = d.NombreEsp(e), nombreCompleto = Datos.Nombre(m),
                        labelMedico = "Dr(a). " + Datos.Nombre(m), visibleFechaHor = t.h != null,
                        labelFechaProximaHor = t.h != null ? "Próxima fecha: " + t.t.ToString("dddd dd/MM HH:mm", Es) : "Sin horarios disponibles",
                        disponibleDesc = t.h != null ? "Disponible" : "El médico no tiene horarios disponibles.",
                        boolMedFav = fav?.estado == "A", idCita = fav?.estado == "A" ? fav.idMedicoFavorito : 0
                    });
                }
            return r;
        }

        public static object Disponible(Ctx c)
        {
            var d = c.D;
            string suc = c.S("sucursal");
            int med = c.I("medico"), esp = c.I("idEspecialidad"), vir = c.I("indicadorVirtual");
            var eventos = d.Turnos(h => (Vacio(suc) || h.sucursal == suc) && (med == 0 || h.medico == med) && (esp == 0 || h.especialidad == esp) && (vir == 0 || h.@virtual == vir))
                .Select(x => new
                {
                    fecha = x.t.ToString("yyyy-MM-dd"), title = x.t.ToString("HH:mm"), starTime = x.t.ToString("hh:mm tt", Inv),
                    fechaCompleto = x.t.ToString("yyyy-MM-dd HH:mm:ss tt", Inv), start = x.t.ToString("yyyy-MM-dd HH:mm:ss"),
                    end = x.t.AddMinutes(x.h.minutos).ToString("yyyy-MM-dd HH:mm:ss"), description = "Consultorio " + x.h.consultorio, styleClass = x.libre ? "estiloDisponible" : "estiloOcupado",
                    data = new
                    {
                        nombreCompleto = Datos.Nombre(d.Medico(x.h.medico)), nombreEspecialidad = d.NombreEsp(x.h.especialidad),
                        string2 = d.Favorito(c.Yo, x.h.medico, x.h.especialidad, x.h.@virtual, x.h.sucursal)?.estado == "A" ? "favoritoMedico.png" : "medicosFavoritosOff.png",
                        medico = x.h.medico, idEspecialidad = x.h.especialidad, x.h.idHorario, x.h.idServicio, tiempoPromedioAtencion = x.h.minutos.ToString()
                    }
                });
            return new { events = eventos.ToList() };
        }

        public static object Agendar(Ctx c)
        {
            var d = c.D;
            var h = d.Horario(c.I("idHorario"));
            var previa = d.citas.Find(x => x.idCita == c.I("idCita") && x.idCita > 0 && (x.estado == 2 || x.estado == 3));
            var slot = c.S("string3") ?? "";
            DateTime t = default;
            bool ok = h != null && DateTime.TryParseExact(slot.Length > 19 ? slot.Substring(0, 19) : slot, "yyyy-MM-dd HH:mm:ss", Inv, DateTimeStyles.None, out t)
                && d.Turnos(x => x == h).Any(x => x.t == t) && !d.Ocupado(h.medico, t, previa?.idCita ?? 0);
            if (!ok) return new { resultOK = false, mensaje = "NODI", mensaje2 = "El horario seleccionado ya no se encuentra disponible, por favor elija otro." };
            var cita = previa ?? new Cita { idCita = d.citas.Max(x => x.idCita) + 1, estado = 2 };
            if (previa == null)
            {
                cita.idPaciente = c.I("idPaciente") > 0 ? c.I("idPaciente") : c.I("pacienteId");
                cita.personaReservo = c.I("perReserva") > 0 ? c.I("perReserva") : c.Yo;
                cita.tipoPaciente = c.S("perTipoParentesco") ?? c.S("tipoPaciente");
                d.citas.Add(cita);
            }
            cita.medico = h.medico; cita.especialidad = h.especialidad; cita.sucursal = h.sucursal; cita.@virtual = h.@virtual;
            cita.idHorario = h.idHorario; cita.idServicio = h.idServicio; cita.consultorio = h.consultorio; cita.fecha = t;
            return new { resultOK = true, mensaje = "OK", mensaje2 = "Su cita fue registrada.", valorInteger1 = cita.idCita };
        }

        public static object CitaId(Ctx c)
        {
            var x = c.D.Cita(Num(c.R("idCita")));
            return x == null ? new { idCita = 0, accion = "ERROR" } : Vista(c.D, x);
        }

        static object Vista(Datos d, Cita c)
        {
            var p = d.Persona(c.idPaciente) ?? new Persona();
            var m = d.Medico(c.medico);
            var s = d.Sucursal(c.sucursal);
            var ms = new DateTimeOffset(c.fecha).ToUnixTimeMilliseconds().ToString();
            return new
            {
                c.idCita, c.idPaciente, idMedico = c.medico, idEspecialidad = c.especialidad, c.idHorario, c.idServicio, c.personaReservo,
                indicadorVirtual = c.@virtual, indicadorVirtualDesc = c.@virtual == 2 ? "Teleconsulta" : "Presencial",
                estadoDocumento = c.estado, estadoDocumentoDesc = Estados[c.estado], estadoCitaHistorialDesc = Estados[c.estado],
                c.sucursal, sucursalDescripcion = s.nombre, sucursalDireccion = s.direccion, consultorioCodigo = c.consultorio, consultorioDescripcion = c.consultorio,
                medicoNombreCompleto = Datos.Nombre(m), medicoNombreTarjeta = "Dr(a). " + Datos.Nombre(m), especialidadDescripcion = d.NombreEsp(c.especialidad),
                pacienteNombreCompleto = Datos.Nombre(p), pacienteNombres = p.nombres, pacienteApPaterno = p.apellidoPaterno, pacienteApMaterno = p.apellidoMaterno,
                pacienteDocumento = p.documento, pacienteTipoDocumento = p.tipoDocumento, visaEmail = p.correo ?? d.Persona(c.personaReservo)?.correo,
                tipoPaciente = c.tipoPaciente, perTipoParentesco = c.tipoPaciente,
                string1 = c.fecha.ToString("yyyy-MM-dd HH:mm:ss tt", Inv), string2 = c.fecha.ToString("dd/MM/yyyy"), string3 = c.fecha.ToString("dd/MM/yyyy"),
                string4 = c.fecha.ToString("hh:mm tt", Inv), fechaCita = ms, fechaCitaFecha = ms,
                urlZommCliente = c.enlace
            };
        }

        static string Tarifa(Datos d, string suc, int esp, int vir) =>
            d.tarifas.Where(t => t.sucursal == suc && (t.especialidad == 0 || t.especialidad == esp) && (t.@virtual == 0 || t.@virtual == vir))
                .OrderByDescending(t => (t.especialidad != 0 ? 2 : 0) + (t.@virtual != 0 ? 1 : 0)).FirstOrDefault()?.monto ?? "0.00";

        public static object PagoSinSeguro(Ctx c)
        {
            var x = c.D.Cita(c.I("idCita"));
            return new { idCita = x?.idCita ?? 0, tipoPacientePago = c.I("tipoPacientePago"), unitTotal = x == null ? Tarifa(c.D, c.S("sucursal"), c.I("idEspecialidad"), c.I("indicadorVirtual")) : Tarifa(c.D, x.sucursal, x.especialidad, x.@virtual) };
        }

        public static object Asegurado(Ctx c) => c.D.seguros.Where(s => s.codigoIafas == c.S("codPaciente") && s.asegurados.Contains(c.S("nroDocumento")))
            .Select(s => new { s.coPagoFijo, noPaciente = c.S("nomPaciente"), noContratante = s.nombre });

        public static object MisCitas(Ctx c)
        {
            var d = c.D;
            int pp = c.I("personaPariente"), pac = c.I("idPaciente");
            string suc = c.S("sucursal");
            bool hc = c.S("string1") == "HC";
            var estados = (c.B["listInteger"] as JsonArray)?.Select(Num).ToList();
            if (estados == null || estados.Count == 0) estados = new List<int> { 2, 3 };
            var familia = d.parentescos.Where(x => x.titular == pp && x.estado == "A").Select(x => x.persona).ToList();
            var ahora = DateTime.Now;
            return d.citas.Where(x => (familia.Contains(x.idPaciente) || x.personaReservo == pp) && (pac == 0 || x.idPaciente == pac) && (Vacio(suc) || x.sucursal == suc)
                    && (hc ? x.estado >= 4 || x.fecha < ahora : estados.Contains(x.estado) && x.fecha >= ahora))
                .OrderBy(x => hc ? -x.fecha.Ticks : x.fecha.Ticks).Select(x => { var o = Obj(Vista(d, x)); o.Remove("indicadorVirtualDesc"); return o; }); // the list leaves the modality text to the app (REST.md)
        }

        public static object Anular(Ctx c)
        {
            var x = c.D.Cita(c.I("idCita"));
            if (x == null || (x.estado != 2 && x.estado != 3)) return new { accion = "ERROR", idCita = c.I("idCita") };
            x.estado = 5;
            c.D.Enviar(c.D.Persona(x.personaReservo)?.correo, "Cita anulada", $"Su cita N° {x.idCita} del {x.fecha:dd/MM/yyyy HH:mm} fue anulada.");
            return new { accion = "OK", x.idCita, estadoDocumento = x.estado };
        }

        public static object Msj(Datos d, string tabla, string codigo)
        {
            var m = d.mensajes.Find(x => x.tabla == tabla && x.codigo == codigo) ?? d.mensajes.Find(x => x.codigo == codigo);
            return new { resultOK = m != null, mensaje = m?.mensaje ?? "", mensaje2 = m?.mensaje2 ?? "" };
        }

        public static object CitaTele(Ctx c) =>
            new { number_1 = c.D.citas.Count(x => x.idPaciente == Num(c.R("persona")) && x.sucursal == "0002" && x.@virtual == 2 && x.estado != 5), accion = "OK" };

        public static object PrimerCorreo(Ctx c)
        {
            var p = c.D.Persona(Num(c.R("persona")));
            c.D.Enviar(p?.correo, "Bienvenido a teleconsulta", "Le explicamos cómo ingresar a su primera teleconsulta en el policlínico.");
            return new { accion = "OK" };
        }

        public static object Parametro(Ctx c)
        {
            var p = c.D.parametros.Find(x => x.codigo == c.R("codigo"));
            return new
            {
                CompaniaCodigo = c.R("compania"), AplicacionCodigo = c.R("aplicacion"), ParametroClave = c.R("codigo"),
                DescripcionParametro = p?.descripcion, Estado = p != null ? "A" : "I", Texto = p?.texto, Numero = p?.numero ?? 0
            };
        }

        public static object PagoVisa(Ctx c)
        {
            var x = c.D.Cita(c.I("idCita"));
            var codigo = c.S("actionCode") ?? Txt(c.B["resulVISA"]?["dataMap"]?["ACTION_CODE"]);
            c.D.pagos.Add(c.B);
            if (x != null && codigo == "000" && x.estado == 2) x.estado = 3;
            bool ok = x != null && codigo == "000" && x.estado == 3;
            return new
            {
                idCita = x?.idCita ?? 0, accion = ok ? "OK" : "ERROR", estadoDocumento = x?.estado ?? 0,
                unitTotal = c.S("amount") ?? (x == null ? "0.00" : Tarifa(c.D, x.sucursal, x.especialidad, x.@virtual)),
                string3 = DateTime.Now.ToString("dd/MM/yyyy hh:mm tt", Inv)
            };
        }

        public static object CorreoPago(Ctx c)
        {
            var x = c.D.Cita(Num(c.R("idCita")));
            if (x == null) return "No existe la cita";
            var para = c.D.Persona(x.idPaciente)?.correo ?? c.D.Persona(x.personaReservo)?.correo;
            c.D.Enviar(para, "Cita pagada", $"Su cita N° {x.idCita} de {c.D.NombreEsp(x.especialidad)} del {x.fecha:dd/MM/yyyy HH:mm} está pagada.");
            return "Correo enviado a " + para;
        }

        // Tables, specialties, favourites, ubigeo
        public static object Comprobantes(Ctx c) => c.D.tablas["COMPROBANTE"].Select(x => new
        { x.codigo, documentoTipo = x.codigo, nombreMaestroDet = x.nombre, descripcion = x.nombre, nombre = x.serie, documentoSerie = x.serie });

        public static object TablaMaestro(Ctx c)
        {
            var fuera = (c.B["listStringNotIn"] as JsonArray)?.Select(Txt).ToList() ?? new List<string>();
            return (c.D.tablas.GetValueOrDefault(c.S("codigoTabla") ?? "") ?? new List<Item>()).Where(x => !fuera.Contains(x.codigo))
                .Select(x => new { x.codigo, nombreMaestroDet = x.nombre, descripcion = x.nombre });
        }

        public static object EspSucursal(Ctx c) => c.D.medicos.Where(m => m.sucursales.Contains(c.R("sucursal"))).SelectMany(m => m.especialidades).Distinct()
            .OrderBy(c.D.NombreEsp).Select(e => new { idEspecialidad = e, nombre = c.D.NombreEsp(e) });

        public static object EspTarjeta(Ctx c)
        {
            int vir = c.I("indicadorVirtual"), esp = c.I("idEspecialidad");
            return c.D.horarios.Where(h => h.sucursal == c.S("sucursal") && (vir == 0 || h.@virtual == vir) && (esp == 0 || h.especialidad == esp))
                .Select(h => h.especialidad).Distinct().OrderBy(c.D.NombreEsp)
                .Select(e => new { idEspecialidad = e, nombre = c.D.NombreEsp(e), descripcion = c.D.NombreEsp(e), codigo = e.ToString(), estado = 1 });
        }

        static object Vista(Datos d, Favorito f)
        {
            var m = d.Medico(f.idMedico);
            return new
            {
                f.idMedicoFavorito, f.idMedico, f.idEspecialidad, f.indicadorVirtual, f.sede, f.estado, nombreMedico = "Dr(a). " + Datos.Nombre(m),
                nombreEspecialidad = d.NombreEsp(f.idEspecialidad), descripcionLocal = d.Sucursal(f.sede).nombre, string3 = "favoritoMedico.png"
            };
        }

        public static object FavListar(Ctx c) => c.D.favoritos.Where(f => f.persona == c.I("persona") && f.estado == (c.S("estado") ?? "A")).Select(f => Vista(c.D, f));

        public static object FavActualizar(Ctx c)
        {
            var f = c.D.favoritos.Find(x => x.idMedicoFavorito == Num(c.B["id"]?["idMedicoFavorito"]));
            if (f == null) return new { idMedicoFavorito = 0 };
            f.estado = c.S("estado") ?? "I";
            return Vista(c.D, f);
        }

        // Marks the doctor as favourite when estado is "A", else takes the mark off (the cards send no estado when it is set).
        public static object FavCrear(Ctx c)
        {
            var d = c.D;
            var f = d.Favorito(c.I("persona"), c.I("idMedico"), c.I("idEspecialidad"), c.I("indicadorVirtual"), c.S("sede"));
            if (f == null && c.S("estado") == "A")
                d.favoritos.Add(f = new Favorito
                {
                    idMedicoFavorito = d.favoritos.Select(x => x.idMedicoFavorito).DefaultIfEmpty().Max() + 1, persona = c.I("persona"), idMedico = c.I("idMedico"),
                    idEspecialidad = c.I("idEspecialidad"), indicadorVirtual = c.I("indicadorVirtual"), sede = c.S("sede")
                });
            if (f == null) return new { idMedicoFavorito = 0 };
            f.estado = c.S("estado") == "A" ? "A" : "I";
            return Vista(d, f);
        }

        public static object Departamentos(Ctx c) =>
            c.D.departamentos.Where(x => x.padre == c.S("pais")).Select(x => new { pais = x.padre, departamento = x.codigo, descripcionCorta = x.nombre, estado = "A" });

        public static object Provincias(Ctx c)
        {
            var dep = c.S("departamento") ?? Txt(c.B["id"]?["departamento"]);
            return c.D.provincias.Where(x => x.padre == dep).Select(x => new { id = new { departamento = dep, provincia = x.codigo }, departamento = dep, provincia = x.codigo, descripcionCorta = x.nombre });
        }

        public static object Distritos(Ctx c)
        {
            var dep = Txt(c.B["id"]?["departamento"]) ?? c.S("departamento");
            var prov = Txt(c.B["id"]?["provincia"]) ?? c.S("provincia");
            return c.D.distritos.Where(x => x.padre == dep + prov)
                .Select(x => new { id = new { departamento = dep, provincia = prov, codigoPostal = x.codigo }, departamento = dep, provincia = prov, codigoPostal = x.codigo, descripcionCorta = x.nombre });
        }
    }
}
