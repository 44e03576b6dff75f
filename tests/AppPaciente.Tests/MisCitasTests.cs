using System;
using ClinicaApi;
using Xunit;

namespace AppPaciente.Tests
{
    // J15 list my appointments, J16 cancel one, J17 the teleconsultation link, J8 the home menu.
    public class MisCitasTests
    {
        // A cita in person at 0001 booked by the titular (1001) for himself or another patient, held by doctor 502, in the given state and time.
        static void Cita(Sesion s, int id, int estado, DateTime fecha, int paciente = 1001) => s.D.citas.Add(new Cita
        {
            idCita = id, idPaciente = paciente, personaReservo = 1001, medico = 502, especialidad = 12, sucursal = "0001", @virtual = 1,
            idHorario = 3, consultorio = "105", estado = estado, tipoPaciente = "TP_TITU", fecha = fecha
        });

        [Fact]
        public void J15_agendadas_e_historial_por_sede_y_pariente()
        {
            using var s = new Sesion();
            s.Entrar();
            Cita(s, 9100, 2, DateTime.Today.AddDays(3).AddHours(10));
            Cita(s, 9101, 2, DateTime.Today.AddDays(4).AddHours(10), 1004);
            var p = s.Run("tap MIS CITAS", "pick cboSede 0", "tap Buscar");
            Assert.Contains("RAMOS DIAZ, CARLOS ALBERTO", p);
            Assert.Contains("QUISPE MAMANI, JUAN CARLOS | MIGUEL ÁNGEL SOTO LIMA | MEDICINA GENERAL | Presencial | Cita fecha y hora :", p);
            Assert.Contains("Reservada - pendiente de pago", p);
            Assert.DoesNotContain("Atendida", p);
            Assert.Contains("No se encontraron resultados.", s.Run("pick cboDependientes QUISPE FLORES, LUCIA", "tap Buscar"));
            p = s.Run("check Historial", "pick cboDependientes 0", "tap Buscar");
            Assert.Contains("listadoPaciente: 1 items", p);
            Assert.Contains("Atendida", p);
            p = s.Run("pick cboSede 1", "tap Buscar");
            Assert.Contains("QUISPE FLORES, LUCIA | PATRICIA NÚÑEZ CÁCERES | PEDIATRÍA", p);
            Assert.Contains("Anulada", p);
            Assert.DoesNotContain("Pagada", p);
        }

        [Fact]
        public void J16_anular_solo_al_confirmar()
        {
            using var s = new Sesion();
            s.Entrar();
            var p = s.Run("tap MIS CITAS", "pick cboSede 1", "pick cboDependientes QUISPE FLORES, LUCIA", "tap Buscar", "tap listadoPaciente#0 Anular");
            Assert.Contains("alert: Confirmación | Si anula una cita pagada", p);
            Assert.Contains("[SI] [NO]", p);
            s.Run("answer NO");
            Assert.Equal(3, s.D.Cita(9003).estado);
            p = s.Run("tap listadoPaciente#0 Anular", "answer SI");
            Assert.Contains("Su cita ha sido anulada", p);
            Assert.Contains("No se encontraron resultados.", p);
            Assert.Equal(5, s.D.Cita(9003).estado);
        }

        [Fact]
        public void J16_no_se_anula_faltando_24_horas()
        {
            using var s = new Sesion();
            s.Entrar();
            Cita(s, 9100, 2, DateTime.Now.AddHours(3));
            Cita(s, 9101, 2, DateTime.Now.AddDays(3));
            Assert.Contains("No puede anular la cita faltando 24 horas", s.Run("tap MIS CITAS", "pick cboSede 0", "tap Buscar", "tap listadoPaciente#0 Anular"));
            Assert.Equal(2, s.D.Cita(9100).estado);
            Assert.Contains("¿Está seguro que desea anular su cita?", s.Run("answer Cerrar", "tap listadoPaciente#1 Anular"));
            Assert.Contains("Su Cita fue anulada", s.Run("answer SI"));
            Assert.Equal(5, s.D.Cita(9101).estado);
            Assert.Equal(2, s.D.Cita(9100).estado);
        }

        [Fact]
        public void J17_el_enlace_de_teleconsulta_se_abre()
        {
            using var s = new Sesion();
            s.Entrar();
            var p = s.Run("tap MIS CITAS", "pick cboSede 1", "tap Buscar");
            Assert.Contains("Teleconsulta", p);
            Assert.Contains("El link de teleconsulta aparecerá", p);
            p = s.Run("tap listadoPaciente#0 https://teleconsulta.clinica.example/sala/9004");
            Assert.Contains("opened: https://teleconsulta.clinica.example/sala/9004", p);
        }

        [Fact]
        public void J8_cada_mosaico_abre_su_pagina_e_inicio_vuelve_al_menu()
        {
            using var s = new Sesion();
            s.Entrar();
            Assert.Contains("[Buscar cita]", s.Run("tap AGENDAR CITA"));
            Assert.Contains("(HomePage)", s.Run("tap inicio.png"));
            Assert.Contains("cboDependientes:  Todos  (of 3)", s.Run("tap MIS CITAS"));
            Assert.Contains("juan.quispe@correo.pe", s.Run("back", "tap MI CUENTA"));
            Assert.Contains("ANA LUCÍA PAREDES ROJAS", s.Run("back", "tap MEDICOS FAVORITOS"));
            Assert.Contains("(HomePage)", s.Run("tap Inicio"));
            Assert.Contains("(HomePage)", s.Run("tap MEDICOS FAVORITOS", "tap ltMedicos#0 Agendar Cita", "tap inicio.png"));
            Assert.Contains("Sr(a) JUAN CARLOS", s.Pantalla);
        }
    }
}
