/*
 * Plain holder pairing a person's first and last name with one DateTime value in fecha.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public class Birthdays
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime fecha { get; set; }

    }
}
