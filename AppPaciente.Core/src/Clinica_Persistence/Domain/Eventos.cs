/*
 * Calendar event holder that inherits every EntidadFiltros field. It adds display strings and a
 * nested VwHorarioMedicoJson, mirroring several CalendarResource members without sharing a type.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class Eventos : EntidadFiltros
    {
        public string color { get; set; }
        public VwHorarioMedicoJson data { get; set; }
        public string description { get; set; }

        public string end { get; set; }
        public string start { get; set; }
        public string styleClass { get; set; }
        public string title { get; set; }
    }
}
