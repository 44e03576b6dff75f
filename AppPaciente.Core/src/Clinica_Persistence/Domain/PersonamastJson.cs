/*
 * A flat set of auto-properties with no logic or constructor, so each string member starts null
 * and each int or bool starts at 0 or false until set. Every date here is a string
 * (fechaNacimiento, breveteFecvcto, ingresoFechaRegistro, ultimaFechaModif and others), while
 * RegistroPersona declares most of the same members as DateTime, so moving values between the two
 * needs a conversion for each such member. No attribute renames a member, so a serializer that
 * binds by name uses the property names as keys, and renaming one changes its key.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class PersonamastJson

    {
        public string accion { get; set; }

        /// <summary>
        /// anno, mes and dia are separate strings beside fechaNacimiento; nothing in this type
        /// keeps them consistent with each other.
        /// </summary>
        public string anno { get; set; }

        public string apellidomaterno { get; set; }

        public string apellidopaterno { get; set; }

        public string atributoListInteger { get; set; }

        public string atributoListNotIn { get; set; }
        public string bancoMonedaExtranjera { get; set; }
        public string bancoMonedaLocal { get; set; }
        /// <summary>
        /// bool_1 to bool_3 and string1 to string6 are generic slots; no member here gives them a
        /// meaning, so their use depends wholly on the code that fills them.
        /// </summary>
        public bool bool_1 { get; set; }
        public bool bool_2 { get; set; }
        public bool bool_3 { get; set; }
        public string brevete { get; set; }
        public string breveteFecvcto { get; set; }
        public string busqueda { get; set; }
        public string carnetExtranjeria { get; set; }
        public string carnetextranjeriaFecvcto { get; set; }
        public string celular { get; set; }
        public string celularEmergencia { get; set; }
        public string ciudadNacimiento { get; set; }
        public string clasePersonaCodigo { get; set; }
        public string claveUsuario { get; set; }
        public string cmp { get; set; }
        public string codDiscamec { get; set; }
        public string codLicArma { get; set; }
        public string codigoBarras { get; set; }
        public string codigoLdn { get; set; }
        public string codigoPostal { get; set; }
        /// <summary>
        /// contadorTotal, inicio, numeroColumnas, numeroFilas, paginable and uri recur with the
        /// same names and types in RegistroPersona and in the types of PacienteSitesDTOJson.
        /// </summary>
        public int contadorTotal { get; set; }

        public int correcion { get; set; }
        public string correlativoSctr { get; set; }

        public string correoElectronico { get; set; }

        public string cuentaMonedaExtranjera { get; set; }

        public string cuentaMonedaExtranjeraTmp { get; set; }

        public string cuentaMonedaLocal { get; set; }

        public string cuentaMonedaLocalTmp { get; set; }
        public string departamento { get; set; }
        public string dia { get; set; }
        public string direccion { get; set; }
        public string direccionEmergencia { get; set; }
        public string direccionReferencia { get; set; }
        public string documento { get; set; }
        public string documentoFiscal { get; set; }
        public string documentoIdentidad { get; set; }
        public string documentoMilitarFa { get; set; }
        public int edad { get; set; }
        public string enfermedadGraveFlag { get; set; }
        public string esCliente { get; set; }
        public string esEmpleado { get; set; }
        public string esEmpresa { get; set; }
        public string esOtro { get; set; }
        public string esPaciente { get; set; }
        public string esProveedor { get; set; }
        public string estado { get; set; }
        public string estadoBk { get; set; }
        public string estadoBks { get; set; }
        public string estadoCivil { get; set; }

        public string extension { get; set; }
        public string fax { get; set; }
        public string fecFinDiscamec { get; set; }

        public string fecIniDiscamec { get; set; }

        public string fechaBusqueda { get; set; }

        public string fechaFinBusqueda { get; set; }

        public string fechaInicioBusqueda { get; set; }
        /// <summary>
        /// There are three string birth-date members, fechaNacimiento, txtfechaNacimiento and
        /// fechaNacimientoTXT; each is stored on its own, so setting one leaves the others
        /// unchanged.
        /// </summary>
        public string fechaNacimiento { get; set; }
        public string flagActualizacion { get; set; }
        public string flagAplicacion { get; set; }
        public string flagRepetido { get; set; }
        public string grupoEmpresarial { get; set; }

        public string horaFinBusqueda { get; set; }

        public string horaInicioBusqueda { get; set; }

        /// <summary>
        /// idEmpresaAnteriorUnificacion, idPersonaUnificado and idpersonaOk are ints, so an unset
        /// value reads 0 and looks the same as an explicit 0.
        /// </summary>
        public int idEmpresaAnteriorUnificacion { get; set; }

        public int idPersonaUnificado { get; set; }

        public int idpersonaOk { get; set; }
        public string imgBase64 { get; set; }

        /// <summary>
        /// The indicador members are ints, not bools, so nothing restricts them to 0 and 1.
        /// </summary>
        public int indicadorAutogenerado { get; set; }

        public int indicadorFallecido { get; set; }

        public int indicadorRegistroManual { get; set; }

        public int indicadorSinCorreo { get; set; }

        public int indicadorVinculada { get; set; }

        public string ingresoAplicacionCodigo { get; set; }
        public string ingresoFechaRegistro { get; set; }

        public string ingresoUsuario { get; set; }

        public int inicio { get; set; }

        public string inicioArma { get; set; }
        public string lugarNacimiento { get; set; }
        public string marcaArma { get; set; }
        public string mes { get; set; }
        public string nacionalidad { get; set; }
        public string nivelInstruccion { get; set; }
        /// <summary>
        /// nombreCompleto and nombrecompleto differ only in case and are distinct members; which
        /// one a given JSON key fills depends on whether the serializer matches names by exact
        /// case.
        /// </summary>
        public string nombreCompleto { get; set; }
        public string nombreEmergencia { get; set; }
        public string nombrecompleto { get; set; }
        public string nombres { get; set; }
        public int numeroColumnas { get; set; }
        public int numeroFilas { get; set; }
        public string origen { get; set; }

        public bool paginable { get; set; } 

        public string pais { get; set; }

        public string paisEmisor { get; set; }
        public string parentescoEmergencia { get; set; }

        public string pasaporte { get; set; }
        /// <summary>
        /// persona, personaOld, personanew and personapariente are ints while personaAnt is a
        /// string, so moving values between them needs a conversion.
        /// </summary>
        public int persona { get; set; }

        public string personaAnt { get; set; }

        public string personaClasificacion { get; set; }

        public int personaOld { get; set; }

        public int personanew { get; set; }
        public string provincia { get; set; }

        public string pymeflag { get; set; }

        public string rangoEtario { get; set; }

        public string rutaFirma { get; set; }
        public string seguroDiscamec { get; set; }

        public string serieArma { get; set; }

        public string sexo { get; set; }

        public string string1 { get; set; }

        public string string2 { get; set; }

        public string string3 { get; set; }

        public string string4 { get; set; }

        public string string5 { get; set; }

        public string string6 { get; set; }

        public string sunatConvenio { get; set; }

        public string sunatdomiciliado { get; set; }

        public string sunatnacionalidad { get; set; }

        public string sunatubigeo { get; set; }

        public string sunatvia { get; set; }

        public string sunatzona { get; set; }

        public string suspensionFonaviFlag { get; set; }
        public string tarjetadeCredito { get; set; }
        public string telefono { get; set; }
        public string telefonoEmergencia { get; set; }

        public string tipoBrevete { get; set; }
        public string tipoCuentaExtranjera { get; set; }
        public string tipoCuentaLocal { get; set; }
        public string tipoDocumento { get; set; }
        public string tipoDocumentoIdentidad { get; set; }
        public int tipoMedico { get; set; }
        public string tipoPersona { get; set; }
        public string tipoPersonaUsuario { get; set; }
        public string txtfechaNacimiento { get; set; }
        public string ultimaFechaModif { get; set; }
        public string ultimoUsuario { get; set; }
        public string uri { get; set; }
        public string vencimientoArma { get; set; }

        public string visaApellido { get; set; }

        public string visaEmail { get; set; }

        public string visaNombre { get; set; }

        public int personapariente { get; set; }
        /// <summary>
        /// estadoVISA and the visa name and email members have no counterpart in RegistroPersona,
        /// so they are not carried when a record is copied only through that type.
        /// </summary>
        public string estadoVISA { get; set; }

        /// <summary>
        /// A serializer that binds by name fills contdorVISA only from a key with this exact
        /// spelling; RegistroPersona uses the same spelling.
        /// </summary>
        public int contdorVISA { get; set; }

        public string fechaNacimientoTXT { get; set; }

    }
}
