namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class VwHorarioMedicoFiltroJson
    {
        public int idEspecialidad { get; set; }
        public int medico { get; set; }
        public int indicadorVirtual { get; set; }
        public int estado { get; set; }
        public int estadoConsultorio { get; set; }
        public int idGrupoAtencion { get; set; }
        public int idTipoAtencion { get; set; }
        public int idCita { get; set; }
        public int idHorario { get; set; }
        public int idServicio { get; set; }
        public int pacienteId { get; set; }
        public int idPaciente { get; set; }
        public int perReserva { get; set; }
        public int perReservo { get; set; }
        public int personaSesion { get; set; }
        public int estadoGrupoAtencion { get; set; }
        public int dayFechaInicioHorario { get; set; }
        public string sucursal { get; set; }
        public string sucursalOpt { get; set; }
        public string string1 { get; set; }
        public string string2 { get; set; }
        public string string3 { get; set; }
        public string string4 { get; set; }
        public string string5 { get; set; }
        public string variebla1 { get; set; }
        public string variebla2 { get; set; }
        public string variebla3 { get; set; }
        public string variebla4 { get; set; }
        public string variebla5 { get; set; }
        public string fechaInicio { get; set; }
        public string fechaBusqueda { get; set; }
        public string fechaInicioBusqueda { get; set; }
        public string horaFin { get; set; }
        public string medicoBusqueda { get; set; }
        public string tiempoPromedioAtencion { get; set; }
        public string perTipoParentesco { get; set; }
        public string tipoPaciente { get; set; }
        public string tcCIFlag { get; set; }
        public string tcTCFlag { get; set; }
        public string nombreCompleto { get; set; }
        public string nombres { get; set; }
        public string apellidoPaterno { get; set; }
        public string apellidoMaterno { get; set; }
        public string documento { get; set; }
        public string visaEmail { get; set; }
        public string imgBase64 { get; set; }
        public string nombreEspecialidad { get; set; }
        public string descripcionConsultorio { get; set; }
        public string fechaTexto { get; set; }
        public string fechaHoraTexto { get; set; }
        public string montoPagar { get; set; }
        public string validad { get; set; }
        public System.DateTime horaInicioBusqueda { get; set; }
    }
}
