using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using ClinicaApi;
using Xunit;

namespace AppPaciente.Tests
{
    // J13 pay an appointment by card, J14 the policlinic's payment window.
    public class PagoTests
    {
        // An unpaid cita at 0002 for the titular, booked through the stand-in's own routes; then Mis citas → Pagar → ConfirmarPago.
        static int AbrirPago(Sesion s)
        {
            s.Entrar();
            using var http = new HttpClient();
            var login = http.PostAsJsonAsync(s.Url + "/api/login/validarLogin", new { username = "45678912", password = "Clave123" }).Result;
            http.DefaultRequestHeaders.Add("Authorization", login.Headers.GetValues("Authorization").First());
            var t = s.D.Turnos(h => h.sucursal == "0002" && h.@virtual == 1).Where(x => x.libre).OrderBy(x => x.t).First();
            var r = http.PostAsJsonAsync(s.Url + "/api/salud/agendarcita/agendar", new
            {
                t.h.idHorario, idPaciente = 1001, perReserva = 1001, perTipoParentesco = "TP_TITU", string2 = "0002",
                string3 = t.t.ToString("yyyy-MM-dd HH:mm:ss tt", CultureInfo.InvariantCulture), number_1 = 1
            }).Result.Content.ReadFromJsonAsync<System.Text.Json.Nodes.JsonObject>().Result;
            s.Run("tap MIS CITAS", "pick cboSede 1", "tap Buscar", "tap listadoPaciente#0 Pagar");
            return (int)r["valorInteger1"];
        }

        static string Tarjeta(Sesion s, string numero) =>
            s.Run("check chkTerminosCondiciones", "tap Confirmar Pago", "type txtNumeroTarjeta " + numero, "type txtFechaExpiracion 12/29", "type txtCvv 123",
                "type txtNombre JUAN", "type txtApellido QUISPE", "type txtEmail juan.quispe@correo.pe", "tap btnPagar");

        [Fact]
        public void J13_la_pasarela_no_cobra_y_la_cita_sigue_pendiente()
        {
            using var s = new Sesion();
            var id = AbrirPago(s);
            Assert.Contains("montoPagarParticular = 80.00", s.Pantalla);
            Assert.Contains("S/ 80.00", s.Run("tap Pagar"));
            Assert.Contains("Debe aceptar los términos y condiciones.", s.Run("tap Confirmar Pago"));
            var p = Tarjeta(s, "4111111111111111");
            Assert.Contains("(ComprasPage)", p);
            Assert.Contains("No se pudo completar la transacción: Operación denegada", p);
            Assert.Equal(2, s.D.Cita(id).estado);
            Assert.Empty(s.D.pagos);
            s.Run("answer Aceptar", "tap Cancelar Cita", "answer No"); // stops the payment window's clock, which would outlive the session
        }

        [Fact]
        public void J13_con_la_pasarela_aprobando_la_cita_queda_pagada()
        {
            using var s = new Sesion();
            var id = AbrirPago(s);
            s.Run("tap Pagar");
            Pasarela.Aprueba = true;
            try
            {
                var ok = Tarjeta(s, "4111111111111111");
                Assert.Contains("(PagoVISAOk)", ok);
                Assert.Contains("N° de transacción: ", ok);
                Assert.Contains("N° de tarjeta: 411111******1111", ok);
                var fin = s.Run("tap Continuar");
                Assert.Contains("(PagoVISAOkFinaliza)", fin);
                Assert.Contains("Monto pagado : S/ 80.00", fin);
                Assert.Equal(3, s.D.Cita(id).estado);
                Assert.Contains(s.D.correos, c => c.asunto == "Cita pagada" && c.texto.Contains(id.ToString()));
                Assert.Contains("(HomePage)", s.Run("tap Finalizar"));
            }
            finally { Pasarela.Aprueba = false; }
        }

        [Fact]
        public void J13_una_tarjeta_con_digito_errado_va_a_PagoVISAERROR()
        {
            using var s = new Sesion();
            var id = AbrirPago(s);
            s.Run("tap Pagar");
            var p = Tarjeta(s, "4111111111111112");
            Assert.Contains("(PagoVISAERROR)", p);
            Assert.Contains("Motivo de rechazo : Número de tarjeta inválido.", p);
            Assert.Equal(2, s.D.Cita(id).estado);
        }

        [Fact]
        public void J14_no_pagar_anula_la_cita_y_vuelve_al_inicio()
        {
            using var s = new Sesion();
            var id = AbrirPago(s);
            Assert.Matches(@"\n(10:00|09:5\d)\n", s.Run("tap Pagar"));
            Assert.Contains("¿Realizará el pago de su reserva?", s.Run("tap Cancelar Cita"));
            Assert.Contains("(HomePage)", s.Run("answer No"));
            Assert.Equal(5, s.D.Cita(id).estado);
        }

        [Fact]
        public void J14_al_acabarse_el_tiempo_vuelve_al_inicio()
        {
            using var s = new Sesion();
            s.D.parametros.Find(x => x.codigo == "RELOJRES").texto = "0";
            AbrirPago(s);
            var p = s.Run("tap Pagar", "wait El tiempo de espera");
            Assert.Contains("El tiempo de espera para el pago terminó", p);
            Assert.Contains("(HomePage)", p);
        }

        // Without a tariff the amount is empty: Pagar warns, and warns again on the next tap (the button stays alive).
        [Fact]
        public void ConfirmarPago_sin_monto_avisa_en_cada_toque()
        {
            using var s = new Sesion();
            s.D.tarifas.ForEach(t => t.monto = "");
            AbrirPago(s);
            Assert.Contains("Seleccione monto a pagar...", s.Run("tap Pagar"));
            Assert.Contains("Seleccione monto a pagar...", s.Run("answer Aceptar", "tap Pagar"));
            Assert.Contains("(ConfirmarPago)", s.Pantalla);
        }
    }
}
