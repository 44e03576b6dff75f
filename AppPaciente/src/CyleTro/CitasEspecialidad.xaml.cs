/*
 * Xamarin.Forms page where the patient picks a specialty and a date before searching doctor
 * schedules, with every choice written into the shared App.filtroHorarioMedico filter. The
 * constructor and the date handler store the date, OnAppearing fills the specialty picker from the
 * service, and the picker handler maps the chosen name back to its idEspecialidad. The radio
 * handlers set indicadorVirtual, which the next OnAppearing load sends in its query. The search
 * button checks the filter and then opens CitasMedicos, which reads the same shared filter.
 */
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitasEspecialidad : ContentPage
    {
        public SsGeEspecialidadServiceImpl especialidadServiceImpl;
        /// <summary>
        /// Holds the last list returned by the service; EspecialidadBuscar searches it, so it must
        /// stay in step with the picker items.
        /// </summary>
        public List<SsGeEspecialidadJson> especialidadListarJson { get; set; }
        public int tipoCita { get; set; }
        public string tipoPaciente { get; set; }

        public CitasEspecialidad()
        {
            InitializeComponent();
            especialidadServiceImpl = new SsGeEspecialidadServiceImpl();
            especialidadListarJson = new List<SsGeEspecialidadJson>();
            sucursal.Text = App.filtroHorarioMedico.string1;
            distrito.Text = App.filtroHorarioMedico.string2;
            tipoCita = 0;
            App.filtroHorarioMedico.horaInicioBusqueda = dtFecha.Date;
            string anho = dtFecha.Date.Year.ToString();
            string mes = dtFecha.Date.Month.ToString();
            string dia = dtFecha.Date.Day.ToString();

            // Builds a year-month-day key with zero-padded parts, so month 3 and day 7 give the
            // year followed by "0307".
            App.filtroHorarioMedico.fechaInicio = anho + mes.PadLeft(2, '0') + dia.PadLeft(2, '0');
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();


            // The branch code decides which heading is shown; any value other than "0001" shows
            // "Adquirir cita".
            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                labelTXT.Text = "Agenda tu cita";
            }
            else {
                labelTXT.Text = "Adquirir cita";
            }

            var objItem = new VwHorarioMedicoJson();
            try
            {
                popupLoadingView.IsVisible = true;
                activityIndicator.IsRunning = true;

                sucursal.Text = App.filtroHorarioMedico.string1;
                distrito.Text = App.filtroHorarioMedico.string2;


                objItem.estado = 2;
                objItem.sucursal = App.filtroHorarioMedico.sucursal;
                objItem.estadoConsultorio = 2;
                objItem.idTipoAtencion = 1;
                objItem.idGrupoAtencion = 1;
                // The query object asks for active consultorios of attention type and group 1, and
                // the range flag is passed to the service as a plain string.
                objItem.string2 = "FECHA_FINAL_NO_PASADA_RANGO";
                objItem.indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual;

                // Refills both the backing list and the picker on each appearance, so returning to
                // the page reloads specialties for the current virtual or in-person choice.
                especialidadListarJson = await especialidadServiceImpl.ListadoEspecialidadTarjeta(objItem);
                cboEspecialidad.Items.Clear();

                int i = 0;
                foreach (var item in especialidadListarJson)
                {
                    // Names are trimmed here and again in EspecialidadBuscar, so padding from the
                    // service does not break the lookup.
                    cboEspecialidad.Items.Add(item.nombre.Trim());
                    i++;
                }
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
            catch (Exception e)
            {
                // Any failure while loading sends the user back to the root page instead of
                // leaving an empty picker.
                await Navigation.PopToRootAsync();
            }
        }

        void cboEspecialidad_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cboEspecialidad != null)
                {
                    if (this.cboEspecialidad.SelectedIndex >= 0 && this.cboEspecialidad.SelectedIndex < this.cboEspecialidad.Items.Count)
                    {
                        var item = this.cboEspecialidad.SelectedItem;
                        // The picker holds only text, so the id is recovered by matching the name
                        // against the loaded list.
                        SsGeEspecialidadJson resultado = this.EspecialidadBuscar(item.ToString().Trim());
                        if (resultado != null)
                        {
                            App.filtroHorarioMedico.idEspecialidad = resultado.idEspecialidad;
                        }
                    }
                }
            }
            catch (Exception el)
            {
            }
        }

        /// <summary>
        /// Returns the first entry whose trimmed name matches, so duplicate names resolve to the
        /// first one, and returns null when nothing matches.
        /// </summary>
        SsGeEspecialidadJson EspecialidadBuscar(string descripcion)
        {
            foreach (SsGeEspecialidadJson obj in especialidadListarJson)
            {
                if (obj.nombre.Trim().Equals(descripcion.Trim()))
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// Repeats the constructor's date formatting so the filter follows the date picker.
        /// </summary>
        void dtFecha_BindingContextChanged(object sender, EventArgs e)
        {
            App.filtroHorarioMedico.horaInicioBusqueda = dtFecha.Date;

            string anho = dtFecha.Date.Year.ToString();
            string mes = dtFecha.Date.Month.ToString();
            string dia = dtFecha.Date.Day.ToString();

            App.filtroHorarioMedico.fechaInicio = anho + mes.PadLeft(2, '0') + dia.PadLeft(2, '0');
        }

        void OnDateSelected(object sender, DateChangedEventArgs e)
        {
        }

        void OnClick_BuscarMedico(object sender, EventArgs e)
        {

            // validaFiltro returns true when a check fails, and in that case navigation is
            // skipped.
            if (validaFiltro())
            {
                return;
            }

            Navigation.PushAsync(new CitasMedicos());
        }

        /// <summary>
        /// Runs both checks before returning, so a missing date and a missing specialty can each
        /// show their own warning.
        /// </summary>
        bool validaFiltro()
        {
            bool validacion = false;
            if (App.filtroHorarioMedico.fechaInicio.Length == 0)
            {
                validacion = true;
                MessageNotification.ShowMessageWarning("Seleccione fecha");
            }
            if (this.cboEspecialidad.SelectedIndex < 0)
            {
                validacion = true;
                MessageNotification.ShowMessageWarning("Seleccione especialidad");
            }
            return validacion;
        }

        void onRadioPresencialClick_Activa(object sender, EventArgs e)
        {
            tipoCita = 1;
            // A value of 1 marks in-person and 2 marks virtual; tipoCita is set to the same number
            // for this page.
            App.filtroHorarioMedico.indicadorVirtual = 1;
        }

        void onRadioVirtualClick_Activa(object sender, EventArgs e)
        {
            tipoCita = 2;
            App.filtroHorarioMedico.indicadorVirtual = 2;
        }
    }
}
