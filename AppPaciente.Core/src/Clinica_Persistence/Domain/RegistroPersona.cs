/*
 * A flat set of person properties that parallels PersonamastJson, but uses DateTime instead of
 * string for dates such as fechaNacimiento, ingresoFechaRegistro, ultimaFechaModif,
 * vencimientoArma and the Discamec and document expiry members. These DateTime members are
 * non-nullable, so an unset date reads DateTime.MinValue, not null, and an empty date string from
 * PersonamastJson has no direct place here. There is no constructor or logic: strings start null
 * and ints start at 0.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class RegistroPersona

    
    {
        /// <summary>
        /// PersonamastJson members absent here, such as anno, mes, dia, imgBase64,
        /// atributoListInteger, the bool_ and string slots and the visa members other than
        /// contdorVISA, have no place in this type.
        /// </summary>
        public string accion { get; set; }

        /// <summary>
        /// apellidoMaterno, apellidomaterno, apellidoPaterno and apellidopaterno are four distinct
        /// members that differ only in case; each holds its own value, and which one a JSON key
        /// fills depends on whether the serializer matches names by exact case.
        /// </summary>
        public string apellidoMaterno { get; set; }

        public string apellidoPaterno { get; set; }

        public string apellidomaterno { get; set; }

        public string apellidopaterno { get; set; }

        public string bancoMonedaExtranjera { get; set; }

        public string bancoMonedaLocal { get; set; }
        public string brevete { get; set; }

        /// <summary>
        /// breveteFecvcto is a DateTime here but a string in PersonamastJson, so copying between
        /// them needs a parse that can fail on empty or malformed text; the same holds for each
        /// DateTime member below.
        /// </summary>
        public DateTime breveteFecvcto { get; set; }

        public string busqueda { get; set; }

        public string carnetExtranjeria { get; set; }

        public DateTime carnetextranjeriaFecvcto { get; set; }

        public string celular { get; set; }

        public string celularEmergencia { get; set; }

        public string ciudadNacimiento { get; set; }

        public string clasePersonaCodigo { get; set; }
        public string cmp { get; set; }
        public string codDiscamec { get; set; }
        public string codLicArma { get; set; }
        public string codigoBarras { get; set; }
        public string codigoLdn { get; set; }
        public string codigoPostal { get; set; }
        /// <summary>
        /// contadorTotal, inicio, numeroColumnas, numeroFilas, paginable and uri have the same
        /// types as in PersonamastJson, so they copy across without conversion.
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
        public string fax { get; set; }

        public DateTime fecFinDiscamec { get; set; }

        public DateTime fecIniDiscamec { get; set; }

        /// <summary>
        /// fechaNacimiento is a DateTime, while fechaNacimientoTXT near the end is a string;
        /// nothing keeps the two in step.
        /// </summary>
        public DateTime fechaNacimiento { get; set; }

        public string flagActualizacion { get; set; }

        public string flagRepetido { get; set; }

        public string grupoEmpresarial { get; set; }

        public int idEmpresaAnteriorUnificacion { get; set; }

        public int idPersonaUnificado { get; set; }

        public int idpersonaOk { get; set; }

        /// <summary>
        /// The indicador members are ints, not bools, so they can hold values other than 0 and 1.
        /// </summary>
        public int indicadorAutogenerado { get; set; }

        public int indicadorFallecido { get; set; }

        public int indicadorRegistroManual { get; set; }

        public int indicadorSinCorreo { get; set; }

        public int indicadorVinculada { get; set; }

        public string ingresoAplicacionCodigo { get; set; }

        public DateTime ingresoFechaRegistro { get; set; }

        public string ingresoUsuario { get; set; }

        public int inicio { get; set; }

        public DateTime inicioArma { get; set; }
        public string lugarNacimiento { get; set; }
        public string marcaArma { get; set; }
        public string nacionalidad { get; set; }
        public string nivelInstruccion { get; set; }
        /// <summary>
        /// Only nombreCompleto exists here, without the lower-case nombrecompleto that
        /// PersonamastJson also has.
        /// </summary>
        public string nombreCompleto { get; set; } 
        public string nombreEmergencia { get; set; }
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
        /// persona, personaOld, personanew and personapariente are ints that default to 0, so 0
        /// looks the same as an unset value; personaAnt is a string.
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

        public DateTime ultimaFechaModif { get; set; }
        public string ultimoUsuario { get; set; }
        public string uri { get; set; }
        public DateTime  vencimientoArma { get; set; }

        public int personapariente { get; set; }
        /// <summary>
        /// contdorVISA is an int spelled the same as in PersonamastJson, so a copy by name matches
        /// it.
        /// </summary>
        public int contdorVISA { get; set; }
        public string fechaNacimientoTXT { get; set; }

    }
    
}
