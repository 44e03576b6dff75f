/*
 * Wraps a list of CalendarResource items in one events property, which stays null until assigned.
 */
using System.Collections.Generic;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class CalendarListResource
    {
        public List<CalendarResource> events { get; set; }
    }
}
