/*
 * A Xamarin.Forms page where the patient picks one of two branches before going on to book an
 * appointment. The constructor replaces the shared App.filtroHorarioMedico filter, and either
 * marks the favourites selection with estadoGrupoAtencion 2 or replaces that selection too.
 * OnAppearing clears the branch and the panel highlights. Each tab calls activaPanel, which
 * colours the chosen panel and writes the branch code, name and address into the shared filter.
 * The continue handler may copy the specialty and doctor from a marked favourites selection,
 * checks that a branch is set, then opens the next page.
 */
using System;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppPaciente.CyleTro;
using AppPaciente.Clinica_Views.CyleTro;
using AppPaciente.Clinica_Views.AlertDialogService;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitasSucursal : ContentPage
    {
        /// <summary>
        /// Set to true only by activaPanel for values 1 or 2, and the continue handler requires it.
        /// </summary>
        public bool estadoPanel { get; set; }
        public bool estadoModalidad { get; set; }
        public int valorPanel { get; set; }
        public int tipoCita { get; set; }

        /// <summary>
        /// Blocks repeated continue taps. It is reset to false on appearing and on every tab tap.
        /// </summary>
        private bool dobleclick = false;
        public bool vieneFavoritos = false;

        public string tipoPaciente { get; set; }
        private readonly IAlertDialogService alertDialogService;
        /// <summary>
        /// When ventanaFavorito is true, the existing App.filtroHorarioMedFavorSeleccion is kept
        /// and marked with 2, so it must already exist. When it is false, a fresh object replaces
        /// it, which drops any earlier mark.
        /// </summary>
        public CitasSucursal(bool ventanaFavorito)
        {
            InitializeComponent();

            dobleclick = false;
            if (ventanaFavorito)
            {
                App.filtroHorarioMedFavorSeleccion.estadoGrupoAtencion = 2;
            }
            else
            {
                App.filtroHorarioMedFavorSeleccion = new VwHorarioMedicoFiltroJson();
            }

            estadoPanel = false;
            estadoModalidad = false;

            // A new filter object is created on every construction, so no branch chosen on an
            // earlier visit carries over.
            App.filtroHorarioMedico = new VwHorarioMedicoFiltroJson();
            alertDialogService = DependencyService.Get<IAlertDialogService>();
        }

        async void OnInicioMenu(object sender, EventArgs e)
        {
            await Navigation.PopToRootAsync();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // This runs each time the page is shown, including after coming back from a pushed
            // page, so the branch must be picked again.
            dobleclick = false;
            tipoPaciente = "";

            estadoModalidad = false;
            try
            {
                estadoPanel = false;
                // activaPanel(0) only resets the colours and leaves estadoPanel alone, which is
                // why estadoPanel is cleared just above.
                activaPanel(0);
                valorPanel = 0;

                App.filtroHorarioMedico.variebla4 = "";
                App.filtroHorarioMedico.variebla5 = "";
                // An empty sucursal makes validaFiltro fail, so continue does nothing until a tab
                // is tapped.
                App.filtroHorarioMedico.sucursal = "";
            }
            catch (Exception ex)
            {
                MessageNotification.ShowMessageWarning(ex.Message);
            }
        }

        void OnTabClinica(object sender, EventArgs e)
        {
            dobleclick = false;
            valorPanel = 1;
            activaPanel(valorPanel);
        }

        void OnTabPoliclinico(object sender, EventArgs e)
        {
            dobleclick = false;
            valorPanel = 2;
            activaPanel(valorPanel);
        }

        /// <summary>
        /// Value 0 paints both panels white. Value 1 or 2 highlights that panel in red and fills
        /// the filter's sucursal, string1 and string2. Any other value changes nothing.
        /// </summary>
        void activaPanel(int valor)
        {
            if (valor == 0)
            {
                panelClinica.BackgroundColor = Color.White;
                labelClinica.TextColor = Color.Black;
                panelPoliclinico.BackgroundColor = Color.White;
                labelPoliclinico.TextColor = Color.Black;
                bordeClinica.BorderColor = Color.White;
                bordePoliclinico.BorderColor = Color.White;
            }
            if (valor == 1)
            {
                estadoPanel = true;
                panelClinica.BackgroundColor = Color.Red;
                labelClinica.TextColor = Color.White;
                panelPoliclinico.BackgroundColor = Color.White;
                labelPoliclinico.TextColor = Color.Black;

                App.filtroHorarioMedico.sucursal = "0001";
                App.filtroHorarioMedico.string1 = "Centro Médico Los Olivos";
                App.filtroHorarioMedico.string2 = "Calle Los Olivos 100, Distrito Norte 00001";
                bordeClinica.BorderColor = Color.Red;
                bordePoliclinico.BorderColor = Color.White;
            }

            if (valor == 2)
            {
                estadoPanel = true;
                panelClinica.BackgroundColor = Color.White;
                labelClinica.TextColor = Color.Black;
                panelPoliclinico.BackgroundColor = Color.Red;
                labelPoliclinico.TextColor = Color.White;
                App.filtroHorarioMedico.sucursal = "0002";
                App.filtroHorarioMedico.string1 = "Consultorio Las Palmeras";
                App.filtroHorarioMedico.string2 = "Calle Las Palmeras 200, Distrito Sur 00002";
                bordeClinica.BorderColor = Color.White;
                bordePoliclinico.BorderColor = Color.Red;
            }
        }

        /// <summary>
        /// Returns true when validation fails, meaning no branch is set. The dialog is started
        /// without being awaited, so the method returns at once.
        /// </summary>
        private bool validaFiltro()
        {

            bool validacion = false;

            if (App.filtroHorarioMedico.sucursal.Length == 0)
            {
                validacion = true;
                alertDialogService.ShowDialogAsync("Información", "Seleccione Sede", "Cerrar");
            }

            return validacion;
        }

        async void OnClick_ValidaSucursalAsync(object sender, EventArgs e)
        {

            if (dobleclick == false)
            {
                dobleclick = true;

                // The mark of 2 comes from the constructor's favourites path. It copies the
                // preselected specialty and doctor into the filter used by the next pages.
                if (App.filtroHorarioMedFavorSeleccion.estadoGrupoAtencion == 2)
                {
                    App.filtroHorarioMedico.idEspecialidad = App.filtroHorarioMedFavorSeleccion.idEspecialidad;
                    App.filtroHorarioMedico.medico = App.filtroHorarioMedFavorSeleccion.medico;
                }

                // For example, tapping the first tab sets sucursal to "0001" and leads to
                // CitasSucursalTipos. Tapping the second sets "0002", and any value other than
                // "0001" leads to CitasPoliAviso.
                if (validaFiltro() == false && estadoPanel == true)
                {
                    if (App.filtroHorarioMedico.sucursal.Equals("0001"))
                    {
                        dobleclick = true;
                        Navigation.PushAsync(new CitasSucursalTipos());
                    }
                    else
                    {
                        dobleclick = true;
                        await Navigation.PushAsync(new CitasPoliAviso());
                    }

                }
                else
                {
                    // Clearing the guard lets the user tap again after choosing a branch.
                    dobleclick = false;
                }
            }
            else
            {
                // Further taps are ignored until OnAppearing or a tab tap clears the guard.
                dobleclick = true;
            }

        }

    }
}
