/*
 * Lists the logged-in user's medical appointments on a swipeable list, filtered by site, by
 * relative and by scheduled versus past state. The constructor fills the site picker with fixed
 * entries and starts loading the user's relatives. Each search first sends a filter to the
 * appointment service. The returned items then get display text, a phone note, a mode label and a
 * relative's image before they are bound to listadoPaciente. Buttons bound to each item copy its
 * fields into the shared App filters and open the reschedule or payment page, or cancel the
 * appointment after confirmation and repeat the search. The site codes, estadoCita and
 * selectParientes are fields that the handlers set and each search reads.
 */
using System;
using System.Collections.Generic;
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.CyleTro;
using System.Threading.Tasks;
using System.Linq;
using Newtonsoft.Json;
using PickerWithIcon.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Miscelaneos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisCitasHistorial : ContentPage
    {
        /// <summary>
        /// Service used for both appointment queries and for cancellations.
        /// </summary>
        public CitaMedicaServiceImpl citaMedicaServiceImpl;
        /// <summary>
        /// Decorated appointments bound to listadoPaciente; buscarHistorial replaces it on each
        /// search.
        /// </summary>
        private List<VwCitaMedicaJson> listarParientes;
        /// <summary>
        /// Previous and current carousel item and position, kept up to date by OnCurrentItemChanged
        /// and OnPositionChanged.
        /// </summary>
        private VwCitaMedicaJson previousItem;
        private VwCitaMedicaJson currentItem;
        private int previousItemPosition;
        private int currentItemPosition;
        /// <summary>
        /// Reset to 0 each time the relatives picker is refilled.
        /// </summary>
        private int idpacienteBuscar = 0;
        /// <summary>
        /// Set from currentItem whenever the list position changes.
        /// </summary>
        public VwCitaMedicaJson personaSeleccion { get; set; }
        public VwCitaMedicaJson temporalSeleccion { get; set; }
        /// <summary>
        /// Selects the search branch in buscarHistorial: 2 runs the scheduled query, and any other
        /// value runs the history query. It starts at 2 in cargarcboSedes and is changed only by
        /// the radio buttons.
        /// </summary>
        private int estadoCita;
        private string urlTeleconsulta = "";

        public List<VwCwPersonaParentescoJson> listarsParientes { get; set; }
        public CwPersonaParentescoServiceImpl cwPersonaParentescoServiceImpl;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;

        public VwCwPersonaParentescoJson selectParientes { get; set; }

        /// <summary>
        /// codigoSEDE and codigoSucursal are always assigned as a pair. The first is sent as
        /// tipoSedeApp, and the second is sent as sucursal and picks the phone note added to each
        /// result.
        /// </summary>
        private string codigoSEDE;
        private string codigoSucursal;
        private readonly IAlertDialogService alertDialogService;
        public MisCitasHistorial()
        {
            // The XAML controls must exist before the pickers below are filled.
            InitializeComponent();
            citaMedicaServiceImpl = new   CitaMedicaServiceImpl();
            cwPersonaParentescoServiceImpl = new CwPersonaParentescoServiceImpl();
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();

            // Fresh shared filter objects for this page; the reschedule, cancel and payment
            // handlers fill them from the chosen appointment.
            App.filtroHorarioMedico = new VwHorarioMedicoFiltroJson();
            App.filtroHorarioMedicoSeleccion  = new VwHorarioMedicoFiltroJson();
            alertDialogService = DependencyService.Get<IAlertDialogService>();
          
            // cargarcboDependientes is not awaited, so it runs up to its first await and then
            // returns. The loading popup is turned on just after that, and cargarcboDependientes
            // turns it off when the relatives arrive.
            cargarcboSedes();
            cargarcboDependientes();
            popupLoadingView.IsVisible = true;
            activityIndicator.IsRunning = true;
        }
        /// <summary>
        /// Only clears the field list; no search runs here, so results appear only after the search
        /// button is pressed.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            VwCitaMedicaJson filtroBusqueda = new VwCitaMedicaJson();
            listarParientes = new List<VwCitaMedicaJson>();
        }

        /// <summary>
        /// Fills the site picker and sets the codes and estadoCita that match its first entry, but
        /// assigns no SelectedIndex. Checking rdAgendadas makes the scheduled query the default.
        /// </summary>
        public void cargarcboSedes()
        {
            cboSede.Items.Clear();
            cboSede.Items.Add("Hospital Alameda");
            cboSede.Items.Add("Centro Médico Ribera");
            codigoSEDE = "TPS_CLIN";
            codigoSucursal = "0001";
            rdAgendadas.IsChecked = true;
            estadoCita = 2;
        }

        public async Task cargarcboDependientes()
        {
            VwCwPersonaParentescoEnvio filtro = new VwCwPersonaParentescoEnvio();

            listarsParientes = new List<VwCwPersonaParentescoJson>();
            filtro.personapariente = App.personoLogiadoActivo.persona;
            filtro.estadoParentesco = "A";
            filtro.atributoListNotIn = "tipoparentesco";
            if (filtro != null)
            {
                listarsParientes = await cwPersonaParentescoServiceImpl.listar(filtro);
                cboDependientes.Items.Clear();
                var i = 0;
                idpacienteBuscar = 0;
                // Leading entry for searching without a relative; buscarPariente normally finds no
                // match for its trimmed text and returns null.
                cboDependientes.Items.Add(" Todos ");

                foreach (var x in listarsParientes)
                {
                    cboDependientes.Items.Add(x.nombreCompleto.Trim());
                    var xidPaciente = x.persona;
                    var idPacienteActivo = App.personoLogiadoActivo.persona;

                    i++;
                }
            }
            // Changing the index raises CboPariente_OnSelectedIndexChanged, which recomputes
            // selectParientes before the popup is hidden.
            cboDependientes.SelectedIndex = 0;
            popupLoadingView.IsVisible = false;
            activityIndicator.IsRunning = false;
        }

        /// <summary>
        /// Maps the chosen label to its site and branch codes. A label matching neither entry
        /// leaves the previous codes in place, and the new site applies only to the next search.
        /// </summary>
        private async void CboSede_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSede != null && cboSede.SelectedIndex <= cboSede.Items.Count)
            {
                var dataSelect = (string) cboSede.SelectedItem;


                if (dataSelect.Equals("Centro Médico Ribera", StringComparison.InvariantCultureIgnoreCase))
                {
                    codigoSEDE = "TPS_POLI";
                    codigoSucursal = "0002";
                }
                if (dataSelect.Equals("Hospital Alameda", StringComparison.InvariantCultureIgnoreCase))
                {
                    codigoSEDE = "TPS_CLIN";
                    codigoSucursal = "0001";
                }
            }
        }

        /// <summary>
        /// Turns the chosen label back into a relative by name, so two relatives with the same
        /// trimmed name always resolve to the first one.
        /// </summary>
        private async void CboPariente_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboDependientes != null && cboDependientes.SelectedIndex <= cboDependientes.Items.Count)
            {
                var dataSelect = cboDependientes.SelectedItem;
                selectParientes = buscarPariente(dataSelect.ToString().Trim());
            }
        }

        /// <summary>
        /// Only records the state for the next search: a button whose Content is "Agendadas" gives
        /// 2, and any other gives 3. No query runs here.
        /// </summary>
        private async void OnColorsRadioButtonCheckedChangedAsync(object sender, CheckedChangedEventArgs e)
        {
            VwCitaMedicaJson objFiltroZ = new VwCitaMedicaJson();
            VwCitaMedicaJson objListarz = new VwCitaMedicaJson();
            if (((RadioButton) sender).Content.Equals("Agendadas"))
            {
                estadoCita = 2;
            }
            else
            {
                estadoCita = 3;
            }
        }

        /// <summary>
        /// Linear search with an exact, case-sensitive comparison of trimmed names. It returns the
        /// first match, or null when nothing matches or the list is empty.
        /// </summary>
        private VwCwPersonaParentescoJson buscarPariente(string descripcion)
        {
            foreach (VwCwPersonaParentescoJson x in listarsParientes)
            {
                if (x.nombreCompleto.Trim().Equals(descripcion.Trim()))
                {
                    return x;
                }
            }
            return null;
        }


        /// <summary>
        /// Runs the "CA" query through listarHistorialPag with the state list {2, 3}. It sends the
        /// site code but no sucursal, and it does not read xestadoCita. It only prefixes the
        /// consulting-room text and adds the phone note before binding the results.
        /// </summary>
        private async void buscarHistorialPasados(int xestadoCita)
        {
            popupLoadingView.IsVisible = true;
            activityIndicator.IsRunning = true;

            // This local hides the listarParientes field, so the list bound here is not stored in
            // the field.
            List<VwCitaMedicaJson> listarParientes = new List<VwCitaMedicaJson>();
            VwCitaMedicaJson objFiltroZ = new VwCitaMedicaJson();
            listarParientes = new List<VwCitaMedicaJson>();
            VwCwPersonaParentescoEnvio filtroOut = new VwCwPersonaParentescoEnvio();

            if (selectParientes != null)
            {
                objFiltroZ.personaPariente = App.personoLogiadoActivo.persona;
                objFiltroZ.idPaciente = selectParientes.persona;
            }
            else
            {
                objFiltroZ.personaPariente = App.personoLogiadoActivo.persona;
            }

            int[] test = new int[2] { 2, 3 };
            objFiltroZ.inicio = 0;
            // Asks for the first page only: 100 rows from offset 0.
            objFiltroZ.numeroFilas = 100;
            objFiltroZ.citaIndicadorWeb = 2;
            objFiltroZ.tipoSedeApp = codigoSEDE;
            objFiltroZ.string1 = "CA";
            objFiltroZ.string5 = "APPMOVIL";
            objFiltroZ.listInteger = test;
            List<VwCitaMedicaJson> listarParientesTemp = new List<VwCitaMedicaJson>();
            listarParientesTemp = await citaMedicaServiceImpl.listarHistorialPag(objFiltroZ);
            listarParientes = new List<VwCitaMedicaJson>();
            if (listarParientesTemp != null)
            {
                foreach (var xmp in listarParientesTemp)
                {
                    xmp.consultorioDescripcion = "Consultorio " + xmp.consultorioDescripcion;
                    // Branch codes other than "0001" and "0002" leave variebla5 as the service
                    // returned it.
                    if (codigoSucursal.Equals("0001"))
                    {
                        xmp.variebla5 = "Para consultas o información llamar al 555-0100";
                    }

                    if (codigoSucursal.Equals("0002"))
                    {
                        xmp.variebla5 = "Para consultas o información llamar al 555-0101";
                    }
                    listarParientes.Add(xmp);
                }
            }

            // The list is never null at this point, so it is bound even when empty. currentItem is
            // then null, and UpdateLabels skips it.
            if (listarParientes != null)
            {
                VwCitaMedicaJson newItem = new VwCitaMedicaJson();
                listadoPaciente.ItemsSource = listarParientes;
                currentItem = listarParientes.Skip(0).FirstOrDefault();
                OnPropertyChanged("CurrentItem");
                OnPropertyChanged("Position");
                UpdateLabels();
            }

            popupLoadingView.IsVisible = false;
            activityIndicator.IsRunning = false;

        }


        /// <summary>
        /// Main search, run by the search button and after a cancellation. State 2 queries
        /// listarMisHistorial with string1 "CA", filtering estadoDocumento by {2, 3}. Any other
        /// state queries listarHistorialPag with "HC" and integer1 set. Both branches then run the
        /// same decoration loop and the same binding steps.
        /// </summary>
        private async void buscarHistorial(int xestadoCita)
        {
            popupLoadingView.IsVisible = true;
            activityIndicator.IsRunning = true;
            VwCitaMedicaJson objFiltroZ = new VwCitaMedicaJson();
            listarParientes = new List<VwCitaMedicaJson>();
            VwCwPersonaParentescoEnvio filtroOut = new VwCwPersonaParentescoEnvio();

            int[] test = new int[2] { 2, 3 };
            List<VwCitaMedicaJson> listarParientesTemp = new List<VwCitaMedicaJson>();
            // Set again after each fetch: "P" gives a date-and-time caption, and "H" gives a date
            // caption plus string3 copied from string2.
            var tipoBusqueda = "P"; 
            
            if (xestadoCita == 2) //AGENDADAS
            {



                // Without a chosen relative, the filter carries only the logged-in person as
                // personaPariente.
                if (selectParientes != null)
                {
                    objFiltroZ.idPaciente = selectParientes.persona;
                    objFiltroZ.personaPariente = App.personoLogiadoActivo.persona;
                }
                else
                {
                    objFiltroZ.personaPariente = App.personoLogiadoActivo.persona;
                }
                
                objFiltroZ.atributoListInteger = "estadoDocumento";
                objFiltroZ.inicio = 0;
                objFiltroZ.numeroFilas = 100;
                objFiltroZ.citaIndicadorWeb = 2;
                objFiltroZ.tipoSedeApp = codigoSEDE;
                objFiltroZ.string1 = "CA";
                objFiltroZ.string5 = "APPMOVIL";
                // Used together with atributoListInteger, so the list {2, 3} applies to
                // estadoDocumento.
                objFiltroZ.listInteger = test;

                objFiltroZ.sucursal = codigoSucursal;
            
                listarParientesTemp = await citaMedicaServiceImpl.listarMisHistorial(objFiltroZ);
                tipoBusqueda = "P";

                listarParientes = new List<VwCitaMedicaJson>();

                if (listarParientesTemp != null)
                {
                    // Pairs each item with its index; listarParientesTemp[i] below is the same
                    // object as value.
                    foreach (var (value, i) in listarParientesTemp.Select((value, i) => (value, i)))
                    {
                        value.bool_1 = true;
                        if (codigoSucursal.Equals("0001"))
                        {
                            value.variebla5 = "Para consultas o información llamar al 555-0100";
                        }

                        if (codigoSucursal.Equals("0002"))
                        {
                            // At branch "0002", an item with indicadorVirtual 2 and
                            // estadoDocumento other than 5 gets the longer teleconsultation note
                            // and urlFlag set. Every other item gets the plain phone note.
                            if (value.indicadorVirtual == 2 && value.estadoDocumento != 5)
                            {
                                var urlZommCliente = value.urlZommCliente; 
                                value.variebla5 = "Para consultas o información llamar al 555-0101.\n El link de teleconsulta aparecerá 20 minutos antes de su atención. ";
                                value.urlFlag = true;

                            }
                            else
                            {
                                value.variebla5 = "Para consultas o información llamar al 555-0101";
                            }
                        }

                        value.consultorioDescripcion = "Consultorio " + value.consultorioDescripcion;
                        // In this branch xestadoCita is 2, so bool_1 stays true. The same check in
                        // the history branch clears bool_1 for estadoDocumento 4 and above.
                        if (xestadoCita != 2)
                        {
                            if (value.estadoDocumento >= 4)
                                value.bool_1 = false;
                        }

                        // tipoBusqueda is "P" here, so scheduled items get the date-and-time
                        // caption.
                        if (tipoBusqueda.Equals("P"))
                        {
                            value.fechaFinBusqueda = "Cita fecha y hora :";
                        }
                        else
                        {
                            value.fechaFinBusqueda = "Cita fecha : ";
                            value.string3 = value.string2;
                        }

                       
                       
                        // fechaCitaFecha is read as a tick count added to midnight UTC of the
                        // first day of 2000. For example, "864000000000", one day of ticks, gives
                        // midnight UTC one day later. A null or non-numeric value makes long.Parse
                        // throw and ends the loop.
                        long baseVal = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
                        
                        var utcDateToLocaDate = new DateTime(baseVal + long.Parse(value.fechaCitaFecha), DateTimeKind.Utc);
                        
                        // indicadorVirtual 2 is labelled "Teleconsulta"; any other value is
                        // labelled "Presencial".
                        if (value.indicadorVirtual == 2)
                        {
                            value.indicadorVirtualDesc = "Teleconsulta";
                        }
                        else
                        {
                            value.indicadorVirtualDesc = "Presencial";
                        }

                        // Finds the relative whose trimmed documento equals the patient's document
                        // and copies that relative's image. The result is null when no relative
                        // matches, including when the relatives have not loaded yet.
                        var logo = listarsParientes.Where(x => x.documento.Trim() == listarParientesTemp[i].pacienteDocumento.Trim()) ;

                        value.imgBase64 =logo.FirstOrDefault()?.imgBase64;
                        value.booleanvaciomostrar = true;
                        listarParientes.Add(value);
                    }
                }

                if (listarParientes == null)
                {
                    listarParientes = new List<VwCitaMedicaJson>();
                    listadoPaciente.ItemsSource = listarParientes;
                }

                // Swipe is turned off for a single item and on for several. currentItem is set to
                // the first item, and UpdateLabels copies that item's personaReservo into
                // App.entidadFiltrosAux.
                if (listarParientes.Count > 0)
                {
                    VwCitaMedicaJson newItem = new VwCitaMedicaJson();
                    if (listarParientes.Count == 1)
                    {
                        listadoPaciente.IsSwipeEnabled = false;                        
                    }
                    else
                    {
                        listadoPaciente.IsSwipeEnabled = true;
                    }

                    listadoPaciente.ItemsSource = listarParientes;
                    listadoPaciente.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepItemsInView;
                    currentItem = listarParientes.Skip(0).FirstOrDefault();
                    OnPropertyChanged("CurrentItem");
                    OnPropertyChanged("Position");
                    UpdateLabels();
                }
                else

                {
                    // Binding the empty list clears any results left from the previous search.
                    listadoPaciente.ItemsSource = listarParientes;
                }


            }

            else //HISTORIAL
            {

                // The history filter always sets integer1 to the logged-in person. When a relative
                // is chosen, it also sends idPaciente and an empty nombreConsulta.
                if (selectParientes != null)
                {
                    objFiltroZ.idPaciente = selectParientes.persona;
                    objFiltroZ.personaPariente = App.personoLogiadoActivo.persona;
                    objFiltroZ.integer1 = App.personoLogiadoActivo.persona; 
                    objFiltroZ.nombreConsulta = "";
                }
                else
                {
                    objFiltroZ.personaPariente = App.personoLogiadoActivo.persona;
                    objFiltroZ.integer1 = App.personoLogiadoActivo.persona; 
                }
                                                
                objFiltroZ.inicio = 0;
                objFiltroZ.numeroFilas = 100;
                objFiltroZ.citaIndicadorWeb = 2;
                objFiltroZ.tipoSedeApp = codigoSEDE;

                // "HC" with no state list, while the scheduled query uses "CA" with {2, 3}.
                objFiltroZ.string1 = "HC";
                objFiltroZ.string5 = "APPMOVIL";
                objFiltroZ.sucursal = codigoSucursal;

                 listarParientesTemp = await citaMedicaServiceImpl.listarHistorialPag(objFiltroZ);
                // "H" makes the loop below use the date-only caption and copy string2 into
                // string3.
                tipoBusqueda = "H";

                listarParientes = new List<VwCitaMedicaJson>();

                if (listarParientesTemp != null)
                {
                    foreach (var (value, i) in listarParientesTemp.Select((value, i) => (value, i)))
                    {
                        value.bool_1 = true;
                        if (codigoSucursal.Equals("0001"))
                        {
                            value.variebla5 = "Para consultas o información llamar al 555-0100";
                        }

                        if (codigoSucursal.Equals("0002"))
                        {
                            // Same teleconsultation note and urlFlag rule as in the scheduled
                            // branch.
                            if (value.indicadorVirtual == 2 && value.estadoDocumento != 5)
                            {
                                var urlZommCliente = value.urlZommCliente; 
                                value.variebla5 = "Para consultas o información llamar al 555-0101.\n El link de teleconsulta aparecerá 20 minutos antes de su atención. ";
                                value.urlFlag = true;

                            }
                            else
                            {
                                value.variebla5 = "Para consultas o información llamar al 555-0101";
                            }
                        }

                        value.consultorioDescripcion = "Consultorio " + value.consultorioDescripcion;
                        // Always true in this branch, so items with estadoDocumento 4 or above get
                        // bool_1 false.
                        if (xestadoCita != 2)
                        {
                            if (value.estadoDocumento >= 4)
                                value.bool_1 = false;
                        }

                        if (tipoBusqueda.Equals("P"))
                        {
                            value.fechaFinBusqueda = "Cita fecha y hora :";
                        }
                        else
                        {
                            value.fechaFinBusqueda = "Cita fecha : ";
                            value.string3 = value.string2;
                        }

                       
                       
                        // Same tick offset from the start of 2000 as in the scheduled branch; it
                        // throws on a null or non-numeric fechaCitaFecha.
                        long baseVal = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
                        
                        var utcDateToLocaDate = new DateTime(baseVal + long.Parse(value.fechaCitaFecha), DateTimeKind.Utc);
                        
                        if (value.indicadorVirtual == 2)
                        {
                            value.indicadorVirtualDesc = "Teleconsulta";
                        }
                        else
                        {
                            value.indicadorVirtualDesc = "Presencial";
                        }

                        // Same image lookup by trimmed document as in the scheduled branch.
                        var logo = listarsParientes.Where(x => x.documento.Trim() == listarParientesTemp[i].pacienteDocumento.Trim()) ;

                        value.imgBase64 =logo.FirstOrDefault()?.imgBase64;
                        value.booleanvaciomostrar = true;

                        listarParientes.Add(value);
                    }
                }

                if (listarParientes == null)
                {
                    listarParientes = new List<VwCitaMedicaJson>();
                    listadoPaciente.ItemsSource = listarParientes;
                }

                // Same swipe, binding and first-item selection as in the scheduled branch.
                if (listarParientes.Count > 0)
                {
                    VwCitaMedicaJson newItem = new VwCitaMedicaJson();
                    if (listarParientes.Count == 1)
                    {
                        listadoPaciente.IsSwipeEnabled = false;                        
                    }
                    else
                    {
                        listadoPaciente.IsSwipeEnabled = true;
                    }

                    listadoPaciente.ItemsSource = listarParientes;
                    listadoPaciente.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepItemsInView;
                    currentItem = listarParientes.Skip(0).FirstOrDefault();
                    OnPropertyChanged("CurrentItem");
                    OnPropertyChanged("Position");
                    UpdateLabels();
                }
                else

                {
                    listadoPaciente.ItemsSource = listarParientes;
                }
            }

            // Reached after either branch once its query and binding have finished.
            popupLoadingView.IsVisible = false;
            activityIndicator.IsRunning = false;
        }

        /// <summary>
        /// The as casts leave previousItem or currentItem null when the carousel reports something
        /// that is not an appointment.
        /// </summary>
        private void OnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            previousItem = e.PreviousItem as VwCitaMedicaJson;
            currentItem = e.CurrentItem as VwCitaMedicaJson;
            UpdateLabels();
        }

        /// <summary>
        /// personaSeleccion takes whatever currentItem holds when this event fires.
        /// </summary>
        private void OnPositionChanged(object sender, PositionChangedEventArgs e)
        {
            previousItemPosition = e.PreviousPosition;
            currentItemPosition = e.CurrentPosition;
            personaSeleccion = currentItem;
            UpdateLabels();
        }

        /// <summary>
        /// A null currentItem leaves App.entidadFiltrosAux.persona unchanged.
        /// </summary>
        private void UpdateLabels()
        {
            if (currentItem != null)
            {
                App.entidadFiltrosAux.persona = currentItem.personaReservo;
            }
        }

        private void cboSeleccionPersona(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The button's own text is used as the address; new Uri throws if that text is not an
        /// absolute URI.
        /// </summary>
        private void OnLabelTapped02(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri((sender as Button).Text));
        }

        /// <summary>
        /// Acts only when the item's estadoDocumento equals Constants.ESTADO_CITA_PROGRAMADO_CODE.
        /// It copies the specialty, doctor, appointment, mode, date and branch data into
        /// App.filtroHorarioMedico, then pushes CitasEspecialidad without awaiting.
        /// </summary>
        private void Button_OnReprogramarClicked(object sender, EventArgs e)
        {
            var btn = (Button) sender;
            VwCitaMedicaJson objFiltroAtenderCitaz = new VwCitaMedicaJson();
            objFiltroAtenderCitaz = (VwCitaMedicaJson) btn.BindingContext;
            if (objFiltroAtenderCitaz.estadoDocumento.Equals(Constants.ESTADO_CITA_PROGRAMADO_CODE))
            {
                App.filtroHorarioMedico.idEspecialidad = objFiltroAtenderCitaz.idEspecialidad; 
                App.filtroHorarioMedico.pacienteId = objFiltroAtenderCitaz.idPaciente;
                App.filtroHorarioMedico.medico = objFiltroAtenderCitaz.idMedico;
                App.filtroHorarioMedico.idCita = objFiltroAtenderCitaz.idCita;
                App.filtroHorarioMedico.indicadorVirtual = objFiltroAtenderCitaz.indicadorVirtual;
                App.filtroHorarioMedico.fechaInicio = objFiltroAtenderCitaz.fechaCita;
                App.filtroHorarioMedico.sucursal = objFiltroAtenderCitaz.sucursal;
                App.filtroHorarioMedico.string1 = objFiltroAtenderCitaz.sucursalDescripcion;
                App.filtroHorarioMedico.string2 = objFiltroAtenderCitaz.sucursalDireccion;
                this.Navigation.PushAsync(new CitasEspecialidad());
            }
        }

        /// <summary>
        /// Any exception in these steps is caught and ends the handler with no message shown.
        /// </summary>
        private async void Button_OnAnularClicked(object sender, EventArgs e)
        {
            try
            {
                var btn = (Button) sender;
                VwCitaMedicaJson objFiltroAtenderCitaz = new VwCitaMedicaJson();
                objFiltroAtenderCitaz = (VwCitaMedicaJson) btn.BindingContext;

                App.filtroHorarioMedico.idEspecialidad = objFiltroAtenderCitaz.idEspecialidad;
                App.filtroHorarioMedico.pacienteId = objFiltroAtenderCitaz.idPaciente;
                App.filtroHorarioMedico.string1 = App.personoLogiadoActivo.persona.ToString();
                App.filtroHorarioMedico.idPaciente = objFiltroAtenderCitaz.idPaciente;
                App.filtroHorarioMedico.medico = objFiltroAtenderCitaz.idMedico;
                App.filtroHorarioMedico.idCita = objFiltroAtenderCitaz.idCita;
                App.filtroHorarioMedico.indicadorVirtual = objFiltroAtenderCitaz.indicadorVirtual;
                App.filtroHorarioMedico.fechaInicio = objFiltroAtenderCitaz.fechaCita;

                VwCitaMedicaJson objFiltroAnularCita = new VwCitaMedicaJson();
                // The cancellation request carries the patient as personaReservo, the appointment
                // id, and the logged-in user's document as string1.
                objFiltroAnularCita.personaReservo = objFiltroAtenderCitaz.idPaciente;

                objFiltroAnularCita.idCita = objFiltroAtenderCitaz.idCita;
                objFiltroAnularCita.string1 = App.personoLogiadoActivo.documento;


                var json1 = JsonConvert.SerializeObject(objFiltroAtenderCitaz.fechaCita, new
                    Newtonsoft.Json.Converters.JavaScriptDateTimeConverter());
                var json2 = JsonConvert.SerializeObject(objFiltroAtenderCitaz.fechaCita, new
                    Newtonsoft.Json.Converters.IsoDateTimeConverter());


                // Cancellation is refused when the appointment is less than 24 hours away or
                // already past.
                if (!validarCitaFechaCaducada(objFiltroAtenderCitaz))
                {
                    // States 3 and 4 show a confirmation text fetched from the service. After
                    // cancelling, they always show the notice and search again, without checking
                    // accion.
                    if (objFiltroAtenderCitaz.estadoDocumento == 3 || objFiltroAtenderCitaz.estadoDocumento == 4)
                    {
                        var mensajeInformativo = await miscelanioVariosServiceImpl.mensajeCliInfoAnulacion();

                        if (await alertDialogService .ShowDialogConfirmationAsync("Confirmación",
                            mensajeInformativo.mensaje, "NO", "SI"))
                        {
                            var json = JsonConvert.SerializeObject(objFiltroAnularCita);
                            await citaMedicaServiceImpl.anularCitaParentesco(objFiltroAnularCita);
                            alertDialogService.ShowDialogAsync("Información",
                                "Su cita ha sido anulada, le estamos enviando un correo de confirmación.",
                                "Cerrar");

                            buscarHistorial(estadoCita);
                        }
                    }
                    else
                    {
                        // Other states use a fixed question. The notice appears only when accion
                        // is "OK", but the search runs again either way, using the current
                        // estadoCita.
                        if (await alertDialogService.ShowDialogConfirmationAsync("Confirmación",
                            "¿Está seguro que desea anular su cita?", "NO", "SI"))
                        {
                            var taskAnularCitaParentesco = await citaMedicaServiceImpl.anularCitaParentesco(objFiltroAnularCita);
                            if (taskAnularCitaParentesco.accion.Equals("OK"))
                            {
                                var json = JsonConvert.SerializeObject(objFiltroAnularCita);
                                alertDialogService.ShowDialogAsync("Información",
                                    "Su Cita fue anulada, le estamos enviando un correo de confirmación.", "Cerrar");
                            }


                            buscarHistorial(estadoCita);
                        }
                    }
                }
                else
                {
                    alertDialogService.ShowDialogAsync("Información",
                        "No puede anular la cita faltando 24 horas",
                        "Cerrar");
                }
            }
            catch (Exception ex)
            {
            }
           
        }


        /// <summary>
        /// fechaCita is read as Unix milliseconds, unlike fechaCitaFecha's ticks from the start of
        /// 2000, and is converted to local time. For example, at 10:00 an appointment at 09:00
        /// tomorrow lies before now plus 24 hours, so the result is true. One at 11:00 tomorrow
        /// gives false. long.Parse throws on a null or non-numeric value.
        /// </summary>
        public bool validarCitaFechaCaducada(VwCitaMedicaJson objSelect)
        {
            bool respuesta = false;

            var fechaCitaEnvio = objSelect.fechaCita;
            
            var utcDateToLocaDate = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(fechaCitaEnvio)).LocalDateTime;
            var startDate = DateTime.Now.AddHours(24);
            if (startDate > utcDateToLocaDate)
            {
                return true;
            }

            return respuesta;
        }
        /// <summary>
        /// Returns true exactly for estadoDocumento 3 or 4.
        /// </summary>
        public bool validarCitasAnularPagado(VwCitaMedicaJson objSelect)
        {
            bool respuesta = false;

            if ( objSelect.estadoDocumento == 3 || objSelect.estadoDocumento == 4)
            {
                return true;
            }

            return respuesta;
        }
        /// <summary>
        /// Sends a cancellation holding only idCita and a fixed string1, then awaits the service
        /// without inspecting its reply.
        /// </summary>
        public async void anularCitaPago(VwCitaMedicaJson objSelect)
        {
            VwCitaMedicaJson objFiltroAnularCita = new VwCitaMedicaJson();
            objFiltroAnularCita.idCita = objSelect.idCita;
            objFiltroAnularCita.string1 = "99889988";

            VwCitaMedicaJson dataz = new VwCitaMedicaJson();
            var taskAnularCitaParentesco = await citaMedicaServiceImpl.anularCitaParentesco(objFiltroAnularCita);
        }

        /// <summary>
        /// Sends the same request as anularCitaPago.
        /// </summary>
        public async void anularCita(VwCitaMedicaJson objSelect)
        {
            VwCitaMedicaJson objFiltroAnularCita = new VwCitaMedicaJson();
            objFiltroAnularCita.idCita = objSelect.idCita;
            objFiltroAnularCita.string1 = "99889988";

            VwCitaMedicaJson dataz = new VwCitaMedicaJson();
            var taskAnularCitaParentesco = await citaMedicaServiceImpl.anularCitaParentesco(objFiltroAnularCita);
        }

        /// <summary>
        /// Searches only when the site picker has a selection. cargarcboSedes sets no index, so
        /// that requires a site to have been picked.
        /// </summary>
        private void Button_OnBuscarClicked(object sender, EventArgs e)
        {
            if (cboSede.SelectedIndex != -1)
            {
                buscarHistorial(estadoCita);
            }
            else
            {
                alertDialogService.ShowDialogAsync("Información", "Debe seleccionar una sede", "Cerrar");
            }
        }

        /// <summary>
        /// Acts only for the programmed state. It copies the display fields (name, date text,
        /// date-time text, mode label) into App.filtroHorarioMedicoSeleccion and the branch and
        /// mode into App.filtroHorarioMedico, then pushes ConfirmarPago.
        /// </summary>
        private void Button_OnPagoVISAClicked(object sender, EventArgs e)
        {
            var btn = (Button) sender;
            VwCitaMedicaJson objFiltroAtenderCitaz = new VwCitaMedicaJson();
            objFiltroAtenderCitaz = (VwCitaMedicaJson) btn.BindingContext;
            if (objFiltroAtenderCitaz.estadoDocumento.Equals(Constants.ESTADO_CITA_PROGRAMADO_CODE))
            {
                App.filtroHorarioMedicoSeleccion.idEspecialidad = objFiltroAtenderCitaz.idEspecialidad; 
                App.filtroHorarioMedicoSeleccion.pacienteId = objFiltroAtenderCitaz.idPaciente;
                App.filtroHorarioMedicoSeleccion.medico = objFiltroAtenderCitaz.idMedico;
                App.filtroHorarioMedicoSeleccion.idCita = objFiltroAtenderCitaz.idCita;
                App.filtroHorarioMedicoSeleccion.indicadorVirtual = objFiltroAtenderCitaz.indicadorVirtual;
                App.filtroHorarioMedicoSeleccion.fechaInicio = objFiltroAtenderCitaz.fechaCita;
                App.filtroHorarioMedicoSeleccion.nombreCompleto = objFiltroAtenderCitaz.pacienteNombreCompleto;
                App.filtroHorarioMedicoSeleccion.fechaTexto = objFiltroAtenderCitaz.string3;
                App.filtroHorarioMedicoSeleccion.fechaHoraTexto = objFiltroAtenderCitaz.string4;
                App.filtroHorarioMedicoSeleccion.variebla1 = objFiltroAtenderCitaz.indicadorVirtualDesc;
                App.filtroHorarioMedico.sucursal = objFiltroAtenderCitaz.sucursal;
                App.filtroHorarioMedico.indicadorVirtual = objFiltroAtenderCitaz.indicadorVirtual;
                this.Navigation.PushAsync(new ConfirmarPago());
            }
        }
    }
}
