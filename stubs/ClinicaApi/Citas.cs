// Stand-in for the clinic's backend: the booking rules, computed from the doctors' weekly schedules.
using System.Linq;

namespace ClinicaApi
{
    public static partial class Api
    {
        // The schedules of the doctor for the specialty at the site; modality 0 = any.
        static bool Atiende(Ctx c, int vir = 0) => c.D.horarios.Any(h => h.medico == c.I("medico") && h.especialidad == c.I("idEspecialidad") && h.sucursal == c.S("sucursal") && (vir == 0 || h.@virtual == vir));

        // Policlinic: DISP when the doctor attends the specialty there.
        public static object ReglaPoli(Ctx c) => new { resultOK = true, mensaje = Atiende(c) ? "DISP" : "NODI" };

        // Clinic cardiology: bool1 presencial, bool2 teleconsulta schedules; neither = NODI.
        public static object ReglaCardio(Ctx c)
        {
            bool p = Atiende(c, 1), t = Atiende(c, 2);
            return new { resultOK = true, bool1 = p, bool2 = t, mensaje = p || t ? "DISP" : "NODI" };
        }

        // Paediatrics at either site: DISP with presencial schedules there, TELE with teleconsulta only, else NODI; other specialties DISP.
        public static object ReglaPediatria(Ctx c)
        {
            var m = c.I("idEspecialidad") != 40 || Atiende(c, 1) ? "DISP" : Atiende(c) ? "TELE" : "NODI";
            return new { resultOK = true, bool1 = m == "DISP", mensaje = m };
        }
    }
}
