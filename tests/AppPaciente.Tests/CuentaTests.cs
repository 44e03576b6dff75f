using System;
using System.IO;
using System.Linq;
using Xunit;

namespace AppPaciente.Tests
{
    // J4 recover the password, J5 terms and privacy, J6 create an account, J7 forced update, J18 my account and relatives.
    public class CuentaTests
    {
        // Login → PersonaRegistra → PersonaRegistraDos → PersonaRegistraTres for a person the server does not hold.
        static string HastaTres(Sesion s, string doc = "48765432", string ano = "1988") => s.Run("tap Crear una cuenta nueva", "type txtDocumento " + doc, "tap Validar",
            "type CorreoEntry ana@correo.com", "type Correo02Entry ana@correo.com", "type CelularEntry 999888777", "type contrasena0 Nueva123", "type contrasena1 Nueva123",
            "tap Continuar", "type NombreEntry ANA", "type ApPaternoEntry RIOS", "type entryMaterno PAZ", "check cbSexoF", "type txtDia 5", "pick cboMes Marzo",
            "type txtAno " + ano, "pick cboEstaodCivil SOLTERO(A)", "tap Continuar");

        static string MiCuenta(Sesion s) { s.Entrar(); return s.Run("tap MI CUENTA"); }

        [Fact]
        public void J4_recuperar_la_clave_muestra_la_respuesta_y_vuelve_al_login()
        {
            using var s = new Sesion();
            Assert.Contains("Ingrese número documento", s.Run("tap ¿Olvidaste tu contraseña?", "tap Recuperar Contraseña"));
            var p = s.Run("answer Cerrar", "type usernameEntry 45678912", "tap Recuperar Contraseña");
            Assert.Contains("(Login)", p);
            Assert.Contains("Le enviamos una nueva contraseña a su correo juan.quispe@correo.pe", p);
            s.Run("answer Cerrar");
            Assert.Contains("Sr(a) JUAN", s.Entrar("45678912", s.D.Usuario("45678912").clave));
        }

        [Fact]
        public void J5_terminos_y_privacidad_se_abren_y_cierran()
        {
            using var s = new Sesion();
            Assert.Contains("TE%CC%81RMINOS", s.Run("tap Terminos y Condiciones"));
            Assert.DoesNotContain("alert:", s.Run("answer Cerrar"));
            s.Run("tap Crear una cuenta nueva", "type txtDocumento 42345678", "tap Validar");
            Assert.Contains("v3.pdf", s.Run("tap Acepto Términos y CondicionesPresione aquí"));
            Assert.Contains("POLITICADEPRIVACIDAD.pdf", s.Run("answer Cerrar", "tap Acepto la Política de Privacidad y Protección de Datos PersonalesPresione aquí"));
            s.Run("answer Cerrar", "back");
            Assert.Contains("(PersonaRegistraTres)", HastaTres(s));
            Assert.Contains("terminos-y-condiciones.pdf", s.Run("tap Acepto Términos y CondicionesPresione aquí"));
            Assert.Contains("politica-de-privacidad.pdf", s.Run("answer Cerrar", "tap Acepto la Política de Privacidad y Protección de Datos PersonalesPresione aquí"));
            Assert.DoesNotContain("alert:", s.Run("answer Cerrar"));
        }

        [Fact]
        public void J6_una_persona_nueva_crea_su_cuenta_y_entra()
        {
            using var s = new Sesion();
            HastaTres(s);
            var p = s.Run("pick cboPais PERÚ", "pick cboDepartamento LIMA", "pick cboProvincia LIMA", "pick cboDistrito SAN ISIDRO", "type txtDireccion Calle 2",
                "check chkTerminosCondiciones", "check chkConsentimientoInfor", "tap Registrar");
            Assert.Contains("Hemos enviado un correo de confirmación", p);
            Assert.Contains("(Login)", p);
            var ana = s.D.PersonaDoc("48765432");
            Assert.Equal(("RIOS", "F", "1988-03-05", "150131"), (ana.apellidoPaterno, ana.sexo, ana.fechaNacimiento, ana.distrito));
            Assert.Contains(s.D.parentescos, x => x.titular == ana.persona && x.persona == ana.persona && x.tipo == "TP_TITU");
            s.Run("answer Cerrar");
            Assert.Contains("Sr(a) ANA", s.Entrar("48765432", "Nueva123"));
        }

        [Fact]
        public void J6_con_historia_clinica_y_pasaporte_la_cuenta_se_crea_al_validar()
        {
            using var s = new Sesion();
            s.D.Persona(1004).tipoDocumento = "P";
            var p = s.Run("tap Crear una cuenta nueva", "pick dllTipoDocumento Pasaporte", "type txtDocumento 42345678", "tap Validar", "type CorreoEntry carlos@correo.com",
                "type Correo02Entry carlos@correo.com", "type CelularEntry 956789123", "type contrasena0 Nueva123", "type contrasena1 Nueva123",
                "check chkTerminosCondiciones", "check chkConsentimientoInfor", "tap Continuar");
            Assert.Contains("Satisfactoriamente se creo la cuenta", p);
            Assert.Equal(1004, s.D.Usuario("42345678").persona);
            s.Run("answer Aceptar", "pick dllTipoDocumento Pasaporte");
            Assert.Contains("Sr(a) CARLOS", s.Entrar("42345678", "Nueva123"));
        }

        [Fact]
        public void J6_rechaza_menores_y_confirmaciones_distintas()
        {
            using var s = new Sesion();
            Assert.Contains("no está permitido para menores de edad", s.Run("tap Crear una cuenta nueva", "type txtDocumento 71234567", "tap Validar"));
            s.D.Persona(1004).fechaNacimiento = (DateTime.Today.Year - 18) + "-12-31";
            Assert.Contains("no está permitido para menores de edad", s.Run("answer Cerrar", "back", "tap Crear una cuenta nueva", "type txtDocumento 42345678", "tap Validar"));
            s.Run("answer Cerrar", "back", "tap Crear una cuenta nueva", "type txtDocumento 48765432", "tap Validar", "type CorreoEntry ana@correo.com",
                "type Correo02Entry otra@correo.com", "type CelularEntry 999888777", "type contrasena0 Nueva123", "type contrasena1 Nueva124");
            Assert.Contains("Deben coincidir el correo electrónico y confirmar correo", s.Run("tap Continuar"));
            Assert.Contains("contraseña no son iguales", s.Run("answer Aceptar", "type Correo02Entry ana@correo.com", "tap Continuar"));
            s.Run("answer Aceptar", "back");
            var p = HastaTres(s, "48765432", (DateTime.Today.Year - 10).ToString());
            Assert.Contains("(PersonaRegistraDos)", p);
            Assert.Contains("no está permitido para menores de edad", p);
            Assert.Contains("no está permitido para menores de edad", s.Run("answer Cerrar", "type txtDia 31", "pick cboMes Diciembre", "type txtAno " + (DateTime.Today.Year - 18), "tap Continuar"));
            Assert.Null(s.D.Usuario("48765432"));
        }

        [Fact]
        public void J7_una_version_nueva_obliga_a_actualizar()
        {
            using var s = new Sesion();
            s.Entrar();
            Assert.Contains("(HomePage)", s.Run("tap MI CUENTA", "back"));
            s.D.parametros.Find(x => x.codigo == "VERSIONAPP").texto = "1.1";
            var p = s.Run("tap MI CUENTA", "back");
            Assert.Contains("Se detectó una nueva actualización", p);
            Assert.Contains("(Login)", p);
            Assert.DoesNotContain("\"token\"", File.ReadAllText(Path.Combine(s.Carpeta, "properties.json")));
            s.Iniciar();
            Assert.Contains("(Login)", s.Pantalla);
        }

        [Fact]
        public void J18_mi_cuenta_muestra_titular_y_parientes()
        {
            using var s = new Sesion();
            var p = MiCuenta(s);
            Assert.Contains("listadoPaciente: 2 items", p);
            Assert.Contains("#0*: [QUISPE MAMANI, JUAN CARLOS]", p);
            foreach (var t in new[] { "45678912", "987654321", "Casado (a)", "12/04/1985", "Masculino", "MIRAFLORES", "Av. Los Olivos 123" }) Assert.Contains(t, p);
            p = s.Run("select listadoPaciente 1");
            foreach (var t in new[] { "71234567", "LUCIA", "FLORES", "03/09/2012", "Femenino" }) Assert.Contains(t, p);
        }

        [Fact]
        public void J18a_editar_cuenta_datos_personales_y_ubicacion()
        {
            using var s = new Sesion();
            MiCuenta(s);
            var p = s.Run("tap OnEnviarFormCuenta", "type CorreoEntry juan@correo.com", "type CelularEntry 911222333", "tap Guardar");
            Assert.Contains("Satisfactoriamente se actualizó.", p);
            Assert.Contains("911222333", p);
            p = s.Run("answer Cerrar", "select listadoPaciente 1", "tap OnEnviarFormPersonal", "type NombreEntry LUCIA ISABEL", "pick cboMes Octubre", "tap Continuar");
            Assert.Contains("Satisfactoriamente se actualizó.", p);
            Assert.Contains("03/10/2012", s.Run("answer Cerrar", "select listadoPaciente 1"));
            Assert.Contains("Seleccione distrito", s.Run("tap OnEnviarFormUbicacion", "pick cboProvincia BARRANCA", "tap Registrar"));
            p = s.Run("answer Aceptar", "pick cboDistrito BARRANCA", "type txtDireccion Jr. Nuevo 1", "tap Registrar");
            Assert.Contains("(MisCuentasParientes)", p);
            Assert.Contains("Satisfactoriamente se actualizó.", p);
            Assert.DoesNotContain("Advertencia", p);
            Assert.Contains("Jr. Nuevo 1", s.Run("answer Cerrar", "select listadoPaciente 1"));
            Assert.Equal(("LUCIA ISABEL", "150201"), (s.D.Persona(1002).nombres, s.D.Persona(1002).distrito));
        }

        // The server stops answering: the personal-data and location pages say so and stay open.
        [Fact]
        public void J18a_sin_servidor_guardar_avisa_el_error()
        {
            using var s = new Sesion();
            MiCuenta(s);
            s.Run("select listadoPaciente 1", "tap OnEnviarFormPersonal");
            s.Api.StopAsync().Wait();
            Assert.Contains("alert: Advertencia", s.Run("tap Continuar"));
            Assert.Contains("(PersonaRegistraDos)", s.Pantalla);
            s.Api = ClinicaApi.Server.Start(s.Url);
            s.Run("answer Aceptar", "back", "tap OnEnviarFormUbicacion");
            s.Api.StopAsync().Wait();
            Assert.Contains("alert: Advertencia", s.Run("tap Registrar"));
            Assert.Contains("(PersonaRegistraTres)", s.Pantalla);
        }

        [Fact]
        public void J18a_la_clave_nueva_debe_repetirse()
        {
            using var s = new Sesion();
            MiCuenta(s);
            Assert.Contains("Las contraseñas no son iguales.", s.Run("tap OnEnviarFormCuenta", "type CorreoEntry juan@correo.com", "type contrasena0 Otra999", "tap Guardar"));
            Assert.Equal("Clave123", s.D.Usuario("45678912").clave);
        }

        [Fact]
        public void J18b_agregar_un_pariente()
        {
            using var s = new Sesion();
            MiCuenta(s);
            var p = s.Run("tap Agregar miembro:", "type txtDocumento 48765432", "tap Validar", "type CorreoEntry ana@correo.com", "type Correo02Entry ana@correo.com",
                "type CelularEntry 999888777", "pick dllParentesco CÓNYUGE", "tap Continuar", "type NombreEntry ANA", "type ApPaternoEntry RIOS", "type entryMaterno PAZ",
                "check cbSexoF", "type txtDia 5", "pick cboMes Marzo", "type txtAno 1988", "pick cboEstaodCivil CASADO(A)", "tap Continuar", "pick cboPais PERÚ",
                "pick cboDepartamento LIMA", "pick cboProvincia LIMA", "pick cboDistrito SAN ISIDRO", "type txtDireccion Calle 2", "tap Registrar");
            Assert.Contains("Se registró con éxito al paciente.", p);
            Assert.Contains("#2: [RIOS PAZ, ANA]", s.Run("answer Cerrar", "tap MI CUENTA"));
            Assert.Contains(s.D.parentescos, x => x.titular == 1001 && x.persona == s.D.PersonaDoc("48765432").persona && x.tipo == "TP_CONY");
            p = s.Run("tap Agregar miembro:", "type txtDocumento 71234567", "tap Validar", "type CorreoEntry lu@correo.com", "type Correo02Entry lu@correo.com",
                "type CelularEntry 999888777", "pick dllParentesco HIJO(A)", "tap Continuar");
            Assert.Contains("Ya existe esa persona con ese tipo y número de documento", p);
            Assert.Contains("(MisCuentasParientes)", p);
        }

        [Fact]
        public void J18c_eliminar_un_pariente_pero_no_al_titular()
        {
            using var s = new Sesion();
            MiCuenta(s);
            Assert.Contains("No puede eliminar al titular", s.Run("tap listadoPaciente#0 imgEliminar"));
            Assert.Contains("¿Desea eliminar el miembro selecionado?", s.Run("answer Cerrar", "select listadoPaciente 1", "tap listadoPaciente#1 imgEliminar"));
            Assert.Contains("listadoPaciente: 1 items", s.Run("answer SI"));
            Assert.Equal("I", s.D.parentescos.Single(x => x.persona == 1002).estado);
            Assert.Equal("A", s.D.parentescos.Single(x => x.persona == 1001).estado);
        }

        [Fact]
        public void J18d_cambiar_la_foto()
        {
            var foto = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(foto, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC"));
            using var s = new Sesion(foto);
            MiCuenta(s);
            Assert.Contains("*: [QUISPE MAMANI, JUAN CARLOS]", s.Run("select listadoPaciente 1", "tap listadoPaciente#1 imgPaciente"));
            var b64 = Convert.ToBase64String(File.ReadAllBytes(foto));
            Assert.Equal(b64, s.D.Persona(1002).imgBase64);
            Assert.Contains("*: [QUISPE FLORES, LUCIA]", s.Run("select listadoPaciente 1"));
            Assert.Equal(b64, App.personaParentescoDTO.objVwPerParentesco.imgBase64);
            File.Delete(foto);
        }
    }
}
