/*
 * Base holder of filter and display fields; BloqueHorario and Eventos inherit it, so any property
 * added here appears on both. It keeps ids such as idMedico and idEspecialidad next to text forms
 * such as txtMedico and txtEspecialidad. It also keeps DateTime fecha and hora next to the strings
 * txtFecha and txtFechaHora. Nothing links the members of each pair, so callers set both.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class EntidadFiltros
    {
        // Filtrar especialista
        public int persona { get; set; }
        public string apellidoMaterno { get; set; }
        public string apellidoPaterno { get; set; }
        public string nombres { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public string direccion { get; set; }
        public string documento { get; set; }
        public int empleado { get; set; }

        public int paciente { get; set; }

        public int idServicio { get; set; }
        public string codigoAgente { get; set; }
        public string dependiente { get; set; }
        public int idEspecialidad { get; set; }
        public int idFavorito { get; set; }
        public int idMedico { get; set; }
        public string txtEspecialidad { get; set; }

        public string txtMedico { get; set; }
        public string txtClinica { get; set; }
        public string txtPaciente { get; set; }

        /// <summary>
        /// Unset fecha and hora hold DateTime.MinValue rather than null.
        /// </summary>
        public DateTime fecha { get; set; }
        public DateTime hora { get; set; }

        public string txtFecha { get; set; }
        public string txtFechaHora { get; set; }

        /// <summary>
        /// TiempoPromedio is a string, while BloqueHorario has a separate int
        /// tiempoPromedioAtencion; the two are unrelated members.
        /// </summary>
        public string TiempoPromedio { get; set; }

        //Usuario clinica
        public string bloquePersona { get; set; }
        public string tipoProcesoPersona { get; set; }
        public string accionActual { get; set; }

    }
}
