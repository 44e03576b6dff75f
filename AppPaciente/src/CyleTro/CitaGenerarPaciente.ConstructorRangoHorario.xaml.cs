/*
 * Constructs the patient appointment page by building the XAML controls, starting the range and
 * reservation lists empty, setting three auxiliary specialty fields to null, then calling
 * Inicializar.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.CyleTro
{
    public partial class CitaGenerarPaciente : ContentPage
    {
        public CitaGenerarPaciente()
        {
            InitializeComponent();

            this.RangoHorario = new List<RangoCitaMedicoResponse>();
            this.RangoHorarioTipo = new List<RangoCitaMedicoResponse>();
            this.ListaAtencionesDisponibles = new List<Reserva>();
            this.aux_vlist_especialidad_tp1 = null;
            this.aux_vlist_especialidad_tp2 = null;
            this.aux_vlist_especialidad_tp3 = null;
            // Called last, so the three lists already exist and the three auxiliary fields are
            // already null when it runs.
            this.Inicializar();
        }
    }
}
