/*
 * Lets the logged-in user pick who the appointment is for from their active relatives, a modality
 * (presencial or teleconsulta) and a patient type, and then moves on to the next step of booking.
 * It reads and writes shared static state on App, mostly App.filtroHorarioMedico plus
 * App.entidadFiltrosAux and App.img64Global, and the pages it opens read that state. OnAppearing
 * resets the page and loads the relatives, UpdateLabels mirrors the visible relative into
 * temporalSeleccion, the radio and checkbox handlers set tipoCita and indicadorVirtual, and the
 * picker maps the patient type text to a code in variebla2. The continue button runs ValidarReglas
 * and then validaFiltro, copies temporalSeleccion into App.filtroHorarioMedico, and then either
 * shows a message and returns to the root page or pushes the next page. Almost every branch
 * depends on the sucursal code ("0001" or "0002") and on indicadorVirtual (1 or 2).
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using AppPaciente.Core.Utilitarios;
using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using AppPaciente.Core.Clinica_Business.Service;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Clinica_Views.AlertDialogServiceHtml;
using AppPaciente.Clinica_Views.AlertDialogServicePDF;
using System.Linq;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using System.Threading.Tasks;

namespace AppPaciente.Clinica_Views.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitasSucursalTipos : ContentPage
    {
        /// <summary>
        /// Re-entry guard for OnClick_ValidaSucursalAsync, set while a continue attempt is running.
        /// It is cleared on the paths that stay on this page, and OnAppearing clears it when the
        /// page shows again after a push.
        /// </summary>
        private bool dobleclick;
        /// <summary>
        /// Plain-text dialog service, resolved through DependencyService in the constructor.
        /// validaFiltro, the modality handlers and the continue flow use it.
        /// </summary>
        private readonly IAlertDialogService alertDialogService;
        /// <summary>
        /// Dialog service whose body is HTML. It shows messages fetched from the miscelaneous
        /// tables and the checkbox reminders in ValidarReglas.
        /// </summary>
        private readonly IAlertDialogServiceHtml alertDialogServiceHtml;
        /// <summary>
        /// Dialog service that opens a document from a URL. The terms and consent label handlers
        /// use it.
        /// </summary>
        private readonly IAlertDialogServicePDF alertDialogServicePDF;
        public bool estadoPanel { get; set; }
        public bool estadoModalidad { get; set; }
        public int valorPanel { get; set; }
        /// <summary>
        /// Chosen modality: 0 means none yet, 1 presencial and 2 teleconsulta. OnAppearing resets
        /// it to 0, and validaFiltro reads it to decide which messages to show.
        /// </summary>
        public int tipoCita { get; set; }

        /// <summary>
        /// Reset to an empty string in OnAppearing. The picker handlers declare a local variable
        /// with the same name, which hides this property inside them.
        /// </summary>
        public string tipoPaciente { get; set; }

        /// <summary>
        /// Comes from DependencyService, whereas the three service classes below are created
        /// directly with new.
        /// </summary>
        public CitaMedicaService citaMedicaService;
        public CwPersonaParentescoServiceImpl cwPersonaParentescoServiceImpl;
        public PersonamastServiceImpl personamastServiceImpl;
        /// <summary>
        /// Relatives returned by the parentesco service for the logged-in person. The list is bound
        /// as ItemsSource of listadoPaciente, so its first entry is the one selected by default.
        /// </summary>
        public List<VwCwPersonaParentescoJson> listarParientes { get; set; }


        /// <summary>
        /// Updated from currentItem on every PositionChanged event.
        /// </summary>
        public VwCwPersonaParentescoJson personaSeleccion { get; set; }

        /// <summary>
        /// Set to 0 and announced through OnPropertyChanged so that anything bound to Position goes
        /// back to the first relative.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Working copy of the chosen person's data. UpdateLabels fills it, and
        /// OnClick_ValidaSucursalAsync copies it into App.filtroHorarioMedico only after validation
        /// passes.
        /// </summary>
        public VwHorarioMedicoFiltroJson temporalSeleccion { get; set; }

        /// <summary>
        /// Previous and current item and position, as reported by the list's CurrentItemChanged and
        /// PositionChanged events. Only currentItem feeds UpdateLabels.
        /// </summary>
        private VwCwPersonaParentescoJson previousItem;
        private VwCwPersonaParentescoJson currentItem;
        private int previousItemPosition;
        private int currentItemPosition;
        /// <summary>
        /// Set to 1 or 2 inside the modality handlers just before they test it, so within those
        /// handlers only the IsChecked part of each test changes the outcome.
        /// </summary>
        public int estadoActual { get; set; }
        /// <summary>
        /// Mirror the two checkboxes. ValidarReglas reads chkTerminosCondiciones and
        /// chkConsentimientoInfor directly, not these fields.
        /// </summary>
        private bool blTerminos;
        private bool blConsentimiento;
        /// <summary>
        /// Becomes true when the "0002" teleconsultation check returns a non-zero number_1.
        /// ValidarReglas then demands both checkboxes. OnAppearing and UpdateLabels reset it, so
        /// each newly shown person is checked again.
        /// </summary>
        private bool permitePoliTele;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;

        /// <summary>
        /// Resolves the dialog services and builds the business services.
        /// App.filtroHorarioMedico.sucursal must already be set before this page is created,
        /// because Equals is called on it here and a null value would throw NullReferenceException.
        /// </summary>
        public CitasSucursalTipos()
        {
            InitializeComponent();
            dobleclick = false;
            citaMedicaService = DependencyService.Get<CitaMedicaService>();
            cwPersonaParentescoServiceImpl = new CwPersonaParentescoServiceImpl();
            personamastServiceImpl = new AppPaciente.Core.Clinica_Business.Service.Impl.PersonamastServiceImpl();
            miscelanioVariosServiceImpl = new AppPaciente.Core.Clinica_Business.Service.Impl.MiscelanioVariosServiceImpl();
            this.alertDialogService = DependencyService.Get<IAlertDialogService>();
            this.alertDialogServiceHtml = DependencyService.Get<IAlertDialogServiceHtml>();
            this.alertDialogServicePDF = DependencyService.Get<IAlertDialogServicePDF>();
            // The heading text is chosen once, at construction: "0001" gets one wording and any
            // other code gets the other.
            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                labelTXT.Text = "Agenda tu cita";
            }
            else
            {
                labelTXT.Text = "Adquirir cita";
            }

        }
        /// <summary>
        /// Runs each time the page becomes visible, including when the user comes back from a
        /// pushed page, so every selection is reset and the relatives are reloaded. Any exception
        /// inside the try, such as a failed service call, is shown as a warning and leaves the page
        /// partly filled.
        /// </summary>
        protected async override void OnAppearing()
        {
            // Clears the flag so that the continue button works again after returning from a page
            // that was pushed while the flag was still set.
            base.OnAppearing();
            dobleclick = false;
            estadoActual = 0;
            tipoPaciente = "";
            estadoModalidad = false;
            permitePoliTele = false;

            VwCwPersonaParentescoEnvio vwCwPersonaParentescoEnvio = new VwCwPersonaParentescoEnvio();
            VwHorarioMedicoFiltroJson filtroEspecialidadGP = new VwHorarioMedicoFiltroJson();
            this.tipoCita = 0;
            this.estadoPanel = false;
            this.estadoModalidad = false;
            listarParientes = new List<VwCwPersonaParentescoJson>();
            temporalSeleccion = new VwHorarioMedicoFiltroJson();
            // The two header labels show string1 and string2 taken from the shared filter.
            sucursal.Text = App.filtroHorarioMedico.string1;
            distrito.Text = App.filtroHorarioMedico.string2;
            try
            {
                this.estadoPanel = false;
                this.valorPanel = 0;
                // Both checkboxes start unchecked and the verification block is hidden until
                // teleconsulta is picked.
                chkConsentimientoInfor.IsChecked = false;
                chkTerminosCondiciones.IsChecked = false;
                bloqueVerifica.IsVisible = false;

                // Asks for the relatives of the logged-in person whose relationship status is "A",
                // and waits for the list before binding it.
                vwCwPersonaParentescoEnvio.personapariente = App.personoLogiadoActivo.persona;
                vwCwPersonaParentescoEnvio.estadoParentesco = "A";
                listarParientes= await cwPersonaParentescoServiceImpl.listar(vwCwPersonaParentescoEnvio);
                listadoPaciente.ItemsSource = listarParientes;

                // Swiping is turned off when there is exactly one entry, because there is nothing
                // to swipe to. An empty list leaves swiping on and currentItem null. A null result
                // makes Count() throw ArgumentNullException, which the catch shows as a warning.
                if (listarParientes.Count() == 1)
                {
                    listadoPaciente.IsSwipeEnabled = false;
                }
                else
                {
                    listadoPaciente.IsSwipeEnabled = true;
                }

                // Takes the first relative, or null when the list is empty; in that case
                // UpdateLabels leaves temporalSeleccion empty.
                currentItem = listarParientes.Skip(0).FirstOrDefault();
                OnPropertyChanged("CurrentItem");
                Position = 0;
                OnPropertyChanged("Position");

                // Fills temporalSeleccion from the first relative so that continuing without
                // swiping still books for that person.
                UpdateLabels();
                /*--Tipo de Paciente*/
                cboTipoPaciente.Items.Clear();
                if (App.filtroHorarioMedico.sucursal.Equals("0001"))
                {
                    cboTipoPaciente.Items.Add("Seguro");
                    cboTipoPaciente.Items.Add("Particular");
                    cboTipoPaciente.Items.Add("Otros (Trabajadores, Socio NORVOTRA, Cooperativas)");
                }
                if (App.filtroHorarioMedico.sucursal.Equals("0002"))
                {
                    cboTipoPaciente.Items.Add("Particular");
                    cboTipoPaciente.Items.Add("Otros (Trabajadores, Socio NORVOTRA, Cooperativas)");
                }
                // Restores a modality carried over in indicadorVirtual: 1 checks rdPresencial and
                // 2 checks rdTeleConsulta. Setting IsChecked can raise that radio's CheckedChanged
                // event and run the handler wired to it in XAML. In both cases variebla2 is
                // cleared, so the patient type has to be chosen again.
                if (App.filtroHorarioMedico.indicadorVirtual > 0)
                {
                    if (App.filtroHorarioMedico.indicadorVirtual == 1)
                    {
                        rdPresencial.IsChecked = true;
                        tipoCita = 1;
                        App.filtroHorarioMedico.variebla2 = null;
                    }
                }
                if (App.filtroHorarioMedico.indicadorVirtual > 0)
                {
                    if (App.filtroHorarioMedico.indicadorVirtual == 2)
                    {
                        rdTeleConsulta.IsChecked = true;
                        tipoCita = 2;
                        App.filtroHorarioMedico.variebla2 = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageNotification.ShowMessageWarning(ex.Message);
            }
        }


        /// <summary>
        /// Returns to the first page of the navigation stack and leaves the shared filter as it is.
        /// </summary>
        async private void OnInicioMenu(object sender, EventArgs e)
        {
            await Navigation.PopToRootAsync();
        }
        /// <summary>
        /// Opens the teleconsultation terms document in the PDF dialog. Code "0001" opens one
        /// document and any other code opens the other.
        /// </summary>
        async private void OnLabelAceptoTermino(object sender, EventArgs e)
        {
            string msjTyC = "";
            string url = "";

            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                msjTyC = "";
                url = "http://203.0.113.10:9087/CitasWebPrueba/assets/resources/doc/nuevo/TERMINOS_CONDICIONES_TELECONSULTA_CLINICA.pdf";
            }
            else
            {
                msjTyC = "";
                url = "http://203.0.113.10:9087/CitasWebPrueba/assets/resources/doc/nuevo/TERMINOS_CONDICIONES_TELECONSULTA_POLICLINICO.pdf";
            }

            await alertDialogServicePDF.ShowDialogAsync(
               msjTyC,
               url,
               "Cerrar"
               );
        }
        /// <summary>
        /// Same pattern as the terms handler, but for the informed-consent document. Again "0001"
        /// chooses one file and every other code the second.
        /// </summary>
        async private void OnLabelAceptoConsentimiento(object sender, EventArgs e)
        {
            string msjTyC = "";
            string url = "";

            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                msjTyC = "";
                url = "http://203.0.113.10:9087/CitasWebPrueba/assets/resources/doc/CONSENTIMIENTO_INFORMADO_TELECONSULTA_CLINICA.pdf";
            }
            else
            {
                msjTyC = "";
                url = "http://203.0.113.10:9087/CitasWebPrueba/assets/resources/doc/CONSENTIMIENTO_INFORMADO_TELECONSULTA_POLICLINICO.pdf";
            }
            await alertDialogServicePDF.ShowDialogAsync(
               msjTyC,
               url,
               "Cerrar");
        }
        /// <summary>
        /// The "as" casts turn an item of any other type into null, and UpdateLabels then does
        /// nothing.
        /// </summary>
        private void OnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            previousItem = e.PreviousItem as VwCwPersonaParentescoJson;
            currentItem = e.CurrentItem as VwCwPersonaParentescoJson;
            UpdateLabels();
        }

        /// <summary>
        /// personaSeleccion takes whatever currentItem holds when this event runs, and then the
        /// selection is mirrored again.
        /// </summary>
        private void OnPositionChanged(object sender, PositionChangedEventArgs e)
        {
            previousItemPosition = e.PreviousPosition;
            currentItemPosition = e.CurrentPosition;
            personaSeleccion = currentItem;
            UpdateLabels();
        }

        private void OnFrameTapped(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the visible relative into temporalSeleccion and into the shared App fields read
        /// by later pages. When currentItem is null, the values copied for the previous person are
        /// kept.
        /// </summary>
        private void UpdateLabels()
        {
            if (currentItem != null)
            {
                // Other pages and the teleconsultation checks read App.entidadFiltrosAux.persona,
                // so it must follow the person on screen.
                App.entidadFiltrosAux.persona = currentItem.persona;
                temporalSeleccion.pacienteId = currentItem.persona;


                // Both tipoPaciente and perTipoParentesco receive the relationship type. The
                // patient type chosen in the picker goes to variebla2 and variebla3 instead.
                temporalSeleccion.tipoPaciente = currentItem.tipoparentesco;
                temporalSeleccion.perTipoParentesco = currentItem.tipoparentesco;
                temporalSeleccion.nombreCompleto = currentItem.nombreCompleto;
                temporalSeleccion.imgBase64 = currentItem.imgBase64;
                App.img64Global = currentItem.imgBase64;
                temporalSeleccion.apellidoMaterno = currentItem.apellidoMaterno;
                temporalSeleccion.apellidoPaterno = currentItem.apellidoPaterno;
                temporalSeleccion.nombres = currentItem.nombres;
                temporalSeleccion.documento = currentItem.documento;
                temporalSeleccion.visaEmail = currentItem.visaEmail;

                // A different person may have a different teleconsultation history, so the
                // permission has to be earned again through the check in ValidarReglas.
                permitePoliTele = false;
            }

        }

        /// <summary>
        /// Because indicadorVirtual is set to 1 just before it is tested, the else branch runs: the
        /// verification block is hidden and estadoModalidad is set to false.
        /// </summary>
        private void onRadioPresencialClick_Activa(object sender, EventArgs e)
        {
            tipoCita = 1;
            App.filtroHorarioMedico.indicadorVirtual = 1;
            App.filtroHorarioMedico.variebla1 = "Presencial";
            if (App.filtroHorarioMedico.indicadorVirtual == 2)
            {
                this.estadoModalidad = true;
                this.bloqueVerifica.IsVisible = true;
            }
            else
            {
                this.bloqueVerifica.IsVisible = false;
                this.estadoModalidad = false;
            }

        }

        /// <summary>
        /// indicadorVirtual is set to 2 right before the test, so estadoModalidad always ends up
        /// true. This handler does not touch bloqueVerifica.
        /// </summary>
        private void onRadioVirtualClick_Activa(object sender, EventArgs e)
        {
            tipoCita = 2;
            App.filtroHorarioMedico.indicadorVirtual = 2;
            App.filtroHorarioMedico.variebla1 = "Teleconsulta";
            if (App.filtroHorarioMedico.indicadorVirtual == 2)
            {
                this.estadoModalidad = true;
            }
            else
            {
                this.estadoModalidad = false;
            }
        }
        /// <summary>
        /// Returns false and shows a message for each piece that is missing; true means the
        /// continue flow may go on. The dialog calls are not awaited, so the method returns at
        /// once.
        /// </summary>
        private Boolean validaFiltro()
        {
            Boolean blEstado = true;
            // With no modality and no patient type, one combined message is shown and the method
            // returns at once, so the separate messages below are not added.
            if (tipoCita == 0)
            {
                if (App.filtroHorarioMedico.variebla2 == null)
                {
                    blEstado = false;
                    alertDialogService.ShowDialogAsync(
                    "Información",
                    "Debe seleccionar modalidad y tipo paciente.",
                    "Cerrar");
                    return blEstado;
                }
            }
            // Example: tipoCita 0 and variebla2 "TAC_PAR" skips the early return, shows only the
            // modality message and returns false.
            if (tipoCita == 0)
            {
                blEstado = false;
                alertDialogService.ShowDialogAsync(
                "Información",
                "Debe seleccionar modalidad.",
                "Cerrar");
            }
            // Teleconsulta also needs variebla4 and variebla5 to be set. Example: tipoCita 2,
            // variebla4 null, variebla5 set and variebla2 "TAC_SEG" produces one message and
            // returns false.
            if (tipoCita == 2)
            {
                if (App.filtroHorarioMedico.variebla4 == null)
                {
                    blEstado = false;
                    alertDialogService.ShowDialogAsync(
                    "Información",
                    "Debe haber leído y aceptado los términos y condiciones de Teleconsulta",
                    "Cerrar");
                }
                if (App.filtroHorarioMedico.variebla5 == null)
                {
                    blEstado = false;
                    alertDialogService.ShowDialogAsync(
                    "Información",
                    "Debe haber leído y aceptado el consentimiento informado para Teleconsulta",
                    "Cerrar");
                }
            }

            // Because of this check, a true result guarantees that variebla2 is not null, and
            // OnClick_ValidaSucursalAsync relies on that when it calls Equals on it.
            if (App.filtroHorarioMedico.variebla2 == null)
            {
                blEstado = false;
                alertDialogService.ShowDialogAsync(
                "Información",
                "Debe seleccionar tipo paciente.",
                "Cerrar");
            }
            return blEstado;
        }
        /// <summary>
        /// Keeps blTerminos equal to the checkbox state on every change.
        /// </summary>
        void chkTerminos_CheckedChanged(System.Object sender, Xamarin.Forms.CheckedChangedEventArgs e)
        {
            if (chkTerminosCondiciones.IsChecked)
            {
                blTerminos = true;
            }
            else
            {
                blTerminos = false;
            }
        }
        /// <summary>
        /// Keeps blConsentimiento equal to the consent checkbox on every change.
        /// </summary>
        void chkConsentimiento_CheckedChanged(System.Object sender, Xamarin.Forms.CheckedChangedEventArgs e)
        {
            if (chkConsentimientoInfor.IsChecked)
            {
                blConsentimiento = true;
            }
            else
            {
                blConsentimiento = false;
            }
        }
        /// <summary>
        /// Maps the picked text to a code in variebla2 and stores the text itself in variebla3.
        /// When nothing is selected, SelectedItem is null, so the Equals call throws. The empty
        /// catch swallows that exception and any failure of the message service, leaving variebla2
        /// as it was.
        /// </summary>
        private async void cboTipoPaciente_SelectedIndexChanged(object sender, EventArgs e)
        {
            var mensajeRetorno = new ModelMensajeJson();
            MA_MiscelaneosDetalle filtroMensaje = new MA_MiscelaneosDetalle();
            try
            {
                if (cboTipoPaciente != null)
                {
                    if (cboTipoPaciente.SelectedIndex <= cboTipoPaciente.Items.Count)
                    {
                        // This local variable hides the page property of the same name; the
                        // property is not updated here.
                        var tipoPaciente = (string)cboTipoPaciente.SelectedItem;
                        if (tipoPaciente.Equals("Seguro"))
                        {
                            App.filtroHorarioMedico.variebla2 = "TAC_SEG";
                        }
                        if (tipoPaciente.Equals("Particular"))
                        {
                            App.filtroHorarioMedico.variebla2 = "TAC_PAR";
                        }
                        // Only for "Otros" with sucursal "0002": the message is fetched from the
                        // miscellaneous table and shown, and the method returns before variebla3
                        // is set. For other sucursal codes, or an indicadorVirtual other than 1 or
                        // 2, variebla3 is set normally.
                        if (tipoPaciente.Equals("Otros (Trabajadores, Socio NORVOTRA, Cooperativas)"))
                        {
                            App.filtroHorarioMedico.variebla2 = "TAC_OTR";

                            // MOSTRAR MENSAJE (Miscelanio)
                            if (App.filtroHorarioMedico.sucursal.Equals("0002"))
                            {
                                filtroMensaje.codigotabla = Constants.MISHEADER_MSJCITA_POLICLINICO;
                                if (App.filtroHorarioMedico.indicadorVirtual == 1)
                                {
                                    filtroMensaje.codigoelemento = Constants.MISDET_MSJCITA_POLICLINICO_INICIO;
                                    mensajeRetorno = new ModelMensajeJson();
                                    mensajeRetorno = await miscelanioVariosServiceImpl.MensajeRetorno(filtroMensaje);
                                    await alertDialogServiceHtml.ShowDialogAsync(
                                      "Información",
                                      mensajeRetorno.mensaje,
                                      "Cerrar");
                                    return;
                                }
                                else
                                {
                                    if (App.filtroHorarioMedico.indicadorVirtual == 2)
                                    {
                                        // This value is replaced by the next assignment, so both
                                        // modalities fetch the same message element.
                                        filtroMensaje.codigoelemento = Constants.MISDET_MSJCITA_POLICLINICO_TELECONSULTA_OTROS_INFO_INFO_CONFCITA;

                                        filtroMensaje.codigoelemento = Constants.MISDET_MSJCITA_POLICLINICO_INICIO;
                                        mensajeRetorno = new ModelMensajeJson();
                                        mensajeRetorno = await miscelanioVariosServiceImpl.MensajeRetorno(filtroMensaje);
                                        await alertDialogServiceHtml.ShowDialogAsync(
                                          "Información",
                                          mensajeRetorno.mensaje,
                                          "Cerrar");
                                        return;
                                    }
                                }
                            } // policlínico

                        }
                        App.filtroHorarioMedico.variebla3 = tipoPaciente;
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Returns true when the continue flow must stop, either because a rule failed or because
        /// this method already navigated away, and false when validaFiltro may run next. Any
        /// exception is shown as a warning and also returns true, which blocks continuing.
        /// </summary>
        private async Task<Boolean> ValidarReglas()
        {
            Boolean confirmar = false;
            ModelMensajeJson mensajeRetorno = new ModelMensajeJson();
            MA_MiscelaneosDetalle filtroMensaje = new MA_MiscelaneosDetalle();
            try
            {
                // For "0001" teleconsulta both checkboxes are required. The terms are checked
                // first, so when both are unchecked only the terms message appears.
                if (App.filtroHorarioMedico.sucursal.Equals("0001") && App.filtroHorarioMedico.indicadorVirtual == 2)
                {
                    if (!chkTerminosCondiciones.IsChecked)
                    {
                        confirmar = true;
                        await alertDialogServiceHtml.ShowDialogAsync(
                           "Información",
                           "Debe haber leído y aceptado los términos y condiciones de Teleconsulta",
                           "Cerrar");
                        return confirmar;
                    }
                    if (!chkConsentimientoInfor.IsChecked)
                    {
                        confirmar = true;
                        await alertDialogServiceHtml.ShowDialogAsync(
                              "Información",
                              "Debe haber leído y aceptado el consentimiento informado para Teleconsulta",
                              "Cerrar");
                        return confirmar;
                    }
                }
                // For "0002" teleconsulta the service reports whether this person already has a
                // teleconsultation there. A number_1 of 0 starts the first-contact flow, which
                // always ends by returning to the root page and yields true.
                if (App.filtroHorarioMedico.sucursal.Equals("0002") && App.filtroHorarioMedico.indicadorVirtual == 2)
                {
                    VwCitaMedicaJson filtro = new VwCitaMedicaJson();
                    VwCitaMedicaJson informacionAcceso = new VwCitaMedicaJson();

                    informacionAcceso = await citaMedicaService.obteberCitaPoliTelemedicina(App.entidadFiltrosAux.persona);

                    if (informacionAcceso.number_1 == 0 && informacionAcceso != null)
                    {
                        // When the confirmation dialog returns false, a contact request is sent
                        // for the person with accion "OK" while the button is disabled and the
                        // loading overlay is shown. Any other answer just returns to the root
                        // page.
                        if (!await alertDialogService.ShowDialogConfirmationAsync(
                                "Confirmación",
                                "¿Está de acuerdo que nos contactemos para su teleconsulta?. Por ser su primera teleconsulta en el Policlínico, lo contactaremos por llamada en menos de 48 horas.",
                                "SI",
                                "NO")
                           )
                        {

                            btnContinuar.IsEnabled = false;
                            await alertDialogService.ShowDialogAsync(
                                "Información",
                                "Se contactarán con ud. en un plazo de 48 horas.",
                                "CERRAR");
                            filtro.personaReservo = App.entidadFiltrosAux.persona;
                            filtro.accion = "OK";
                            popupLoadingView.IsVisible = true;
                            activityIndicator.IsRunning = true;
                            await citaMedicaService.obtenerPersonaVezEmail(filtro);

                            btnContinuar.IsEnabled = true;
                            popupLoadingView.IsVisible = false;
                            activityIndicator.IsRunning = false;
                            await Navigation.PopToRootAsync();

                        }
                        else
                        {
                            await Navigation.PopToRootAsync(); ;
                        }
                        return true;


                    }
                    else
                    {
                        // A non-zero number_1 lets teleconsulta go ahead, but only once both
                        // checkboxes below are ticked. Example: number_1 3, terms ticked and
                        // consent unticked shows the consent message and returns true.
                        permitePoliTele = true;
                    }


                    if (permitePoliTele)
                    {
                        if (!chkTerminosCondiciones.IsChecked)
                        {
                            confirmar = true;
                            await alertDialogServiceHtml.ShowDialogAsync(
                                "Información",
                                "Debe haber leído y aceptado los términos y condiciones de Teleconsulta",
                                "Cerrar"
                                );
                            return confirmar;
                        }
                        if (!chkConsentimientoInfor.IsChecked)
                        {
                            confirmar = true;
                            await alertDialogServiceHtml.ShowDialogAsync(
                                "Información",
                                "Debe haber leído y aceptado el consentimiento informado para Teleconsulta",
                                "Cerrar"
                                );
                            return confirmar;
                        }
                    }
                }
                // Repeats the picker mapping from cboTipoPaciente_SelectedIndexChanged so that
                // variebla2 and variebla3 match the picker at the moment the button is pressed,
                // guarded here against a null SelectedItem.
                if (cboTipoPaciente != null)
                {
                    if (cboTipoPaciente.SelectedIndex <= cboTipoPaciente.Items.Count)
                    {
                        if (cboTipoPaciente.SelectedItem != null)
                        {
                            var tipoPaciente = (string)cboTipoPaciente.SelectedItem;
                            if (tipoPaciente.Equals("Seguro"))
                            {
                                App.filtroHorarioMedico.variebla2 = "TAC_SEG";
                            }
                            if (tipoPaciente.Equals("Particular"))
                            {
                                App.filtroHorarioMedico.variebla2 = "TAC_PAR";
                            }
                            if (tipoPaciente.Equals("Otros (Trabajadores, Socio NORVOTRA, Cooperativas)"))
                            {
                                App.filtroHorarioMedico.variebla2 = "TAC_OTR";

                                // MOSTRAR MENSAJE (Miscelanio)
                                if (App.filtroHorarioMedico.sucursal.Equals("0002"))
                                {
                                    filtroMensaje.codigotabla = Constants.MISHEADER_MSJCITA_POLICLINICO;
                                    // "Otros" at "0002" with either modality shows the configured
                                    // message and stops the flow, so for that case validaFiltro
                                    // and the navigation in the continue flow are never reached.
                                    if (App.filtroHorarioMedico.indicadorVirtual == 1 || App.filtroHorarioMedico.indicadorVirtual == 2)
                                    {
                                        filtroMensaje.codigoelemento = Constants.MISDET_MSJCITA_POLICLINICO_INICIO;
                                        mensajeRetorno = new ModelMensajeJson();
                                        mensajeRetorno = await miscelanioVariosServiceImpl.MensajeRetorno(filtroMensaje);
                                        await alertDialogServiceHtml.ShowDialogAsync(
                                          "Información",
                                          mensajeRetorno.mensaje,
                                          "Cerrar");

                                        confirmar = true;
                                        return confirmar;
                                    }
                                } // policlínico
                            }
                            App.filtroHorarioMedico.variebla3 = tipoPaciente;
                        }
                    }
                }
                return confirmar;
            }
            catch (Exception ex)
            {
                MessageNotification.ShowMessageWarning(ex.Message);
                return true;
            }
        }

        /// <summary>
        /// Handler for the presencial radio. Because estadoActual is set to 1 just before the test,
        /// only IsChecked decides. When checked, it records modality 1, hides the verification
        /// block and unchecks the teleconsulta radio.
        /// </summary>
        async private void OnPresencialChangedAsync(object sender, CheckedChangedEventArgs e)
        {
            estadoActual = 1;
            if (rdPresencial.IsChecked == true && estadoActual == 1)
            {
                /*CUANDO ESTE ACTIVO*/
                App.filtroHorarioMedico.indicadorVirtual = 1;
                tipoCita = 1;
                bloqueVerifica.IsVisible = false;
                rdTeleConsulta.IsChecked = false;
                App.filtroHorarioMedico.variebla1 = "Presencial";
            }
        }

        /// <summary>
        /// When the teleconsulta radio becomes checked, it unchecks both radios and resets tipoCita
        /// to 0, so no modality stays selected. It then explains other ways to get a
        /// teleconsultation: a phone number and a WhatsApp link for "0001", and a web form plus a
        /// WhatsApp link for any other code.
        /// </summary>
        async private void OnTeleconsultaChangedAsync(object sender, CheckedChangedEventArgs e)
        {
            if (rdTeleConsulta.IsChecked == true)
            {
                // Unchecking these radios can raise their CheckedChanged events while this handler
                // is still running. The presencial handler does nothing while its radio is
                // unchecked.
                rdPresencial.IsChecked = false;
                rdTeleConsulta.IsChecked = false;
                tipoCita = 0;
                if (App.filtroHorarioMedico.sucursal.Equals("0001"))
                {
                    await alertDialogService.ShowDialogAsync02(
                                "Información",
                                "Puede adquirirlo llamando al 555 0100 anexo 6001 o por nuestro ",
                                "CERRAR",
                                "whatsapp +511 555 0100",
                                "https://api.whatsapp.com/send/?phone=5115550100&text&type=phone_number&app_absent=0"
                            );
                }
                else
                {
                    await alertDialogService.ShowDialogAsync03(
                                "Información",
                                "Por el momento no es posible adquirir Teleconsulta por este medio. Puede adquirirlo por el ",
                                "CERRAR",
                                "formulario web", " o por nuestro ",
                                "whatsapp +511 555 0200",
                                "https://citas.example/ficha-solicita-cita/form_contacto.php",
                                "https://api.whatsapp.com/send/?phone=5115550200&text&type=phone_number&app_absent=0",
                                "."
                            );
                }
            }
            else
            {
                var filtro = new VwCitaMedicaJson();
                App.filtroHorarioMedico.variebla1 = "Teleconsulta";
                estadoActual = 2;
                if (rdTeleConsulta.IsChecked == true & estadoActual == 2)
                {
                    rdPresencial.IsChecked = false;

                    App.filtroHorarioMedico.indicadorVirtual = 2;
                    tipoCita = 2;

                    if (App.filtroHorarioMedico.sucursal.Equals("0002"))
                    {

                        if (App.filtroHorarioMedico.indicadorVirtual == 2)
                        {

                            VwCitaMedicaJson informacionAcceso = new VwCitaMedicaJson();

                            informacionAcceso = await citaMedicaService.obteberCitaPoliTelemedicina(App.entidadFiltrosAux.persona);

                            if (informacionAcceso.number_1 == 0 && informacionAcceso != null)
                            {
                                if (!await alertDialogService.ShowDialogConfirmationAsync(
                                        "Confirmación",
                                        "¿Está de acuerdo que nos contactemos para su teleconsulta?. Por ser su primera teleconsulta en el Policlínico, lo contactaremos por llamada en menos de 48 horas.",
                                        "SI",
                                        "NO")
                                   )
                                {

                                    btnContinuar.IsEnabled = false;
                                    await alertDialogService.ShowDialogAsync(
                                        "Información",
                                        "Se contactarán con ud. en un plazo de 48 horas.",
                                        "CERRAR");
                                    filtro.personaReservo = App.entidadFiltrosAux.persona;
                                    filtro.accion = "OK";
                                    popupLoadingView.IsVisible = true;
                                    activityIndicator.IsRunning = true;
                                    await citaMedicaService.obtenerPersonaVezEmail(filtro);

                                    btnContinuar.IsEnabled = true;
                                    popupLoadingView.IsVisible = true;
                                    activityIndicator.IsRunning = true;
                                    await Navigation.PopToRootAsync();

                                }
                                else
                                {
                                    await Navigation.PopToRootAsync(); ;
                                }


                            }
                            else
                            {
                                permitePoliTele = true;
                            }

                        }
                        else
                        {
                            await Navigation.PushAsync(new CitasEspecialidadLista());
                        }
                        bloqueVerifica.IsVisible = true;
                    }
                    else
                    {
                        bloqueVerifica.IsVisible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Shared radio handler keyed on the button's Content: "Presencial" selects modality 1 and
        /// any other content selects teleconsulta. It does not read the new checked value, so it
        /// also runs for the radio being unchecked. variebla1 receives the Content text last, after
        /// any awaited dialog or navigation.
        /// </summary>
        async private void OnColorsRadioButtonCheckedChangedAsync(object sender, CheckedChangedEventArgs e)
        {
            var filtro = new VwCitaMedicaJson();
            RadioButton button = sender as RadioButton;
            if (button.Content.Equals("Presencial"))
            {
                App.filtroHorarioMedico.indicadorVirtual = 1;
                tipoCita = 1;
                bloqueVerifica.IsVisible = false;
            }
            else
            {
                App.filtroHorarioMedico.indicadorVirtual = 2;
                tipoCita = 2;

                // For "0002" it runs the same first-teleconsultation check as ValidarReglas:
                // number_1 0 leads to the contact dialog and the root page, and a non-zero value
                // sets permitePoliTele. Both outcomes show the verification block.
                if (App.filtroHorarioMedico.sucursal.Equals("0002"))
                {

                    if (App.filtroHorarioMedico.indicadorVirtual == 2)
                    {

                        VwCitaMedicaJson informacionAcceso = new VwCitaMedicaJson();

                        informacionAcceso = await citaMedicaService.obteberCitaPoliTelemedicina(App.entidadFiltrosAux.persona);

                        if (informacionAcceso.number_1 == 0 && informacionAcceso != null)
                        {
                            if (!await alertDialogService.ShowDialogConfirmationAsync(
                                    "Confirmación",
                                    "¿Está de acuerdo que nos contactemos para su teleconsulta?. Por ser su primera teleconsulta en el Policlínico, lo contactaremos por llamada en menos de 48 horas.",
                                    "SI",
                                    "NO")
                               )
                            {

                                btnContinuar.IsEnabled = false;
                                await alertDialogService.ShowDialogAsync(
                                    "Información",
                                    "Se contactarán con ud. en un plazo de 48 horas.",
                                    "CERRAR");
                                filtro.personaReservo = App.entidadFiltrosAux.persona;
                                filtro.accion = "OK";
                                popupLoadingView.IsVisible = true;
                                activityIndicator.IsRunning = true;
                                await citaMedicaService.obtenerPersonaVezEmail(filtro);

                                btnContinuar.IsEnabled = true;
                                popupLoadingView.IsVisible = true;
                                activityIndicator.IsRunning = true;
                                await Navigation.PopToRootAsync();

                            }
                            else
                            {
                                await Navigation.PopToRootAsync(); ;
                            }


                        }
                        else
                        {
                            permitePoliTele = true;
                        }

                    }
                    else
                    {
                        await Navigation.PushAsync(new CitasEspecialidadLista());
                    }
                    bloqueVerifica.IsVisible = true;
                }
                else
                {
                    bloqueVerifica.IsVisible = true;
                }
            }


            App.filtroHorarioMedico.variebla1 = button.Content.ToString();

        }

        /// <summary>
        /// Returns the dialog service resolved in the constructor.
        /// </summary>
        private IAlertDialogService GetAlertDialogService()
        {
            return this.alertDialogService;
        }
        /// <summary>
        /// Continue button. It runs ValidarReglas, then validaFiltro, copies the chosen person into
        /// the shared filter, and then either shows a configured message and returns to the root
        /// page or pushes the next page.
        /// </summary>
        private async void OnClick_ValidaSucursalAsync(object sender, EventArgs e)
        {

            // A tap while a previous attempt is still running goes to the final else branch, which
            // ignores the tap and clears the flag.
            if (dobleclick == false)
            {
                dobleclick = true;
                var mensajeRetorno = new ModelMensajeJson();
                MA_MiscelaneosDetalle filtroMensaje = new MA_MiscelaneosDetalle();
                // True means ValidarReglas already showed a message or left the page, so the flag
                // is cleared and nothing else happens.
                if (await ValidarReglas())
                {
                    dobleclick = false;
                    return;
                }
                if (validaFiltro())
                {
                    dobleclick = true;
                    // The person's data is copied into the shared filter only after validation,
                    // because the next pages read it from there.
                    App.filtroHorarioMedico.perReserva = temporalSeleccion.pacienteId;
                    App.filtroHorarioMedico.nombreCompleto = temporalSeleccion.nombreCompleto;
                    App.filtroHorarioMedico.apellidoMaterno = temporalSeleccion.apellidoMaterno;
                    App.filtroHorarioMedico.apellidoPaterno = temporalSeleccion.apellidoPaterno;
                    App.filtroHorarioMedico.nombres = temporalSeleccion.nombres;
                    App.filtroHorarioMedico.visaEmail = temporalSeleccion.visaEmail;
                    App.filtroHorarioMedico.documento = temporalSeleccion.documento;
                    App.filtroHorarioMedico.tipoPaciente = temporalSeleccion.tipoPaciente;
                    App.filtroHorarioMedico.perTipoParentesco = temporalSeleccion.perTipoParentesco;
                    // From here variebla2 cannot be null, since validaFiltro returned true. The
                    // message branches are tested in order: "0001" teleconsulta TAC_OTR, "0002"
                    // presencial TAC_OTR, "0002" teleconsulta TAC_OTR, "0002" TAC_OTR with any
                    // other indicadorVirtual, then "0001" teleconsulta TAC_SEG. Each shows a
                    // configured HTML message and returns to the root page.
                    if (App.filtroHorarioMedico.sucursal.Equals("0001") && 2 == App.filtroHorarioMedico.indicadorVirtual && App.filtroHorarioMedico.variebla2.Equals("TAC_OTR"))
                    {
                        //mostrar
                        ModelMensajeJson informacion = await miscelanioVariosServiceImpl.mensajeCliTelOtrosInfoConfCita();
                        alertDialogServiceHtml.ShowDialogAsync("Información", informacion.mensaje, "Inicio");
                        await Navigation.PopToRootAsync();
                        dobleclick = false;
                        return;

                    }
                    if (App.filtroHorarioMedico.sucursal.Equals("0002") && 1 == App.filtroHorarioMedico.indicadorVirtual && App.filtroHorarioMedico.variebla2.Equals("TAC_OTR"))
                    {
                        //--MOSTRAR MENSAJE
                        ModelMensajeJson informacion = await miscelanioVariosServiceImpl.mensajPoliPresOtrosInfoConfCita();
                        alertDialogServiceHtml.ShowDialogAsync("Información", informacion.mensaje, "Inicio");
                        await Navigation.PopToRootAsync();
                        dobleclick = false;
                        return;

                    }
                    if (App.filtroHorarioMedico.sucursal.Equals("0002") && 2 == App.filtroHorarioMedico.indicadorVirtual && App.filtroHorarioMedico.variebla2.Equals("TAC_OTR"))
                    {
                        //--MOSTRAR MENSAJE
                        ModelMensajeJson informacion = await miscelanioVariosServiceImpl.mensajPoliTelOtrosInfoConfCita();
                        alertDialogServiceHtml.ShowDialogAsync("Información", informacion.mensaje, "Inicio");
                        await Navigation.PopToRootAsync();
                        dobleclick = false;
                        return;

                    }
                    // Reached only when indicadorVirtual is neither 1 nor 2, because the two
                    // branches above cover those. The person's teleconsultation history is looked
                    // up by perReserva, and a number_1 of 0 shows the first-contact note before
                    // returning to the root page.
                    if (App.filtroHorarioMedico.sucursal.Equals("0002") && App.filtroHorarioMedico.variebla2.Equals("TAC_OTR"))
                    {

                        VwCitaMedicaJson informacionAcceso = new VwCitaMedicaJson();

                        informacionAcceso = await miscelanioVariosServiceImpl.obteberCitaPoliTelemedicina(App.filtroHorarioMedico.perReserva);

                        if (informacionAcceso.number_1 == 0 && informacionAcceso != null)
                        {
                            alertDialogServiceHtml.ShowDialogAsync("Información", "Por ser su primera teleconsulta en el Policlínico, lo contactaremos por llamada en menos de 48 horas.", "Inicio");
                            await Navigation.PopToRootAsync();
                            dobleclick = false;
                            return;
                        }
                        return;

                    }
                    // Example: sucursal "0001", indicadorVirtual 2 and variebla2 "TAC_SEG" fetches
                    // the step message and returns to the root page instead of continuing.
                    if (App.filtroHorarioMedico.sucursal.Equals("0001") && 2 == App.filtroHorarioMedico.indicadorVirtual && App.filtroHorarioMedico.variebla2.Equals("TAC_SEG"))
                    {
                        ModelMensajeJson informacion = await miscelanioVariosServiceImpl.mensajeCliTelSegInfoStep1SinPago();
                        alertDialogServiceHtml.ShowDialogAsync("Información", informacion.mensaje, "Inicio");
                        await Navigation.PopToRootAsync();
                        dobleclick = false;
                        return;
                    }
                    // When App.filtroHorarioMedFavorSeleccion has estadoGrupoAtencion 2, its
                    // specialty and doctor are copied into the shared filter and the page that
                    // generates the appointment opens directly. Otherwise the search page opens.
                    // Example: "0001", presencial, "TAC_PAR" and estadoGrupoAtencion 0 opens the
                    // search page. On both push paths dobleclick stays set until OnAppearing
                    // clears it.
                    if (App.filtroHorarioMedFavorSeleccion.estadoGrupoAtencion == 2)
                    {
                        App.filtroHorarioMedico.idEspecialidad = App.filtroHorarioMedFavorSeleccion.idEspecialidad;
                        App.filtroHorarioMedico.medico = App.filtroHorarioMedFavorSeleccion.medico;
                        await Navigation.PushAsync(new AppPaciente.CyleTro.CitaGenerarPaciente());
                        return;
                    }

                    await Navigation.PushAsync(new BusquedaEspeOrMedico());

                }
                else
                {
                    dobleclick = false;
                }
            }
            else
            {
                dobleclick = false;
                return;
            }
        }


        async private void BtInformation_Clicked(object sender, EventArgs e)
        {
            await this.alertDialogService.ShowDialogAsync(
                "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Sed venenatis.",
                "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Quisque pulvinar imperdiet pharetra. Etiam id laoreet turpis. Sed a sodales nibh, a finibus ipsum. Phasellus nisl magna, congue ac risus in, rutrum faucibus tellus. Suspendisse non vestibulum felis, eget luctus nisi. Etiam efficitur tristique ipsum, eget blandit purus maximus eget. Vestibulum non elit magna. Cras dictum at enim sed hendrerit. Donec commodo diam eget mi commodo, sed consequat tellus iaculis. Pellentesque elementum enim odio, at ultrices nunc venenatis sit amet. Nulla venenatis felis id dui rutrum, et maximus nulla molestie. Aenean convallis, diam a aliquam porttitor, sapien turpis venenatis purus, ut cursus orci sapien sit amet orci. Nulla imperdiet lorem consectetur nunc congue accumsan",
                "Cerrar"
               );
        }

        async private void BtConfirmation_Clicked(object sender, EventArgs e)
        {
            await this.alertDialogService.ShowDialogConfirmationAsync(
                "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Sed venenatis.",
                "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Quisque pulvinar imperdiet pharetra. Etiam id laoreet turpis. Sed a sodales nibh, a finibus ipsum. Phasellus nisl magna, congue ac risus in, rutrum faucibus tellus. Suspendisse non vestibulum felis, eget luctus nisi. Etiam efficitur tristique ipsum, eget blandit purus maximus eget. Vestibulum non elit magna. Cras dictum at enim sed hendrerit. Donec commodo diam eget mi commodo, sed consequat tellus iaculis. Pellentesque elementum enim odio, at ultrices nunc venenatis sit amet. Nulla venenatis felis id dui rutrum, et maximus nulla molestie. Aenean convallis, diam a aliquam porttitor, sapien turpis venenatis purus, ut cursus orci sapien sit amet orci." + Environment.NewLine + "¿Desea continuar?",
                "No",
                "Si"
               );
        }

        private async Task<int> GetTaskOfTResultAsync()
        {
            return 0;
        }

        /// <summary>
        /// Checkbox version of the presencial handler: when ticked, it records modality 1, hides
        /// the verification block and unticks the teleconsulta checkbox.
        /// </summary>
        private void chkPresente_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            estadoActual = 1;
            if (chkPresencial.IsChecked == true && estadoActual == 1)
            {
                /*CUANDO ESTE ACTIVO*/
                App.filtroHorarioMedico.indicadorVirtual = 1;
                tipoCita = 1;
                bloqueVerifica.IsVisible = false;
                chkTeleconsulta.IsChecked = false;
                App.filtroHorarioMedico.variebla1 = "Presencial";
            }
        }

        /// <summary>
        /// Sets variebla1 to "Teleconsulta" and estadoActual to 2 on every change, including
        /// unticking. When ticked, it clears the presencial checkbox, records modality 2 and shows
        /// the verification block.
        /// </summary>
        async private void chkTeleconsulta_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            var filtro = new VwCitaMedicaJson();
            App.filtroHorarioMedico.variebla1 = "Teleconsulta";
            estadoActual = 2;
            if (chkTeleconsulta.IsChecked == true & estadoActual == 2)
            {
                chkPresencial.IsChecked = false;

                App.filtroHorarioMedico.indicadorVirtual = 2;
                tipoCita = 2;

                // For "0002" it runs the same first-teleconsultation check as ValidarReglas:
                // number_1 0 leads to the contact dialog and the root page, and any other value
                // sets permitePoliTele.
                if (App.filtroHorarioMedico.sucursal.Equals("0002"))
                {

                    if (App.filtroHorarioMedico.indicadorVirtual == 2)
                    {

                        VwCitaMedicaJson informacionAcceso = new VwCitaMedicaJson();

                        informacionAcceso = await citaMedicaService.obteberCitaPoliTelemedicina(App.entidadFiltrosAux.persona);

                        if (informacionAcceso.number_1 == 0 && informacionAcceso != null)
                        {
                            if (!await alertDialogService.ShowDialogConfirmationAsync(
                                    "Confirmación",
                                    "¿Está de acuerdo que nos contactemos para su teleconsulta?. Por ser su primera teleconsulta en el Policlínico, lo contactaremos por llamada en menos de 48 horas.",
                                    "SI",
                                    "NO")
                               )
                            {

                                btnContinuar.IsEnabled = false;
                                await alertDialogService.ShowDialogAsync(
                                    "Información",
                                    "Se contactarán con ud. en un plazo de 48 horas.",
                                    "CERRAR");
                                filtro.personaReservo = App.entidadFiltrosAux.persona;
                                filtro.accion = "OK";
                                popupLoadingView.IsVisible = true;
                                activityIndicator.IsRunning = true;
                                await citaMedicaService.obtenerPersonaVezEmail(filtro);

                                btnContinuar.IsEnabled = true;
                                popupLoadingView.IsVisible = true;
                                activityIndicator.IsRunning = true;
                                await Navigation.PopToRootAsync();

                            }
                            else
                            {
                                await Navigation.PopToRootAsync(); ;
                            }


                        }
                        else
                        {
                            permitePoliTele = true;
                        }

                    }
                    else
                    {
                        await Navigation.PushAsync(new CitasEspecialidadLista());
                    }
                    bloqueVerifica.IsVisible = true;
                }
                else
                {
                    bloqueVerifica.IsVisible = true;
                }
            }
        }
    }

}
