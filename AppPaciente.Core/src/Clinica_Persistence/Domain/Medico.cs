/*
 * Flat holder for one doctor record, with paging counters contadorTotal, inicio and numeroFilas
 * next to person data. It repeats several EntidadFiltros names without inheriting from it, so the
 * two types do not share members.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class Medico
    {
        public int contadorTotal { get; set; }
        public int inicio { get; set; }
        public int numeroFilas { get; set; }
        public string apellidoMaterno { get; set; }
        public string apellidoPaterno { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }

        public string direccion { get; set; }
        public string documento { get; set; }
        public string txtPersona { get; set; }
        public int empleado { get; set; }
        public string estadoCivil { get; set; }
        public int estadoEspecialidad { get; set; }
        public int estadoEspecialidadMedico { get; set; }
        public string estadoPersona { get; set; }
        /// <summary>
        /// fechaNacimiento is a string, so no date format or validity is enforced here.
        /// </summary>
        public string fechaNacimiento { get; set; }
        public int idEmpresaMedico { get; set; }
        public int idEspecialidad { get; set; }
        public int idEspecialidadEmpleado { get; set; }
        public int idMedico { get; set; }
        public string nacionalidad { get; set; }
        public string nombre { get; set; }
        /// <summary>
        /// nombreCompleto is stored, not computed from nombres and the apellido fields, so each is
        /// set separately.
        /// </summary>
        public string nombreCompleto { get; set; }
        public string nombres { get; set; }
        public int persona { get; set; }
        public string sexo { get; set; }
        public string tipoDocumento { get; set; }
        public string tipoPersona { get; set; }
    }
}
