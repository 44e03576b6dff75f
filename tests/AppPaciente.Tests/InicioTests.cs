using System.IO;
using Xunit;

namespace AppPaciente.Tests
{
    // J1 start, J2 log in, J3 show/hide the password.
    public class InicioTests
    {
        [Fact]
        public void J1_la_sesion_sobrevive_un_reinicio()
        {
            using var s = new Sesion();
            Assert.Contains("(Login)", s.Pantalla);
            Assert.Contains("Sr(a) JUAN CARLOS", s.Entrar());
            Assert.DoesNotContain("Clave123", File.ReadAllText(Path.Combine(s.Carpeta, "properties.json"))); // the kept session holds no password
            s.Api.StopAsync().Wait();
            s.Api = ClinicaApi.Server.Start(s.Url); // the backend restarts too: the kept token still serves
            s.Iniciar();
            Assert.Contains("(HomePage)", s.Pantalla);
            Assert.Contains("Sr(a) JUAN CARLOS", s.Pantalla);
            Assert.Contains("juan.quispe@correo.pe", s.Run("tap MI CUENTA"));
        }

        [Fact]
        public void J2_cada_error_de_acceso_muestra_su_mensaje()
        {
            using var s = new Sesion();
            Assert.Contains("Ingrese número de documento", s.Run("tap Acceder ahora"));
            Assert.Contains("Ingrese su contraseña", s.Run("answer Cerrar", "type usernameEntry 45678912", "tap Acceder ahora"));
            Assert.Contains("DNI, Debe ingresar 8 digitos", s.Run("answer Cerrar", "type usernameEntry 4567", "type passwordEntry x", "tap Acceder ahora"));
            Assert.Contains("Usuario o contraseña incorrecta", s.Run("answer Cerrar", "type usernameEntry 45678912", "type passwordEntry mala", "tap Acceder ahora"));
            Assert.Contains("Tipo documento incorrecto", s.Run("answer Cerrar", "pick dllTipoDocumento Pasaporte", "type passwordEntry Clave123", "tap Acceder ahora"));
            Assert.DoesNotContain("(HomePage)", s.Pantalla);
        }

        [Fact]
        public void J2_la_clave_a_renovar_lleva_a_recuperarla()
        {
            using var s = new Sesion();
            Assert.Contains("Hemos renovado", s.Run("type usernameEntry 40112233", "type passwordEntry Rosa2020", "tap Acceder ahora"));
            Assert.Contains("(RecuperarLogin)", s.Run("answer Ok"));
        }

        [Fact]
        public void J3_el_ojo_muestra_y_oculta_la_clave()
        {
            using var s = new Sesion();
            Assert.Contains("passwordEntry = ***", s.Run("type passwordEntry abc"));
            Assert.Contains("passwordEntry = abc", s.Run("tap verImagen"));
            Assert.Contains("passwordEntry = ***", s.Run("tap verImagen"));
        }
    }
}
