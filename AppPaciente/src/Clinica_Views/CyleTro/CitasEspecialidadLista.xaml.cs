/*
 * Lists the medical specialties for the branch held in the shared App.filtroHorarioMedico filter,
 * and lets the patient pick one before moving on to CitasMedicos. Each time the page appears,
 * OnAppearing writes the picker's date into that filter. It then builds a VwHorarioMedicoJson
 * query from the filter and binds the service's result to ltEspecialidad. Selecting a row or
 * tapping a specialty's button stores its idEspecialidad in the same filter. The filter's sucursal
 * must already be set when the page appears, because OnAppearing calls Equals on it.
 */
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Clinica_Views.AlertDialogService;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Clinica_Views.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitasEspecialidadLista : ContentPage
    {
        public SsGeEspecialidadServiceImpl especialidadServiceImpl;
        /// <summary>
        /// Replaced on every appearance by the service result; EspecialidadBuscar searches this
        /// list.
        /// </summary>
        public List<SsGeEspecialidadJson> especialidadListarJson { get; set; }
        private readonly IAlertDialogService alertDialogService;
        /// <summary>
        /// Reset to 0 on every appearance.
        /// </summary>
        public int tipoCita { set; get; }
        public string tipoPaciente { set; get; }
        public CitasEspecialidadLista()
        {
            InitializeComponent();
            especialidadServiceImpl = new SsGeEspecialidadServiceImpl();
            especialidadListarJson = new List<SsGeEspecialidadJson>();
            alertDialogService = DependencyService.Get<IAlertDialogService>();
        }


        private async void OnInicioMenu(object sender, EventArgs e)
        {
            await this.Navigation.PopToRootAsync();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The heading text depends only on whether the branch code equals "0001".
            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                labelTXT.Text = "Agenda tu cita";
            }
            else
            {
                labelTXT.Text = "Adquirir cita";
            }
            var filtroEspecialidad = new VwHorarioMedicoJson();
            sucursal.Text = App.filtroHorarioMedico.string1;
            distrito.Text = App.filtroHorarioMedico.string2;
            tipoCita = 0;
            App.filtroHorarioMedico.horaInicioBusqueda = dtFecha.Date;
            string anio = dtFecha.Date.Year.ToString();
            string mes = dtFecha.Date.Month.ToString();
            string dia = dtFecha.Date.Day.ToString();
            // Builds a yyyyMMdd key by zero-padding month and day, so month 3 and day 7 become
            // "03" and "07" after the four-digit year. dtFecha_BindingContextChanged repeats this
            // same step.
            App.filtroHorarioMedico.fechaInicio = (anio + mes.PadLeft(2, '0') + dia.PadLeft(2, '0'));
            // The loading overlay is shown only while the service call runs, and both the success
            // and failure paths hide it again.
            try
            {
                popupLoadingView.IsVisible = true;
                activityIndicator.IsRunning = true;

                sucursal.Text = App.filtroHorarioMedico.string1;
                distrito.Text = App.filtroHorarioMedico.string2;
                filtroEspecialidad.estado = 2;
                filtroEspecialidad.sucursal = App.filtroHorarioMedico.sucursal;
                filtroEspecialidad.estadoConsultorio = 2;
                filtroEspecialidad.idTipoAtencion = 1;
                filtroEspecialidad.idGrupoAtencion = 1;
                // The literal filter values are passed through to ListadoEspecialidadTarjeta
                // unchanged.
                filtroEspecialidad.string2 = "FECHA_FINAL_NO_PASADA_RANGO";
                filtroEspecialidad.indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual;
                especialidadListarJson = await especialidadServiceImpl.ListadoEspecialidadTarjeta(filtroEspecialidad);
                ltEspecialidad.ItemsSource = especialidadListarJson;
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
            catch (Exception e2)
            {
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
                // On any load failure, the error message is shown and the page stack is popped
                // back to root, so the patient never stays on an empty list.
                alertDialogService.ShowDialogAsync("Información", "No se pudieron cargar las especialidades: " + e2.Message, "Cerrar");
                await this.Navigation.PopToRootAsync();
            }
        }

        private void cboEspecialidad_OnSelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns the first specialty whose trimmed nombre equals the trimmed description, or null
        /// when nothing matches or the list is empty.
        /// </summary>
        private SsGeEspecialidadJson EspecialidadBuscar(string descripcion)
        {
            foreach (var objeto in especialidadListarJson)
            {
                if (objeto.nombre.Trim().Equals(descripcion.Trim()))
                {
                    return objeto;
                }
            }
            return null;
        }

        private void dtFecha_BindingContextChanged(object sender, EventArgs e)
        {
            // Keeps the shared filter's date fields in step with the picker, in the same format
            // OnAppearing uses.
            App.filtroHorarioMedico.horaInicioBusqueda = dtFecha.Date;
            string anio = dtFecha.Date.Year.ToString();
            string mes = dtFecha.Date.Month.ToString();
            string dia = dtFecha.Date.Day.ToString();
            App.filtroHorarioMedico.fechaInicio = (anio + mes.PadLeft(2, '0') + dia.PadLeft(2, '0'));
        }

        private void OnDateSelected(object sender, DateChangedEventArgs e)
        {
        }

        private bool validaFiltro()
        {
            bool valido = false;
            return valido;
        }

        private void onSelect_Especialidad(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var objeto = new SsGeEspecialidadJson();
                // A null or non-specialty selection throws here. The catch block then leaves the
                // previously stored idEspecialidad in place.
                var i = (SsGeEspecialidadJson)e.SelectedItem;
                App.filtroHorarioMedico.idEspecialidad = i.idEspecialidad;
            }
            catch(Exception e2)
            { }
        }
        private void OnClick_Especialidad(object sender, EventArgs e)
        {
            // An id of 0 is treated as no selection, so navigation is blocked until a specialty is
            // chosen.
            if(App.filtroHorarioMedico.idEspecialidad == 0)
            {
                alertDialogService.ShowDialogAsync("Información", "Debe seleccionar especialidad", "Cerrar");
                return;
            }
            
            this.Navigation.PushAsync(new AppPaciente.CyleTro.CitasMedicos());
        }
        private async void OnEspecialidad_Clicked(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            var especialidad = new SsGeEspecialidadJson();
            // The button's BindingContext is the list item it is rendered for, so its specialty id
            // is stored without the zero check that OnClick_Especialidad makes.
            especialidad = (SsGeEspecialidadJson)button.BindingContext;
            App.filtroHorarioMedico.idEspecialidad = especialidad.idEspecialidad;
            this.Navigation.PushAsync(new AppPaciente.CyleTro.CitasMedicos());
        }
    }
}
