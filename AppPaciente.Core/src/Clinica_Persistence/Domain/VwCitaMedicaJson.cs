/*
 * Defines two data holders: VwAppCartagarante, a flat row of guarantee-letter values with paging
 * fields, and VwCitaMedicaJson, a large appointment record that extends EntidadJson. The
 * constructor of VwCitaMedicaJson creates its resulVISA object, so that member starts non-null
 * while every other reference-typed member, the arrays included, starts null. Almost all dates and
 * times are strings, and fechaAlterno is the only DateTime member. Neither class has methods, so
 * any rule about which members are filled for which use sits in the code that builds and reads
 * them.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    /// <summary>
    /// The amounts montototal and montotope and all the dates are strings, so sums or comparisons
    /// need parsing; idgarantia and idPaciente are ints and default to 0.
    /// </summary>
    public class VwAppCartagarante
    {
        public string id { get; set; }
        public int idgarantia { get; set; }
        public string fechapreparacion { get; set; }
        public string cabecera { get; set; }
        public int idPaciente { get; set; }
        public string observacion { get; set; }
        public string fechaaprobacion { get; set; }
        public string fechasolicitud { get; set; }
        public string observacioncarta { get; set; }
        public string moneda { get; set; }
        public string montototal { get; set; }
        public string estadocarta { get; set; }
        public string tipopaciente { get; set; }
        public string montotope { get; set; }
        public string indicadorampliacion { get; set; }
        public string observaciongarantia { get; set; }
        public string numerogarantia { get; set; }
        public string uri { get; set; }
        /// <summary>
        /// This paging group types contadorTotal as int, while VwCitaMedicaJson in the same file
        /// types it as string.
        /// </summary>
        public int contadorTotal { get; set; }
        public int inicio { get; set; }
        public int numeroFilas { get; set; }
        public int numeroColumnas { get; set; }
        public bool paginable { get; set; }
    }

    /// <summary>
    /// Extends EntidadJson and adds only properties and one constructor, so anything beyond holding
    /// values comes from the base class or from callers.
    /// </summary>
    public class VwCitaMedicaJson : EntidadJson
    {
        /// <summary>
        /// Allocating resulVISA here lets callers set its members directly on a new instance;
        /// assigning null to resulVISA later removes that guarantee.
        /// </summary>
        public VwCitaMedicaJson()
        {
            resulVISA = new ResponseVisaDto();
        }
        /// <summary>
        /// atributoListInteger and atributoListNotIn are plain strings that sit next to the typed
        /// arrays listInteger and listStringNotIn, and the class keeps no link between each string
        /// and its array.
        /// </summary>
        public string atributoListInteger { get; set; }
        public string atributoListNotIn { get; set; }
        public bool bool_1 { get; set; }
        public bool bool_2 { get; set; }
        public bool bool_3 { get; set; }
        /// <summary>
        /// citaEstado and citaIndicadorWeb are ints whose values the class does not constrain; 0 is
        /// both their default and a value that can be stored.
        /// </summary>
        public int citaEstado { get; set; }
        public int citaIndicadorWeb { get; set; }
        public string claveUsuario { get; set; }
        public string consultorioCodigo { get; set; }
        public string consultorioDescripcion { get; set; }
        public string consultorioNombre { get; set; }
        public string consultorioPool { get; set; }
        /// <summary>
        /// contadorTotal is a string here although inicio, numeroFilas and numeroColumnas are ints,
        /// so a count must be turned into text before it is stored.
        /// </summary>
        public string contadorTotal { get; set; }
        public string duracionPromedio { get; set; }
        public string duracionReal { get; set; }
        public string encargadoReservaNombreCompleto { get; set; }
        public string especialidadCodigo { get; set; }
        public string especialidadDescripcion { get; set; }
        public string especialidadNombre { get; set; }
        public string estadoCitaHistorialDesc { get; set; }
        public string estadoCitaHistorialTarjetaDesc { get; set; }
        public string estadoCitaHistorialTarjetaIcono { get; set; }
        public string estadoCitaHistorialTarjetaStyle { get; set; }
        public int estadoDocumento { get; set; }
        public string estadoDocumentoDesc { get; set; }
        public string extension { get; set; }
        public bool favorite { get; set; }
        public string fechaBusqueda { get; set; }
        /// <summary>
        /// Date and time members such as fechaCita and fechaCitaFecha are strings, so the class
        /// does no parsing or ordering of them.
        /// </summary>
        public string fechaCita { get; set; }
        public string fechaCitaFecha { get; set; }
        public string fechaFinBusqueda { get; set; }
        public string fechaInicioBusqueda { get; set; }
        public string fechaLlegada { get; set; }
        public string fechaReemplazo { get; set; }
        public string horFinPoli { get; set; }
        public string horaFinBusqueda { get; set; }
        public string horaInicioBusqueda { get; set; }
        public string horarioFechaFin { get; set; }
        public string horarioFechaFinHorario { get; set; }
        public string horarioFechaInicio { get; set; }
        public string horarioFechaInicioHorario { get; set; }
        public string horarioHoraFin { get; set; }
        public string horarioHoraInicio { get; set; }
        /// <summary>
        /// There is one int flag per weekday, Lunes through Domingo, and nothing here ties them to
        /// horarioTipoRegistroHorario or checks their values.
        /// </summary>
        public int horarioIndicadorDomingo { get; set; }
        public int horarioIndicadorJueves { get; set; }
        public int horarioIndicadorLunes { get; set; }
        public int horarioIndicadorMartes { get; set; }
        public int horarioIndicadorMiercoles { get; set; }
        public int horarioIndicadorSabado { get; set; }
        public int horarioIndicadorViernes { get; set; }
        public int horarioTipoRegistroHorario { get; set; }
        /// <summary>
        /// Every id* member is an int, so an unset identifier reads as 0 rather than null.
        /// </summary>
        public int idCita { get; set; }
        public int idCitaRelacionada { get; set; }
        public int idConsultorio { get; set; }
        public int idEspecialidad { get; set; }
        public int idGrupoAtencion { get; set; }
        public int idHorario { get; set; }
        public int idInasistencia { get; set; }
        public int idMedico { get; set; }
        public int idMedicoReemplazo { get; set; }
        public int idOrdenAtencion { get; set; }
        public int idPaciente { get; set; }
        public int idPersonaAntUnificacion { get; set; }
        public int idServicio { get; set; }
        public int idTipoAtencion { get; set; }
        public int idTurno { get; set; }
        public int idUbicacion { get; set; }
        public string imgBase64 { get; set; }
        public int indicadorExcedente { get; set; }
        public int indicadorHistoriaClinica { get; set; }
        public int indicadorInasistencia { get; set; }
        public int indicadorReemplazo { get; set; }
        public int indicadorRegistroCompartido { get; set; }
        public int indicadorVirtual { get; set; }
        public string indicadorVirtualDesc { get; set; }
        public int indicadorWeb { get; set; }
        public int inicio { get; set; }

        public int lineaOrdenAtencion { get; set; }
        /// <summary>
        /// The constructor does not allocate these arrays, so they start null.
        /// </summary>
        public int[] listInteger { get; set; }
        public string[] listStringNotIn { get; set; }
        public string medicoDocumento { get; set; }
        public string medicoEsEmpleado { get; set; }
        public string medicoNombreCompleto { get; set; }
        public string medicoNombreTarjeta { get; set; }
        public string medicoTipoDocumento { get; set; }
        public int medicoTipoMedico { get; set; }
        public string motivoAnulacion { get; set; }
        public int numeroColumnas { get; set; }
        public int numeroFilas { get; set; }
        /// <summary>
        /// oplat, oplng, ovlat and ovlng are strings, so any numeric use of them requires parsing.
        /// </summary>
        public string oplat { get; set; }
        public string oplng { get; set; }
        public string ovlat { get; set; }
        public string ovlng { get; set; }
        public string pacienteApMaterno { get; set; }
        public string pacienteApPaterno { get; set; }
        public string pacienteApellido { get; set; }
        public string pacienteDocumento { get; set; }
        public string pacienteEsPaciente { get; set; }
        public string pacienteNombreCompleto { get; set; }
        public string pacienteNombreTarjeta { get; set; }
        public string pacienteNombres { get; set; }
        public string pacienteTipoDocumento { get; set; }
        public bool paginable { get; set; }
        public string perTipoParentesco { get; set; }
        public string perTipoParentescoDesc { get; set; }
        public string periodo { get; set; }
        public int personaReservo { get; set; }
        /// <summary>
        /// string1 through string10 carry no meaning fixed by this class; only the code that fills
        /// and reads them gives them one.
        /// </summary>
        public string string1 { get; set; }

        public string string2 { get; set; }
        public string string3 { get; set; }
        public string string4 { get; set; }
        public string string5 { get; set; }
        public string string6 { get; set; }
        public string string7 { get; set; }
        public string string8 { get; set; }
        public string string9 { get; set; }
        public string string10 { get; set; }
        public string sucursal { get; set; }
        public string sucursalDescripcion { get; set; }
        public string sucursalDireccion { get; set; }
        public string tcCIFlag { get; set; }
        public string tcTCFlag { get; set; }
        public int tipoCita { get; set; }
        public int tipoCoberturaAtencion { get; set; }
        public string tipoPaciente { get; set; }
        public string tipoPacienteDesc { get; set; }
        public int tipoReemplazo { get; set; }
        public string tipoSedeApp { get; set; }
        /// <summary>
        /// typeListOrdenacion is an array left null by the constructor, while typeOrdenacion is a
        /// single string, and the class does not keep the two consistent.
        /// </summary>
        public string[] typeListOrdenacion { get; set; }
        public string typeOrdenacion { get; set; }
        public string unitTotal { get; set; }
        public string uri { get; set; }
        /// <summary>
        /// The urlZomm members and urlZoomAnfitrion are independent strings whose prefixes are
        /// spelled differently, so code that matches member names as text must use each name
        /// exactly.
        /// </summary>
        public string urlZommAcceso { get; set; }
        public string urlZommAlterno { get; set; }
        public string urlZommCliente { get; set; }
        public string urlZommParameter { get; set; }
        public string urlZommPassword { get; set; }
        public string urlZommUser { get; set; }
        public string urlZoomAnfitrion { get; set; }
        public string visaApellido { get; set; }
        public string visaEmail { get; set; }
        public string visaNombre { get; set; }
        public string accion { get; set; }
        /// <summary>
        /// fechaAlterno is the only DateTime member; when unset it holds DateTime.MinValue, unlike
        /// the string dates, which start null.
        /// </summary>
        public DateTime fechaAlterno { get; set; }
        public int tipoPacientePago { get; set; }
        public string tipodocumento { get; set; }
        public string docdescripcion { get; set; }
        public string motivoReemplazo { get; set; }

        public int personaPariente { get; set; }
        /// <summary>
        /// number_1 and variebla1 through variebla5 have no meaning fixed here beyond their types.
        /// </summary>
        public int number_1 { get; set; }
        public string fechaTexto { get; set; }
        public string fechaHoraTexto { get; set; }
        public string pagoFechaHoraTexto { get; set; }
        public string variebla1 { get; set; }
        public string variebla2 { get; set; }
        public string variebla3 { get; set; }
        public string variebla4 { get; set; }
        public string variebla5 { get; set; }
        public ResponseVisaDto resulVISA { get; set; }

        /// <summary>
        /// booleanvaciomostrar uses the Boolean alias, so it behaves exactly like the other bool
        /// members and defaults to false.
        /// </summary>
        public Boolean booleanvaciomostrar { get; set; }
        /// <summary>
        /// urlFlag is nullable but initialized to false, so it starts false and reads null only
        /// after something assigns null to it.
        /// </summary>
        public bool? urlFlag { get; set; } = false;

    }
}
