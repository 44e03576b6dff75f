/*
 * Mutable holder for one calendar entry. start, end, starTime and fecha are plain strings, not
 * DateTime, so no format or ordering is enforced here. data nests a VwHorarioMedicoJson object,
 * which is null until set.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class CalendarResource
    {
        public string color { get; set; }
        public string colorFuente { get; set; }
        public bool estado { get; set; }
        public VwHorarioMedicoJson data { get; set; }
        public string description { get; set; }
        public string end { get; set; }
        public string start { get; set; }
        public string styleClass { get; set; }
        public string title { get; set; }

        public string fecha { get; set; }
        public string index { get; set; }
        public string starTime { get; set; }
        public int sucursal { get; set; }

        public string fechaCompleto { get; set; }
    }
}
