/*
 * Shows the doctors whose schedules match the booking filter held in the shared
 * App.filtroHorarioMedico, and lets the patient mark favourites and pick a doctor to continue
 * booking. Each time the page appears, it loads the list from the schedule service and chooses
 * each row's favourite icon. Taps on a row or its buttons copy that doctor's specialty and id back
 * into the shared filter, run availability-rule checks through the miscellaneous service, and then
 * either show a message or push CitaGenerarPaciente. The dobleclick flag blocks repeated
 * navigation taps until the page appears again.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Clinica_Views.CyleTro;
using AppPaciente.Core.Clinica_Business.Service;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Threading.Tasks;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitasMedicos : ContentPage
    {
        /// <summary>
        /// Set on the first tap in both button handlers. It is cleared in OnAppearing and on paths
        /// that show a dialog and stay on the page, so after a push it stays set until the user
        /// comes back.
        /// </summary>
        private Boolean dobleclick;
        public VwHorarioMedicoServiceImpl vwHorarioMedicoServiceImpl;
        public MedicosFavoritosServiceImpl medicosFavoritosServiceImpl;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;
        private readonly IAlertDialogService alertDialogService;
        public VwHorarioMedicoFiltroJson objFiltroBusqueda;

        /// <summary>
        /// Row last chosen in the list. OnTap_Favoritos acts only when the tapped row's doctor
        /// matches it. It is replaced with a fresh empty object after a favourite change and after
        /// navigating.
        /// </summary>
        public VwHorarioMedicoJson medicoActual02 = new VwHorarioMedicoJson();

        /// <summary>
        /// Rebuilt from scratch on every search, so rows never pile up across reloads.
        /// </summary>
        public List<VwHorarioMedicoJson> listadoMedicos { get; set; }

       
        /// <summary>
        /// The header text depends only on whether the shared filter's branch code is "0001". A
        /// null sucursal would make Equals throw here, so the shared filter must be filled before
        /// this page is built.
        /// </summary>
        public CitasMedicos()
        {
            InitializeComponent();
            this.vwHorarioMedicoServiceImpl = new VwHorarioMedicoServiceImpl();
            this.medicosFavoritosServiceImpl = new MedicosFavoritosServiceImpl();
            this.alertDialogService = DependencyService.Get<IAlertDialogService>();
            this.miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();

            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                this.labelTXT.Text = "Agenda tu cita";
            }
            else
            {
                this.labelTXT.Text = "Adquirir cita";
            }
        }

        /// <summary>
        /// Clears the double-tap guard so buttons work again when returning from a pushed page. A
        /// fresh filter object is built on each appearance, and any exception during loading sends
        /// the user back to the root page.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            dobleclick = false;

            this.objFiltroBusqueda = new VwHorarioMedicoFiltroJson();

            try
            {
                await this.buscarMedicoFavoritoAsync();

            }
            catch (Exception e)
            {
                await this.Navigation.PopToRootAsync();
            }
        }


        
        /// <summary>
        /// Shows the loading overlay, copies the shared filter into objFiltroBusqueda with several
        /// fixed values, awaits the schedule service, and binds the result to the list. string4
        /// takes the shared filter's string2, while string2 gets a fixed value. string5 ends up as
        /// "APP" because the later assignment replaces the copied value.
        /// </summary>
        async Task buscarMedicoFavoritoAsync()
        {
            this.popupLoadingView.IsVisible = true;
            this.activityIndicator.IsRunning = true;

            objFiltroBusqueda.sucursal = App.filtroHorarioMedico.sucursal;
            objFiltroBusqueda.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
            objFiltroBusqueda.estado = 2;
            objFiltroBusqueda.estadoConsultorio = 2;
            objFiltroBusqueda.idGrupoAtencion = 1;
            objFiltroBusqueda.idTipoAtencion = 1;
            objFiltroBusqueda.indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual;
            objFiltroBusqueda.fechaInicio = App.filtroHorarioMedico.fechaInicio;
            objFiltroBusqueda.string1 = App.filtroHorarioMedico.string1;
            objFiltroBusqueda.string2 = "FECHA_FINAL_NO_PASADA_RANGO";
            objFiltroBusqueda.string4 = App.filtroHorarioMedico.string2;
            objFiltroBusqueda.string5 = App.filtroHorarioMedico.string5;
            objFiltroBusqueda.perReservo = App.filtroHorarioMedico.perReserva;
            objFiltroBusqueda.personaSesion = App.personoLogiadoActivo.persona;
            objFiltroBusqueda.horaInicioBusqueda = App.filtroHorarioMedico.horaInicioBusqueda;
            objFiltroBusqueda.string5 = "APP";

            listadoMedicos = new List<VwHorarioMedicoJson>();

            // The call is awaited before any list binding, so the overlay stays up for the whole
            // request.
            var vwListadoMedicos = await vwHorarioMedicoServiceImpl.listadoMedicos(objFiltroBusqueda);
           
          
            // A null result binds the empty list, hides the overlay and shows the no-schedules
            // message without awaiting it. An empty but non-null result only binds an empty list,
            // with no dialog.
            if (vwListadoMedicos == null)
            {
                this.ltMedicos.ItemsSource = listadoMedicos;
                this.popupLoadingView.IsVisible = false;
                this.activityIndicator.IsRunning = false;
                alertDialogService.ShowDialogAsync("Información", "El médico no tiene horarios disponibles.", "Cerrar");
                return; 
            }

            // string3 holds the icon file name, picked from boolMedFav: the favourite icon when
            // true, the off icon when false.
            foreach (var item in vwListadoMedicos)
            {
                item.string3 = item.boolMedFav ? "favoritoMedico.png" : "medicosFavoritosOff.png";
                listadoMedicos.Add(item);
            }

            this.ltMedicos.ItemsSource = listadoMedicos;
            this.popupLoadingView.IsVisible = false;
            this.activityIndicator.IsRunning = false;
        }



        /// <summary>
        /// Records the chosen row and pushes its specialty and doctor id into the shared filter,
        /// which OnClick_Medicos later reads. If SelectedItem is null or of another type, the
        /// property access throws and the empty catch swallows it, so the shared filter keeps its
        /// previous values.
        /// </summary>
        void onSelect_Medicos(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                VwHorarioMedicoJson itemSelected = e.SelectedItem as VwHorarioMedicoJson;

                medicoActual02 = itemSelected;
                App.filtroHorarioMedico.idEspecialidad = itemSelected.idEspecialidad;
                App.filtroHorarioMedico.medico = itemSelected.medico;
            }
            catch (Exception)
            {
            }

        }

       /// <summary>
       /// The tapped image's BindingContext is the row it belongs to. The change is ignored unless
       /// that row was selected first, because its doctor must equal medicoActual02's doctor.
       /// </summary>
       private async void OnTap_Favoritos(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            VwHorarioMedicoJson screenMedicoTap = new VwHorarioMedicoJson();
            screenMedicoTap = (VwHorarioMedicoJson)img.BindingContext;

            if(medicoActual02.medico !=  screenMedicoTap.medico)
            {
                return;
            }

            this.popupLoadingView.IsVisible = true;
            this.activityIndicator.IsRunning = true;

            // The request names the logged-in person and the tapped doctor, with the current
            // specialty, modality and branch taken from the shared filter. fechaAtencion is the
            // default DateTime. fechaAtencionAPP is the local time as day/month/year and 24-hour
            // hours:minutes:seconds.
            VwCwMedicosFavoritosJson objFiltroFavoritos = new VwCwMedicosFavoritosJson
            {
                persona = App.personoLogiadoActivo.persona,
                idMedico = screenMedicoTap.medico,
                idEspecialidad = App.filtroHorarioMedico.idEspecialidad,
                indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual,
                sede = App.filtroHorarioMedico.sucursal,
                ultimoUsuario = App.personoLogiadoActivo.documento,
                fechaAtencion = new DateTime(),
                string1 = "APPMOVIL",
                fechaAtencionAPP = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")
            };


            // Both branches send the same request. They differ only in that estado is set to "A"
            // when the row's idCita is zero or negative.
            if (screenMedicoTap.idCita > 0)
            {
                 await medicosFavoritosServiceImpl.crear(objFiltroFavoritos);
            }
            else
            {
                objFiltroFavoritos.estado = "A";
                await medicosFavoritosServiceImpl.crear(objFiltroFavoritos);

            }

            // Reloading the list refreshes each row's favourite icon from the service's boolMedFav
            // values.
            await this.buscarMedicoFavoritoAsync();
            this.popupLoadingView.IsVisible = false;
            this.activityIndicator.IsRunning = false;
            medicoActual02 = new VwHorarioMedicoJson();
        }


        /// <summary>
        /// Copies the tapped row's specialty and doctor into the shared filter, then asks
        /// validarReglaAmbaSede about them. If the answer is the not-available constant or "TELE",
        /// a branch-specific message is fetched and shown, and the guard is reset so the user can
        /// tap again. If that fetched message object is null, the code falls through and navigates
        /// anyway.
        /// </summary>
        private async void OnMedico_ClickedVersion(object sender, EventArgs e) {

            if (dobleclick == false)
            {

                dobleclick = true;

                VwHorarioMedicoJson objFiltro = new VwHorarioMedicoJson();
                ModelMensajeJson objMensaje = new ModelMensajeJson();

                Button img = (Button)sender;
                VwHorarioMedicoJson screenMedico = new VwHorarioMedicoJson();
                screenMedico =  (VwHorarioMedicoJson)img.BindingContext;
                App.filtroHorarioMedico.idEspecialidad = screenMedico.idEspecialidad;
                App.filtroHorarioMedico.medico = screenMedico.medico;

                objFiltro.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
                objFiltro.medico = App.filtroHorarioMedico.medico;
                objFiltro.sucursal = App.filtroHorarioMedico.sucursal;

                objMensaje = await miscelanioVariosServiceImpl.validarReglaAmbaSede(objFiltro);

                if (objMensaje.mensaje != null)
                {
                    if (objMensaje.mensaje == Constants.NO_DISPONIBLE_MISCELANEO)
                    {
                        ModelMensajeJson objRespuesta = new ModelMensajeJson();
                        objRespuesta = await miscelanioVariosServiceImpl.mensajeReglaAmbaSedePediatriaDisp(App.filtroHorarioMedico.sucursal);

                        if (objRespuesta != null)
                        {
                            this.alertDialogService.ShowDialogAsync("Información", objRespuesta.mensaje, "Cerrar");
                            dobleclick = false;
                            return;
                        }
                    }
                    else if (objMensaje.mensaje == "TELE")
                    {
                        ModelMensajeJson objRespuesta = new ModelMensajeJson();
                        objRespuesta = await miscelanioVariosServiceImpl.mensajeReglaPoliNoDisp(App.filtroHorarioMedico.sucursal);

                        if (objRespuesta != null)
                        {
                            this.alertDialogService.ShowDialogAsync("Información", objRespuesta.mensaje, "Cerrar");
                            dobleclick = false;
                            return;
                        }
                    }
                }

                // The push is not awaited, and dobleclick stays true, so further taps are ignored
                // until OnAppearing resets it.
                this.Navigation.PushAsync(new CitaGenerarPaciente());
                medicoActual02 = new VwHorarioMedicoJson();
            }
            else 
            {
                // A tap while the guard is set does nothing, and the flag stays set.
                dobleclick = true;
            }

        }

        /// <summary>
        /// Goes straight to booking when the row's visibleFechaHor is true. Otherwise it shows the
        /// row's own disponibleDesc text and clears the guard, since the user stays on this page.
        /// </summary>
        private async void OnMedico_Clicked(object sender, EventArgs e)
        {
            if (dobleclick == false)
            {
                dobleclick = true;
            Button img = (Button)sender;
                VwHorarioMedicoJson screenMedico = new VwHorarioMedicoJson();
                screenMedico = (VwHorarioMedicoJson)img.BindingContext;

                if (screenMedico.visibleFechaHor == true)
                {
                    App.filtroHorarioMedico.idEspecialidad = screenMedico.idEspecialidad;
                    App.filtroHorarioMedico.medico = screenMedico.medico;
                    dobleclick = true;
                    this.Navigation.PushAsync(new CitaGenerarPaciente());
                }
                else
                {
                    dobleclick = false;
                    alertDialogService.ShowDialogAsync("Información", screenMedico.disponibleDesc, "Cerrar");
                }
            }
            else
            {
                dobleclick = true;
            }
        }


        /// <summary>
        /// Returns the rule message for the current shared filter. For branch "0001" it calls the
        /// clinic cardiology rule, and when resultOK holds and both bool1 and bool2 are false, it
        /// returns the configured text stored under "MSJ_REGLAS" with the cardiology element code.
        /// For "0002" it returns the configured not-available text when the policlinic rule answers
        /// with the not-available constant.
        /// </summary>
        public async Task<ModelMensajeJson> validarMensaje()
        {
            VwHorarioMedicoJson objFiltro = new VwHorarioMedicoJson();
            ModelMensajeJson objMensaje = new ModelMensajeJson();
            MA_MiscelaneosDetalle filtroMensaje = new MA_MiscelaneosDetalle();

            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                objFiltro.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
                objFiltro.medico = App.filtroHorarioMedico.medico;
                objFiltro.sucursal = App.filtroHorarioMedico.sucursal;

                objMensaje = await miscelanioVariosServiceImpl.validarReglaCliMedicoCardiologiaNODI(objFiltro);

                if (objMensaje.resultOK)
                {
                    if (!objMensaje.bool1 && !objMensaje.bool2)
                    {
                        filtroMensaje.codigotabla = "MSJ_REGLAS";
                        filtroMensaje.codigoelemento = AppPaciente.Core.Clinica_Persistence.Domain.Constants.MISDET_MSJREGLA_CLINICA_NODI_CARDIOLOGIA;

                        objMensaje = new ModelMensajeJson();
                        objMensaje = await miscelanioVariosServiceImpl.MensajeRetorno(filtroMensaje);

                        return objMensaje;
                    }
                }
            }

            if (App.filtroHorarioMedico.sucursal.Equals("0002"))
            {
                objFiltro.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
                objFiltro.medico = App.filtroHorarioMedico.medico;
                objFiltro.sucursal = App.filtroHorarioMedico.sucursal;

                objMensaje = await miscelanioVariosServiceImpl.validarReglaPoliMedicoEspecialidad(objFiltro);

                if (objMensaje != null && objMensaje.mensaje == Constants.NO_DISPONIBLE_MISCELANEO)
                {
                    filtroMensaje.codigotabla = "MSJ_REGLAS";
                    filtroMensaje.codigoelemento = Constants.MISDET_MSJREGLA_POLICLINICO_NODISPONIBLE;

                    objMensaje = new ModelMensajeJson();
                    objMensaje = await miscelanioVariosServiceImpl.MensajeRetorno(filtroMensaje);

                    return objMensaje;
                }
            }
            // Reached when no rule matched. The result is then the last service answer, or a new
            // empty message when the branch is neither "0001" nor "0002".
            return objMensaje;
        }

        /// <summary>
        /// Checks run in a fixed order, each able to show a configured message and stop. First,
        /// pediatrics at any branch is stopped when bool1 is false. Next, cardiology at "0001" is
        /// stopped when bool1 and bool2 are both false. Then cardiology at "0002" is stopped on the
        /// not-available answer. Only after these is the missing-doctor case caught. This handler
        /// has no double-tap guard.
        /// </summary>
        private async void OnClick_Medicos(object sender, EventArgs e)
        {
            VwHorarioMedicoJson objFiltro = new VwHorarioMedicoJson();
            ModelMensajeJson objMensaje = new ModelMensajeJson();
            MA_MiscelaneosDetalle filtroMensaje = new MA_MiscelaneosDetalle();

            if (App.filtroHorarioMedico.idEspecialidad == Constants.ESPECIALIDAD_PEDIATRIA_CODE)
            {
                objFiltro.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
                objFiltro.medico = App.filtroHorarioMedico.medico;
                objFiltro.sucursal = App.filtroHorarioMedico.sucursal;

                objMensaje = await miscelanioVariosServiceImpl.validarReglaAmbaSedeMedicoEspecialidadPediatria(objFiltro);

                if (objMensaje != null && !objMensaje.bool1)
                {
                    filtroMensaje.codigotabla = "MSJ_REGLAS";
                    filtroMensaje.codigoelemento = AppPaciente.Core.Clinica_Persistence.Domain.Constants.MISDET_MSJREGLA_AMBASEDE_DI_PEDIATRIA_RESTRINGIDO;

                    objMensaje = new ModelMensajeJson();
                    objMensaje = await miscelanioVariosServiceImpl.MensajeRetorno(filtroMensaje);

                    this.alertDialogService.ShowDialogAsync("Información", objMensaje.mensaje, "Cerrar");
                    return;
                }
            }

            if (App.filtroHorarioMedico.sucursal.Equals("0001") && App.filtroHorarioMedico.idEspecialidad == Constants.ESPECIALIDAD_CARDIOLOGIA_CODE)
            {
                objFiltro.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
                objFiltro.medico = App.filtroHorarioMedico.medico;
                objFiltro.sucursal = App.filtroHorarioMedico.sucursal;

                objMensaje = await miscelanioVariosServiceImpl.validarReglaCliMedicoCardiologiaNODI(objFiltro);

                if (objMensaje != null)
                {
                    if (!objMensaje.bool1 && !objMensaje.bool2)
                    {
                        filtroMensaje.codigotabla = "MSJ_REGLAS";
                        filtroMensaje.codigoelemento = AppPaciente.Core.Clinica_Persistence.Domain.Constants.MISDET_MSJREGLA_CLINICA_NODI_CARDIOLOGIA;

                        objMensaje = new ModelMensajeJson();
                        objMensaje = await miscelanioVariosServiceImpl.MensajeRetorno(filtroMensaje);

                        this.alertDialogService.ShowDialogAsync("Información", objMensaje.mensaje, "Cerrar");
                        return;
                    }
                }
            }

            if (App.filtroHorarioMedico.sucursal.Equals("0002") && App.filtroHorarioMedico.idEspecialidad == Constants.ESPECIALIDAD_CARDIOLOGIA_CODE)
            {
                objFiltro.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
                objFiltro.medico = App.filtroHorarioMedico.medico;
                objFiltro.sucursal = App.filtroHorarioMedico.sucursal;


                objMensaje = await miscelanioVariosServiceImpl.validarReglaPoliMedicoEspecialidad(objFiltro);

                if (objMensaje != null && objMensaje.mensaje == Constants.NO_DISPONIBLE_MISCELANEO)
                {
                    filtroMensaje.codigotabla = "MSJ_REGLAS";
                    filtroMensaje.codigoelemento = Constants.MISDET_MSJREGLA_POLICLINICO_NODISPONIBLE;

                    objMensaje = new ModelMensajeJson();
                    objMensaje = await miscelanioVariosServiceImpl.MensajeRetorno(filtroMensaje);

                    this.alertDialogService.ShowDialogAsync("Información", objMensaje.mensaje, "Cerrar");
                    return;
                }
            }

            // Zero is treated here as "no doctor chosen". The rule calls above may already have
            // run with that zero id.
            if (App.filtroHorarioMedico.medico == 0)
            {
                this.alertDialogService.ShowDialogAsync("Información", "Debe seleccionar su médico", "Cerrar");
                return;
            }
            // The push is not awaited. The next page receives its doctor and specialty only
            // through the shared filter set by the list selection.
            this.Navigation.PushAsync(new CitaGenerarPaciente());

        }

    }
}
