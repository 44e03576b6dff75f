// Stand-in for the clinic's backend and the card gateway: the data it holds in memory, seeded from seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ClinicaApi
{
    public class Usuario { public string usuario, clave; public int persona; public bool renovar; }
    public class Persona { public int persona; public bool hc; public string tipoDocumento, documento, nombres, apellidoPaterno, apellidoMaterno, sexo, estadoCivil, fechaNacimiento, correo, celular, pais, departamento, provincia, distrito, direccion, imgBase64, esEmpleado; }
    public class Parentesco { public int titular, persona; public string tipo, estado; }
    public class Sucursal { public string sucursal, nombre, direccion; }
    public class Especialidad { public int id; public string nombre; }
    public class Medico { public int id; public string nombres, apellidos; public int[] especialidades; public string[] sucursales; }
    public class Horario { public int idHorario, medico, especialidad, @virtual, minutos, idServicio; public string sucursal, consultorio, inicio, fin; public int[] dias; }
    public class Tarifa { public string sucursal, monto; public int especialidad, @virtual; }
    public class Cita { public int idCita, idPaciente, personaReservo, medico, especialidad, @virtual, idHorario, idServicio, estado, dias; public string sucursal, consultorio, tipoPaciente, hora, enlace; public DateTime fecha; }
    public class Favorito { public int idMedicoFavorito, persona, idMedico, idEspecialidad, indicadorVirtual; public string sede, estado; }
    public class Mensaje { public string tabla, codigo, mensaje, mensaje2; }
    public class Parametro { public string codigo, texto, descripcion; public decimal numero; }
    public class Item { public string codigo, nombre, padre, serie; }
    public class Seguro { public string nombre, codigoIafas, coPagoFijo; public string[] asegurados; }
    public class Correo { public string para, asunto, texto; }

    public class Datos
    {
        public List<Usuario> usuarios;
        public List<Persona> personas;
        public List<Parentesco> parentescos;
        public List<Sucursal> sucursales;
        public List<Especialidad> especialidades;
        public List<Medico> medicos;
        public List<Horario> horarios;
        public List<Tarifa> tarifas;
        public List<Cita> citas;
        public List<Favorito> favoritos;
        public List<Mensaje> mensajes;
        public List<Parametro> parametros;
        public List<Item> paises, departamentos, provincias, distritos;
        public Dictionary<string, List<Item>> tablas;
        public List<Seguro> seguros;
        public List<Correo> correos = new List<Correo>();
        public List<JsonNode> pagos = new List<JsonNode>();
        public byte[] clave; // signs the tokens; kept in a file beside the seed, so a token stays valid after a restart

        public static Datos Cargar(string archivo)
        {
            var d = JsonSerializer.Deserialize<Datos>(File.ReadAllText(archivo), new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip });
            var k = Path.ChangeExtension(archivo, ".key");
            if (!File.Exists(k)) File.WriteAllBytes(k, RandomNumberGenerator.GetBytes(32));
            d.clave = File.ReadAllBytes(k);
            foreach (var c in d.citas.Where(c => c.fecha == default))
            {
                var h = d.Horario(c.idHorario);
                var f = DateTime.Today.AddDays(c.dias);
                while (!h.dias.Contains(Dia(f))) f = f.AddDays(1);
                c.fecha = f + TimeSpan.Parse(c.hora);
            }
            return d;
        }

        public static int Dia(DateTime f) => ((int)f.DayOfWeek + 6) % 7 + 1;
        public Persona Persona(int id) => personas.Find(p => p.persona == id);
        public Persona PersonaDoc(string doc, string tipo = null) => personas.Find(p => p.documento == doc && (string.IsNullOrEmpty(tipo) || p.tipoDocumento == tipo));
        public Usuario Usuario(string doc) => usuarios.Find(u => u.usuario == doc);
        public Medico Medico(int id) => medicos.Find(m => m.id == id);
        public Horario Horario(int id) => horarios.Find(h => h.idHorario == id);
        public Cita Cita(int id) => citas.Find(c => c.idCita == id);
        public Sucursal Sucursal(string s) => sucursales.Find(x => x.sucursal == s) ?? new Sucursal();
        public string NombreEsp(int id) => especialidades.Find(e => e.id == id)?.nombre;
        public static string Nombre(Persona p) => $"{p.apellidoPaterno} {p.apellidoMaterno}".Trim() + ", " + p.nombres;
        public static string Nombre(Medico m) => m.nombres + " " + m.apellidos;
        public Favorito Favorito(int persona, int medico, int esp, int virt, string sede) =>
            favoritos.Find(f => f.persona == persona && f.idMedico == medico && f.idEspecialidad == esp && f.indicadorVirtual == virt && f.sede == sede);
        // A token names its person, a random part and their signature over both and the person's document.
        public string Token(Persona p, string azar) =>
            $"{p.persona}.{azar}." + Convert.ToHexString(HMACSHA256.HashData(clave, Encoding.UTF8.GetBytes($"{p.persona}.{azar}.{p.documento}")));
        // The person of a token this server signed, while it still holds that person with the same document; else 0.
        public int Portador(string tok)
        {
            var x = tok.Split('.');
            var p = x.Length == 3 && int.TryParse(x[0], out var id) ? Persona(id) : null;
            return p != null && Token(p, x[1]) == tok ? p.persona : 0;
        }
        public void Enviar(string para, string asunto, string texto) => correos.Add(new Correo { para = para, asunto = asunto, texto = texto });

        // Slots of the schedules that pass the filter, from now to 30 days ahead; free when no cita in state 2, 3 or 4 holds the doctor then.
        public IEnumerable<(Horario h, DateTime t, bool libre)> Turnos(Func<Horario, bool> filtro)
        {
            var ahora = DateTime.Now;
            foreach (var h in horarios.Where(filtro))
                for (var f = DateTime.Today; f < DateTime.Today.AddDays(31); f = f.AddDays(1))
                    if (h.dias.Contains(Dia(f)))
                        for (var t = f + TimeSpan.Parse(h.inicio); t < f + TimeSpan.Parse(h.fin); t = t.AddMinutes(h.minutos))
                            if (t > ahora) yield return (h, t, !Ocupado(h.medico, t, 0));
        }

        public bool Ocupado(int medico, DateTime t, int excepto) =>
            citas.Any(c => c.idCita != excepto && c.medico == medico && c.fecha == t && c.estado >= 2 && c.estado <= 4);
    }
}
