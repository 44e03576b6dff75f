/*
 * Defines two data holders for a schedule block, made only of auto-properties with no behaviour.
 * BloqueHorario inherits every EntidadFiltros property and adds its own, so one instance carries
 * both sets. BloqueHorarioEnviar has no base class and declares only properties that BloqueHorario
 * also has, under the same name and type. Moving data between the two is member-by-member copying
 * done by the caller. A member added to BloqueHorarioEnviar needs a matching name and type on
 * BloqueHorario for those names to keep lining up.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    /// <summary>
    /// idEspecialidad and idServicio below redeclare same-named base properties and so hide them. A
    /// value set through a BloqueHorario reference is not seen when the same object is read as
    /// EntidadFiltros, and the reverse also holds.
    /// </summary>
    public class BloqueHorario : EntidadFiltros
    {
        /// <summary>
        /// atributoListInteger and atributoListNotIn are strings kept apart from the listInteger
        /// and listStringNotIn arrays; nothing here fills one from the other.
        /// </summary>
        public string atributoListInteger { get; set; }
        public string atributoListNotIn { get; set; }
        public bool bool_1 { get; set; }
        public bool bool_2 { get; set; }
        public bool bool_3 { get; set; }
        public bool citaAsignada { get; set; }
        public int tiempoPromedioAtencion { get; set; }
        public string claveUsuario { get; set; }

        public string codigoConsultorio { get; set; }
        public string codigoEspecialidad { get; set; }
        public int contadorTotal { get; set; }
        public string descripcionBloque { get; set; }
        public string descripcionTurno { get; set; }
        public int estado { get; set; }
        public string estiloBloque { get; set; }
        public string etiquetaBloque { get; set; }
        public bool favorite { get; set; }
        /// <summary>
        /// Each DateTime here is non-nullable, so an unset one holds DateTime.MinValue. The string
        /// ...Format members are separate and are not derived from their DateTime twins, so a
        /// caller that needs both must set both.
        /// </summary>
        public DateTime fechaBusqueda { get; set; }
        public DateTime fechaFin { get; set; }
        public DateTime fechaFinBusqueda { get; set; }
        public string fechaFinFormat { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaInicioBusqueda { get; set; }
        public string fechaInicioFormat { get; set; }
        public int flagPago { get; set; }
        /// <summary>
        /// horaInicio, horaFin and their search variants are full DateTime values that also carry a
        /// date part; comparing them as bare times of day means using TimeOfDay.
        /// </summary>
        public DateTime horaFin { get; set; }
        public DateTime horaFinBusqueda { get; set; }
        public string horaFinFormat { get; set; }
        public DateTime horaInicio { get; set; }
        public DateTime horaInicioBusqueda { get; set; }
        public string horaInicioFormat { get; set; }
        public int idCita { get; set; }
        public int idConsultorio { get; set; }
        public int idEspecialidad { get; set; }
        public int idGrupoAtencionCompartido { get; set; }
        public int idHorario { get; set; }
        public int idInasistencia { get; set; }
        public int idServicio { get; set; }
        public int idTurno { get; set; }
        public int inicio { get; set; }
        /// <summary>
        /// Arrays default to null, not empty, so code that iterates listInteger, listStringNotIn or
        /// typeListOrdenacion has to handle null.
        /// </summary>
        public int[] listInteger { get; set; }
        public string[] listStringNotIn { get; set; }
        public string nombreConsultorio { get; set; }
        public string nombreEspecialidad { get; set; }
        public int numeroColumnas { get; set; }
        public int numeroFilas { get; set; }
        public int obligacionId { get; set; }
        public int obligacionEstado { get; set; }
        public bool paginable { get; set; }
        public string patterFecha { get; set; }
        public string patterHora { get; set; }
        public int perReserva { get; set; }
        public int perReservo { get; set; }
        public string perTipoParentesco { get; set; }
        public int periodo { get; set; }
        public int poolConsultorio { get; set; }
        public string servicioItemDescripcion { get; set; }
        public string servicioItemcodigo { get; set; }
        public string string1 { get; set; }
        public string string2 { get; set; }
        public string string3 { get; set; }
        public string string4 { get; set; }
        public string string5 { get; set; }
        public string string6 { get; set; }
        public string tcCIFlag { get; set; }
        public string tcTCFlag { get; set; }

        public string tipoPaciente { get; set; }
        public string tituloBloque { get; set; }
        /// <summary>
        /// typeListOrdenacion and typeOrdenacion are independent members; setting one does not set
        /// the other.
        /// </summary>
        public string[] typeListOrdenacion { get; set; }
        public string typeOrdenacion { get; set; }
        public string uri { get; set; }
        public string visaApellido { get; set; }
        public string visaEmail { get; set; }
        public string visaNombre { get; set; }
        public int valorInteger1 { get; set; }
        public string medicoNombreCompleto { get; set; }

        public string medicoDocumento { get; set; }

        public string pacienteNombreCompleto { get; set; }

        public string pacienteDocumento { get; set; }
        /// <summary>
        /// pacienteId, idPaciente and the inherited paciente are three separate ints, and medico is
        /// separate from the inherited idMedico, so each one is set on its own.
        /// </summary>
        public int pacienteId { get; set; }
        public int medico { get; set; }
        public int idPaciente { get; set; }
        public string flagApp { get; set; }
        public int number_1 { get; set; }
    }
    /// <summary>
    /// Every property here matches a BloqueHorario property by name and type, 31 in all.
    /// BloqueHorario has many more, so members such as fechaFin, horaInicio or the display strings
    /// are absent here.
    /// </summary>
    public class BloqueHorarioEnviar
    {
        public DateTime fechaInicio { get; set; }
        public int idCita { get; set; }
        public int idConsultorio { get; set; }
        public int idEspecialidad { get; set; }
        public int idGrupoAtencionCompartido { get; set; }
        public int idHorario { get; set; }
        public int idInasistencia { get; set; }
        public int idServicio { get; set; }
        public int idTurno { get; set; }
        public int inicio { get; set; }
        public int medico { get; set; }
        public int pacienteId { get; set; }
        public string patterFecha { get; set; }
        public string patterHora { get; set; }
        public int perReserva { get; set; }
        public int perReservo { get; set; }
        public string perTipoParentesco { get; set; }
        public int periodo { get; set; }
        public int poolConsultorio { get; set; }
        public string servicioItemDescripcion { get; set; }
        public string servicioItemcodigo { get; set; }
        public string string1 { get; set; }
        public string string2 { get; set; }
        public string string3 { get; set; }
        public string string4 { get; set; }
        public string string5 { get; set; }
        public string string6 { get; set; }
        public string tcCIFlag { get; set; }
        public string tcTCFlag { get; set; }
        public int tiempoPromedioAtencion { get; set; }
        public string tipoPaciente { get; set; }
    }
}
