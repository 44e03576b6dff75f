using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace AppPaciente.Tests
{
    // J9 book, J10 teleconsultation, J11 favourite heart, J12 map, J19 favourites, J20 book with a favourite.
    public class CitasTests
    {
        // The first day after today on that weekday, at that hour.
        static DateTime Dia(DayOfWeek d, int hora)
        {
            var f = DateTime.Today.AddDays(1);
            while (f.DayOfWeek != d) f = f.AddDays(1);
            return f.AddHours(hora);
        }

        // The slot page: the day's button (weeks Sunday to Saturday from this one), then the day's first slot.
        static string[] Turno(DateTime t) => new[]
        {
            $"tap listadoHorarios#{(t.Date - DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek)).Days / 7} {t:yyyy-MM-dd}",
            "tap listadoRangos#0 " + t.ToString("yyyy-MM-dd HH:mm:ss tt", CultureInfo.InvariantCulture), "tap Continuar"
        };

        // HomePage → site → patient, presencial, patient type → search page.
        static string[] Tipos(string sede, string tipo, int paciente = 0) => new[]
        {
            "tap AGENDAR CITA", "tap " + sede, "tap Buscar cita", sede.Contains("Palmeras") ? "tap Continuar" : "show",
            "select listadoPaciente " + paciente, "check Presencial", "pick cboTipoPaciente " + tipo, "tap Continuar"
        };

        static string[] Especialidad(string nombre) => new[] { "pick cboEspecialidad " + nombre, "tap Buscar", "tap ltEspecialidad#0 Seleccione" };

        [Fact]
        public void J9_asegurado_en_la_clinica_reserva_y_vuelve_al_inicio()
        {
            using var s = new Sesion();
            s.Entrar();
            var t = Dia(DayOfWeek.Monday, 8);
            s.Run(Tipos("Centro Médico Los Olivos", "Seguro").Concat(Especialidad("CARDIOLOGÍA")).Append("tap ltMedicos#0 Seleccione").Concat(Turno(t)).ToArray());
            Assert.Contains("(ConfirmarCita)", s.Pantalla);
            Assert.Contains("Consultorio 201", s.Pantalla);
            Assert.Contains("Preséntese 30 minutos antes", s.Run("tap Confirmar"));
            Assert.Contains("(HomePage)", s.Run("tap Inicio"));
            var c = s.D.citas.Single(x => x.fecha == t && x.medico == 501);
            Assert.Equal((2, 1001, 1), (c.estado, c.idPaciente, c.idHorario));
        }

        [Fact]
        public void J9_particular_en_el_policlinico_por_nombre_llega_al_pago()
        {
            using var s = new Sesion();
            s.Entrar();
            var t = Dia(DayOfWeek.Saturday, 8);
            Assert.Contains("(CitasPoliAviso)", s.Run("tap AGENDAR CITA", "tap Consultorio Las Palmeras", "tap Buscar cita"));
            s.Run(Tipos("Consultorio Las Palmeras", "Particular", 1).Skip(3).Concat(new[] { "check Medicos", "type BuscadorTexto soto", "tap Buscar", "tap ltMedicos#0 Seleccione" }).Concat(Turno(t)).ToArray());
            Assert.Contains("QUISPE FLORES, LUCIA", s.Pantalla);
            var mensajes = s.D.mensajes;
            s.D.mensajes = null; // the message service fails: the payment page still opens
            Assert.Contains("(ConfirmarPago)", s.Run("tap Confirmar"));
            Assert.DoesNotContain("error:", s.Pantalla);
            s.D.mensajes = mensajes;
            Assert.Contains("Paciente : QUISPE FLORES, LUCIA", s.Pantalla);
            Assert.Equal(2, s.D.citas.Single(x => x.fecha == t && x.medico == 502 && x.idPaciente == 1002).estado);
        }

        [Fact]
        public void J9_cada_dato_que_falta_muestra_su_mensaje()
        {
            using var s = new Sesion();
            s.Entrar();
            Assert.Contains("Seleccione Sede", s.Run("tap AGENDAR CITA", "tap Buscar cita"));
            Assert.Contains("Debe seleccionar modalidad y tipo paciente.", s.Run("answer Cerrar", "tap Centro Médico Los Olivos", "tap Buscar cita", "tap Continuar"));
            Assert.Contains("Debe seleccionar modalidad.", s.Run("answer Cerrar", "pick cboTipoPaciente Seguro", "tap Continuar"));
            Assert.Contains("Debe seleccionar una especialidad.", s.Run("answer Cerrar", "check Presencial", "tap Continuar", "tap Buscar"));
            s.Run(new[] { "answer Aceptar" }.Concat(Especialidad("MEDICINA GENERAL")).ToArray());
            Assert.Contains("JORGE LUIS CHÁVEZ RUIZ | Sin horarios disponibles | El médico no tiene horarios disponibles.", s.Pantalla);
            Assert.Contains("Debes seleccionar horario de atención.", s.Run("back", "pick cboEspecialidad CARDIOLOGÍA", "tap Buscar", "tap ltEspecialidad#0 Seleccione", "tap ltMedicos#0 Seleccione", "tap Continuar"));
            Assert.Contains("(CitasMedicos)", s.Run("answer Aceptar")); // the message, then back to the doctors
        }

        [Fact]
        public void J9_el_turno_tomado_entretanto_no_se_reserva()
        {
            using var s = new Sesion();
            s.Entrar();
            var t = Dia(DayOfWeek.Wednesday, 8);
            s.Run(Tipos("Centro Médico Los Olivos", "Seguro").Concat(Especialidad("CARDIOLOGÍA")).Append("tap ltMedicos#0 Seleccione").Concat(Turno(t)).ToArray());
            s.D.citas.Add(new ClinicaApi.Cita { idCita = 9100, idPaciente = 1004, medico = 501, especialidad = 3, sucursal = "0001", idHorario = 1, estado = 2, fecha = t });
            Assert.Contains("ya no se encuentra disponible", s.Run("tap Confirmar"));
            Assert.Contains("ya no se encuentra disponible", s.Run("tap Cerrar", "tap Confirmar"));
            Assert.Contains("(ConfirmarCita)", s.Run("tap Cerrar"));
            Assert.Single(s.D.citas.Where(x => x.fecha == t && x.medico == 501));
        }

        [Fact]
        public void J9_pediatria_sin_turnos_presenciales_en_la_sede_no_pasa()
        {
            using var s = new Sesion();
            s.Entrar();
            s.D.horarios.Find(h => h.idHorario == 7).@virtual = 2;
            s.Run(Tipos("Centro Médico Los Olivos", "Particular").Concat(new[] { "check Medicos", "type BuscadorTexto núñez", "tap Buscar" }).ToArray());
            Assert.Contains("El médico no tiene atención presencial de esta especialidad en esta sede.", s.Run("tap ltMedicos#0 Seleccione"));
            s.D.horarios.RemoveAll(h => h.idHorario == 7);
            Assert.Contains("El médico no atiende Pediatría en esta sede.", s.Run("answer Cerrar", "tap ltMedicos#0 Seleccione"));
            Assert.Contains("(BusquedaEspeOrMedico)", s.Pantalla);
        }

        [Fact]
        public void J10_teleconsulta_muestra_los_contactos_de_la_sede()
        {
            using var s = new Sesion();
            s.Entrar();
            Assert.Contains("[whatsapp +511 555 0100]", s.Run("tap AGENDAR CITA", "tap Centro Médico Los Olivos", "tap Buscar cita", "check Teleconsulta"));
            Assert.Contains("opened: https://api.whatsapp.com/send/?phone=5115550100", s.Run("tap whatsapp +511 555 0100"));
            Assert.Contains("[formulario web]", s.Run("tap CERRAR", "back", "tap Consultorio Las Palmeras", "tap Buscar cita", "tap Continuar", "check Teleconsulta"));
            Assert.Contains("( ) Teleconsulta", s.Run("tap CERRAR"));
        }

        [Fact]
        public void J11_el_corazon_marca_al_medico_como_favorito()
        {
            using var s = new Sesion();
            s.Entrar();
            s.Run(Tipos("Centro Médico Los Olivos", "Seguro").Concat(Especialidad("MEDICINA GENERAL")).Concat(new[] { "select ltMedicos 0", "tap ltMedicos#0 favorito" }).ToArray());
            s.Run("back", "check Medicos", "type BuscadorTexto núñez", "tap Buscar", "select ltMedicos 0", "tap ltMedicos#0 favorito");
            Assert.Equal(new[] { 501, 502, 503 }, s.D.favoritos.Where(f => f.persona == 1001 && f.estado == "A").Select(f => f.idMedico).OrderBy(m => m));
        }

        [Fact]
        public void J12_como_llegar_abre_el_mapa_de_la_sede()
        {
            using var s = new Sesion();
            s.Entrar();
            s.Run(Tipos("Centro Médico Los Olivos", "Seguro").Concat(Especialidad("CARDIOLOGÍA")).Append("tap ltMedicos#0 Seleccione").Append("select listadoPaciente 1").Concat(Turno(Dia(DayOfWeek.Friday, 8))).ToArray());
            Assert.Contains("QUISPE FLORES, LUCIA", s.Pantalla);
            Assert.Contains("opened: https://maps.example/sede-uno", s.Run("tap Como llegar"));
        }

        [Fact]
        public void J19_quitar_un_favorito_lo_saca_de_la_lista()
        {
            using var s = new Sesion();
            s.Entrar();
            Assert.Contains("ANA LUCÍA PAREDES ROJAS", s.Run("tap MEDICOS FAVORITOS"));
            Assert.Contains("ltMedicos: 0 items", s.Run("select ltMedicos 0", "tap ltMedicos#0 favorito"));
            Assert.Equal("I", s.D.favoritos.Single(f => f.idMedicoFavorito == 1).estado);
        }

        [Fact]
        public void J20_agendar_con_un_favorito_llega_a_confirmar_con_su_medico()
        {
            using var s = new Sesion();
            s.Entrar();
            s.Run("tap MEDICOS FAVORITOS", "tap ltMedicos#0 Agendar Cita");
            s.Run(Tipos("Centro Médico Los Olivos", "Seguro").Skip(1).Concat(Turno(Dia(DayOfWeek.Monday, 8))).ToArray());
            Assert.Contains("(ConfirmarCita)", s.Pantalla);
            Assert.Contains("ANA LUCÍA PAREDES ROJAS", s.Pantalla);
        }
    }
}
