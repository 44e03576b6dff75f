/*
 * Shows the logged-in person's active favorite doctors, lets them deactivate one and starts
 * appointment booking from one. Each time the page appears, and after each deactivation, the list
 * is requested from the favorites service with the person's id and state "A" and bound to
 * ltMedicos. Deactivation takes two steps: the row is selected first (kept in medicoActual02),
 * then its image is tapped. Booking fills the app-wide App.filtroHorarioMedico with today's date,
 * the doctor's data and the person's first active kinship profile, then opens CitasSucursal.
 */
using AppPaciente.CyleTro;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace AppPaciente.Miscelaneos
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class MisMedicosFavoritos : ContentPage
    {
        /// <summary>
        /// Guard against repeated booking clicks: set when the booking handler starts, cleared on
        /// each path through its try block; while set, further clicks return at once.
        /// </summary>
        private bool dobleclick;

        public List<VwCwMedicosFavoritos> listadoMedicosFavoritos { get; set; }

        public VwHorarioMedicoServiceImpl vwHorarioMedicoServiceImpl;

        public MedicosFavoritosServiceImpl medicosFavoritosServiceImpl;

        public PersonamastServiceImpl personamastServiceImpl;

        public CwPersonaParentescoServiceImpl cwPersonaParentescoServiceImpl;

        /// <summary>
        /// Last row selected in the list; deactivation runs only when this is set, has a nonzero
        /// idMedico and matches the tapped row.
        /// </summary>
        public VwCwMedicosFavoritos medicoActual02 = new VwCwMedicosFavoritos();

        public MisMedicosFavoritos()
        {
            InitializeComponent();
            medicoActual02 = new VwCwMedicosFavoritos();
            vwHorarioMedicoServiceImpl = new VwHorarioMedicoServiceImpl();
            medicosFavoritosServiceImpl = new MedicosFavoritosServiceImpl();
            // Both app-wide filters start as fresh objects, so values from an earlier booking are
            // not reused before this page fills them.
            App.filtroHorarioMedico = new VwHorarioMedicoFiltroJson();

            personamastServiceImpl = new PersonamastServiceImpl();
            cwPersonaParentescoServiceImpl = new CwPersonaParentescoServiceImpl();
            //Para poder seleccionar el perfil para el filtro de citas
            App.filtroHorarioMedFavorSeleccion = new VwHorarioMedicoFiltroJson();

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Clears any earlier selection on every appearance, so returning to the page needs a
            // new selection before a tap can deactivate.
            medicoActual02 = new VwCwMedicosFavoritos();
            VwCwMedicosFavoritosJson vwCwMedicosFavoritosJson = new VwCwMedicosFavoritosJson();
            try
            {
                vwCwMedicosFavoritosJson.persona = App.personoLogiadoActivo.persona;
                // Only favorites in state "A" are requested, so deactivated entries are left out.
                vwCwMedicosFavoritosJson.estado = "A";
                listadoMedicosFavoritos = new List<VwCwMedicosFavoritos>();
                listadoMedicosFavoritos = (await medicosFavoritosServiceImpl.listar(vwCwMedicosFavoritosJson));
                ltMedicos.ItemsSource = listadoMedicosFavoritos;
            }
            catch (Exception e)
            {
                // Any failure while loading, including a missing logged-in person, sends the user
                // back to the root page.
                await Navigation.PopToRootAsync();
            }
        }
        private async void OnTap_Favoritos(object sender, EventArgs e)
        {
            // Nothing happens until a row has been selected.
            if (medicoActual02 == null || medicoActual02.idMedico == 0) { return; }
            try
            {
                var sd = (Image)sender;
                var medicoActual03 = new VwCwMedicosFavoritos();
                medicoActual03 = (VwCwMedicosFavoritos)sd.BindingContext;
                // The tapped image must belong to the selected row; tapping another row's image is
                // ignored.
                if (medicoActual02.idMedico != medicoActual03.idMedico)
                {
                    return;
                }
                VwCwMedicosFavoritosJson vwCwMedicosFavoritosJson = new VwCwMedicosFavoritosJson();
                VwCwMedicosFavoritosJsonPK medicosjsonPK = new VwCwMedicosFavoritosJsonPK();
                medicosjsonPK.idMedicoFavorito = medicoActual03.idMedicoFavorito;
                var medicoAEliminar = new VwCwMedicosFavoritos();
                // State "A" becomes "I"; for any other state the request's estado is left unset.
                if (medicoActual03.estado.Equals("A"))
                {
                    vwCwMedicosFavoritosJson.estado = "I";
                }
                // The update request carries only the favorite's key and the new state.
                vwCwMedicosFavoritosJson.id = medicosjsonPK;
                await medicosFavoritosServiceImpl.actualizar(vwCwMedicosFavoritosJson);
                vwCwMedicosFavoritosJson = new VwCwMedicosFavoritosJson();
                vwCwMedicosFavoritosJson.persona = App.personoLogiadoActivo.persona;
                vwCwMedicosFavoritosJson.estado = "A";
                listadoMedicosFavoritos = new List<VwCwMedicosFavoritos>();
                // Reloads with the same criteria as OnAppearing, so the entry just deactivated
                // drops out of the list.
                listadoMedicosFavoritos = (await medicosFavoritosServiceImpl.listar(vwCwMedicosFavoritosJson));
                ltMedicos.ItemsSource = listadoMedicosFavoritos;
                // Clears the selection so the next deactivation needs a fresh select.
                medicoActual02 = new VwCwMedicosFavoritos();
            }
            catch (Exception e1)
            {
                await DisplayAlert("Aviso", "No se pudo actualizar la lista de médicos favoritos.", "OK");
            }

        }
        private void onSelect_Medicos(Object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var medicoActual01 = new VwCwMedicosFavoritos();
                // "as" yields null for an item of another type, which the tap handler's guard then
                // rejects.
                var medicataActual02 = e.SelectedItem as VwCwMedicosFavoritos;
                medicoActual02 = medicataActual02;

            }
            catch (Exception e1)
            {

            }

        }

        private async void onClick_AgendarCitaAsync(Object sender, EventArgs e)
        {
            if (dobleclick == false)
            {
                dobleclick = true;
                var button = (Button)sender;
                var medicoActual01 = new VwCwMedicosFavoritos();
                medicoActual01 = (VwCwMedicosFavoritos)button.BindingContext;
                dobleclick = true;
                DateTime myDateTime = DateTime.Now;
                var sDay = Convert.ToString(myDateTime.Day);
                var sMonth = Convert.ToString(myDateTime.Month);
                var sYear = Convert.ToString(myDateTime.Year);
                // Builds fechaInicio as yyyyMMdd: month 3 and day 7 are padded to "03" and "07"
                // and appended after the four-digit year.
                App.filtroHorarioMedico.fechaInicio = sYear + sMonth.PadLeft(2, '0') + sDay.PadLeft(2, '0');

                App.filtroHorarioMedico.sucursal = medicoActual01.sede;
                App.filtroHorarioMedico.indicadorVirtual = medicoActual01.indicadorVirtual;
                App.filtroHorarioMedico.idEspecialidad = medicoActual01.idEspecialidad;
                App.filtroHorarioMedico.medico = medicoActual01.idMedico;
                App.filtroHorarioMedico.string1 = medicoActual01.descripcionLocal;
                //Se agrega el paramentro de la persona logeada
                var vwCwPersonaParentescoEnvio = new VwCwPersonaParentescoEnvio();
                vwCwPersonaParentescoEnvio.personapariente = App.personoLogiadoActivo.persona;
                // Asks for kinship records of the logged-in person in state "A".
                vwCwPersonaParentescoEnvio.estadoParentesco = "A";
                try
                {
                // Skip(0) leaves the sequence unchanged, so the first returned profile becomes the
                // patient of the booking.
                var perfilPaciente = (await cwPersonaParentescoServiceImpl.listar(vwCwPersonaParentescoEnvio)).Skip(0).FirstOrDefault();
                if (perfilPaciente != null)
                {
                    App.filtroHorarioMedico.pacienteId = perfilPaciente.persona;
                    App.filtroHorarioMedico.perReserva = perfilPaciente.persona;
                    App.filtroHorarioMedico.tipoPaciente = perfilPaciente.tipoparentesco;
                    App.filtroHorarioMedico.nombreCompleto = perfilPaciente.nombreCompleto;
                    App.filtroHorarioMedico.imgBase64 = perfilPaciente.imgBase64;
                    App.filtroHorarioMedico.apellidoMaterno = perfilPaciente.apellidoMaterno;
                    App.filtroHorarioMedico.apellidoPaterno = perfilPaciente.apellidoPaterno;
                    App.filtroHorarioMedico.nombres = perfilPaciente.nombres;
                    App.filtroHorarioMedico.documento = perfilPaciente.documento;
                    App.filtroHorarioMedico.visaEmail = perfilPaciente.visaEmail;

                    // The selection filter takes the filter just filled, and estadoGrupoAtencion
                    // is then set on it to 2.
                    App.filtroHorarioMedFavorSeleccion = App.filtroHorarioMedico;
                    App.filtroHorarioMedFavorSeleccion.estadoGrupoAtencion = 2;
                    await Navigation.PushAsync(new CitasSucursal(true)).ConfigureAwait(false);
                    dobleclick = false;
                }
                else
                {
                    // Without a profile the flag is cleared and no navigation happens.
                    dobleclick = false;
                    return;
                }
                }
                catch (Exception)
                {
                    // A failed lookup or navigation clears the flag so the button works again.
                    dobleclick = false;
                }
            }
            else
            {
                return;
            }

        }

        private async void btnClick_InicioAsync(Object sender, EventArgs e)
        {
            // Home button: leaves the page and returns to the root of the navigation stack.
            await Navigation.PopToRootAsync();
        }
    }
}
