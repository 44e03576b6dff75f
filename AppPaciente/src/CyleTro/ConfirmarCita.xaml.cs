/*
 * Shows the details of a chosen medical appointment slot and then books it. On appearing, the page
 * reads the shared selection in App.filtroHorarioMedicoSeleccion and App.filtroHorarioMedico and
 * parses its date strings. It formats Spanish weekday, month and time texts, writes fechaTexto and
 * fechaHoraTexto back onto the shared selection, and binds the page to the result. The continue
 * button builds a BloqueHorario from the same shared state and sends it to
 * citaMedicaServiceImpl.agendarHorario. Depending on the result, sucursal, indicadorVirtual and
 * variebla2, it then shows messages and either returns to the root page or pushes ConfirmarPago;
 * the dobleclick and enviando flags stop a second booking while one is running.
 */
using AppPaciente.Clinica_Views.AlertDialogServiceHtml;
using AppPaciente.Clinica_Views.AlertDialogServiceIconHtml;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Globalization;
using System.Windows.Input;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmarCita : ContentPage
    {
        /// <summary>
        /// Set to true when a booking attempt starts. It is cleared on appearing, after a rejected
        /// booking, or by a later tap once enviando is false.
        /// </summary>
        bool dobleclick;
        /// <summary>
        /// True while agendarHorario and the dialogs and navigation that follow it are running. It
        /// is cleared at the end of that work or when it fails.
        /// </summary>
        bool enviando;
        #region Varibales
        public CitaMedicaServiceImpl citaMedicaServiceImpl;
        /// <summary>
        /// The two dialog services are resolved from platform registrations in the constructor,
        /// while the two service classes are created directly.
        /// </summary>
        readonly IAlertDialogServiceHtml alertDialogServiceHtml;
        readonly IAlertDialogServiceIconHtml alertDialogServiceIconHtml;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;

        #endregion

        /// <summary>
        /// A new Command is built on each read of this property, and the string it passes to
        /// OpenBrowser is not used.
        /// </summary>
        public ICommand TapCommand => new Command<string>(OpenBrowser);

        public ConfirmarCita()
        {


            InitializeComponent();
            dobleclick = false;

            citaMedicaServiceImpl = new CitaMedicaServiceImpl();
            alertDialogServiceHtml = DependencyService.Get<IAlertDialogServiceHtml>();
            alertDialogServiceIconHtml = DependencyService.Get<IAlertDialogServiceIconHtml>();
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();

        }
        /// <summary>
        /// Returns to the first page of the navigation stack, discarding this page and any pages
        /// between it and the root.
        /// </summary>
        private async void OnInicioMenu(object sender, EventArgs e)
        {
            await Navigation.PopToRootAsync();
        }

        /// <summary>
        /// Runs on every appearance, so it resets dobleclick and rebuilds all bound texts from the
        /// current shared selection each time.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            dobleclick = false;
            VwHorarioMedicoFiltroJson filtroHorarioMedicoSeleccionUltimo = new VwHorarioMedicoFiltroJson();
            try
            {
                filtroHorarioMedicoSeleccionUltimo = App.filtroHorarioMedicoSeleccion;

                // fechaBusqueda must match "yyyy-MM-dd HH:mm:ss tt" exactly under the invariant
                // culture. Otherwise ParseExact throws, the catch shows the message, and the page
                // is left without its binding context.
                DateTime vigFechaInicio = DateTime.ParseExact(App.filtroHorarioMedicoSeleccion.fechaBusqueda, "yyyy-MM-dd HH:mm:ss tt", CultureInfo.InvariantCulture);
                // horaFin has no AM/PM part, and a parse failure here also abandons the rest of
                // the setup.
                DateTime vigFechaFin = DateTime.ParseExact(App.filtroHorarioMedicoSeleccion.horaFin, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                // string1 holds the upper-cased Spanish weekday (for example "LUNES"), and string2
                // holds the upper-cased month name, a space and the four-digit year.
                filtroHorarioMedicoSeleccionUltimo.string1 = vigFechaInicio.ToString("dddd", new CultureInfo("es-ES")).ToUpper();
                filtroHorarioMedicoSeleccionUltimo.string2 = vigFechaInicio.ToString("MMMM", new CultureInfo("es-ES")).ToUpper() + " " + vigFechaInicio.Year.ToString();
                filtroHorarioMedicoSeleccionUltimo.dayFechaInicioHorario = vigFechaInicio.Day;

                string vigHoraFin = vigFechaFin.ToString("hh:mm", new CultureInfo("es-ES")).ToUpper();
                // Every branch here writes the same 12-hour "hh:mm" text, so a start at 14:05
                // gives "02:05". A null sucursal throws and lands in the catch.
                if (App.filtroHorarioMedico.sucursal.Equals("0001"))
                {
                    filtroHorarioMedicoSeleccionUltimo.string3 = vigFechaInicio.ToString("hh:mm", new CultureInfo("es-ES")).ToUpper();
                }
                else
                    if (1 == App.filtroHorarioMedico.indicadorVirtual)
                {
                    filtroHorarioMedicoSeleccionUltimo.string3 = vigFechaInicio.ToString("hh:mm", new CultureInfo("es-ES")).ToUpper();
                }
                else
                {
                    filtroHorarioMedicoSeleccionUltimo.string3 = vigFechaInicio.ToString("hh:mm", new CultureInfo("es-ES")).ToUpper();
                }

                // string4 holds the upper-cased es-ES day-period designator, which later sucursal
                // logic either shows separately or joins to the time.
                filtroHorarioMedicoSeleccionUltimo.string4 = vigFechaInicio.ToString("tt", new CultureInfo("es-ES")).ToUpper();
                // Gives, for example, "MARTES 7 de JULIO" followed by the year, taken from
                // string1, the day number and string2.
                App.filtroHorarioMedicoSeleccion.fechaTexto = filtroHorarioMedicoSeleccionUltimo.string1 + " " + vigFechaInicio.Day.ToString() + " de " + filtroHorarioMedicoSeleccionUltimo.string2;


                // The clock element shows only for sucursal "0001", where fechaHoraTexto joins
                // time and designator but string3 stays time-only. For other codes besides "0002",
                // fechaHoraTexto keeps whatever value it already had.
                txtHorarioReloj.IsVisible = false;
                if (App.filtroHorarioMedico.sucursal.Equals("0001"))
                {
                    txtHorarioReloj.IsVisible = true;
                    App.filtroHorarioMedicoSeleccion.fechaHoraTexto = filtroHorarioMedicoSeleccionUltimo.string3 + " " + filtroHorarioMedicoSeleccionUltimo.string4;
                }
                if (App.filtroHorarioMedico.sucursal.Equals("0002"))
                {
                    // Both branches under "0002" end with string3 and fechaHoraTexto holding the
                    // same "time designator" text, so the bound time already includes the period.
                    if (1 == App.filtroHorarioMedico.indicadorVirtual)
                    {
                        filtroHorarioMedicoSeleccionUltimo.string3 = filtroHorarioMedicoSeleccionUltimo.string3 + " " + filtroHorarioMedicoSeleccionUltimo.string4;
                        App.filtroHorarioMedicoSeleccion.fechaHoraTexto = filtroHorarioMedicoSeleccionUltimo.string3;
                    }
                    else
                    {
                        App.filtroHorarioMedicoSeleccion.fechaHoraTexto = filtroHorarioMedicoSeleccionUltimo.string3 + " " + filtroHorarioMedicoSeleccionUltimo.string4;
                        filtroHorarioMedicoSeleccionUltimo.string3 = filtroHorarioMedicoSeleccionUltimo.string3 + " " + filtroHorarioMedicoSeleccionUltimo.string4;
                    }
                    txtHorarioReloj.IsVisible = false;
                }
                // sucursalOpt "0006" replaces the address from filtroHorarioMedico.string2 with a
                // fixed address text, while the entity name comes from string1 in both cases.
                if (App.filtroHorarioMedicoSeleccion.sucursalOpt == "0006")
                {
                    nameEntidad.Text = App.filtroHorarioMedico.string1;
                    nameDireccion.Text = "Av. Principal 123 - Av. Principal 125, DISTRITO CENTRO - CIUDAD";
                }
                else
                {
                    nameEntidad.Text = App.filtroHorarioMedico.string1;
                    nameDireccion.Text = App.filtroHorarioMedico.string2;
                }

                // These lines copy values from the second shared object and the global image into
                // the bound object, so the XAML can bind everything from a single source.
                filtroHorarioMedicoSeleccionUltimo.variebla1 = App.filtroHorarioMedico.variebla1;
                filtroHorarioMedicoSeleccionUltimo.variebla2 = App.filtroHorarioMedico.variebla2;
                filtroHorarioMedicoSeleccionUltimo.variebla3 = App.filtroHorarioMedico.variebla3;
                filtroHorarioMedicoSeleccionUltimo.descripcionConsultorio = App.filtroHorarioMedicoSeleccion.descripcionConsultorio;
                filtroHorarioMedicoSeleccionUltimo.imgBase64 = App.img64Global;


                // Assigned last, after every field is filled, so the bindings read the finished
                // values.
                this.BindingContext = filtroHorarioMedicoSeleccionUltimo;

            }
            catch (Exception r1)
            {
                // Any parse or null failure above is reported as a message through this call.
                MessageNotification.ShowMessageSuccess(r1.Message);
            }
        }



        private void OpenBrowser(string url)
        {
            linkMapa();
        }

        private async void Button_OnLugarClicked(object sender, EventArgs e)
        {
            linkMapa();
        }


        /// <summary>
        /// async void, so an exception from Launcher is not seen by OpenBrowser or the button
        /// handler. Only sucursal "0001" and "0002" open a link, and only on iOS or Android; any
        /// other case does nothing.
        /// </summary>
        private async void linkMapa()
        {
            String link = "";
            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                link = "https://maps.example/sede-uno";
                if (Device.RuntimePlatform == Device.iOS)
                {
                    await Launcher.OpenAsync(link);

                }
                else
                    if (Device.RuntimePlatform == Device.Android)
                {
                    await Launcher.OpenAsync(link);
                }

            }
            if (App.filtroHorarioMedico.sucursal.Equals("0002"))
            {
                link = "https://maps.example/sede-dos";
                if (Device.RuntimePlatform == Device.iOS)
                {
                    await Launcher.OpenAsync(link);

                }
                else
                    if (Device.RuntimePlatform == Device.Android)
                {
                    await Launcher.OpenAsync(link);
                }
            }
        }


        private async void Button_OnContinuarClicked(object sender, EventArgs e)
        {
            // The first tap starts a booking. Later taps go to the else branch at the end.
            if (!dobleclick)
            {
                dobleclick = true;
                enviando = true;
                ModelMensajeJson mensaje = new ModelMensajeJson();
                MA_MiscelaneosDetalle miscelaneosDetalle = new MA_MiscelaneosDetalle();
                try
                {
                    ModelMensajeJson modelMensajeAgendaHoraMedicaJson = new ModelMensajeJson();

                    BloqueHorario bloqueHorario = new BloqueHorario();
                    bloqueHorario.idCita = App.filtroHorarioMedico.idCita;
                    bloqueHorario.idHorario = App.filtroHorarioMedicoSeleccion.idHorario;
                    // The average attention time is parsed in the es-PE number format, so a
                    // non-numeric value throws into the catch. Convert.ToInt32 rounds to the
                    // nearest integer, with ties going to the even number, so 2.5 gives 2 and 3.5
                    // gives 4.
                    double tiempo = double.Parse(App.filtroHorarioMedicoSeleccion.tiempoPromedioAtencion, CultureInfo.CreateSpecificCulture("es-PE"));
                    bloqueHorario.tiempoPromedioAtencion = Convert.ToInt32(tiempo);
                    bloqueHorario.idServicio = App.filtroHorarioMedicoSeleccion.idServicio;
                    bloqueHorario.medico = App.filtroHorarioMedicoSeleccion.medico;
                    bloqueHorario.idEspecialidad = App.filtroHorarioMedicoSeleccion.idEspecialidad;
                    // perReserva fills three patient fields, and perTipoParentesco fills two.
                    bloqueHorario.pacienteId = App.filtroHorarioMedicoSeleccion.perReserva;
                    bloqueHorario.perReserva = App.filtroHorarioMedicoSeleccion.perReserva;
                    bloqueHorario.idPaciente = App.filtroHorarioMedicoSeleccion.perReserva;
                    bloqueHorario.perTipoParentesco = App.filtroHorarioMedicoSeleccion.perTipoParentesco;
                    bloqueHorario.tipoPaciente = App.filtroHorarioMedicoSeleccion.perTipoParentesco;

                    // Fixed flag values identify this request as coming from the mobile app, and
                    // string2 and number_1 carry the sucursal and virtual indicator.
                    bloqueHorario.tcCIFlag = "S";
                    bloqueHorario.tcTCFlag = "S";
                    bloqueHorario.string3 = App.filtroHorarioMedicoSeleccion.fechaInicio;
                    bloqueHorario.string1 = "APP";
                    bloqueHorario.string2 = App.filtroHorarioMedico.sucursal;
                    bloqueHorario.flagApp = "APPMOVIL";
                    bloqueHorario.number_1 = App.filtroHorarioMedico.indicadorVirtual;

                    modelMensajeAgendaHoraMedicaJson = await citaMedicaServiceImpl.agendarHorario(bloqueHorario);

                    // Stays false here, so the virtual TAC_SEG path always takes the
                    // success-without-payment message.
                    bool hasConfirmationTelSeg1 = false;
                    // A null reply shows nothing and leaves dobleclick true; the next tap only
                    // clears it, because enviando is false by then.
                    if (modelMensajeAgendaHoraMedicaJson != null)
                    {
                        // A rejected booking shows mensaje2 and clears dobleclick so the user can
                        // try again at once.
                        if (!modelMensajeAgendaHoraMedicaJson.resultOK.Equals(true))
                        {
                            alertDialogServiceHtml.ShowDialogAsync("Información", modelMensajeAgendaHoraMedicaJson.mensaje2, "Cerrar");
                            dobleclick = false;

                        }
                        else
                        {
                            // The new appointment id from valorInteger1 is stored on the shared
                            // selection before any following page opens.
                            App.filtroHorarioMedicoSeleccion.idCita = modelMensajeAgendaHoraMedicaJson.valorInteger1;
                            // Only sucursal "0001" branches on the virtual indicator and
                            // variebla2. Every other sucursal goes straight to ConfirmarPago.
                            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
                            {
                                if (1 == App.filtroHorarioMedico.indicadorVirtual)
                                {
                                    //VIRTUAL
                                    if ("TAC_SEG".Equals(App.filtroHorarioMedico.variebla2))
                                    {
                                        //TAC_SEG
                                        if (!hasConfirmationTelSeg1)
                                        {

                                            ModelMensajeJson mensajeCitaAplicativo = await miscelanioVariosServiceImpl.mensajeCliPresSegInfoExitoCitaSinPago();
                                            // The dialog is not awaited, so the return to the root
                                            // page starts while it is still showing.
                                            alertDialogServiceIconHtml.ShowDialogAsync("campana.png", "", "", "Información", mensajeCitaAplicativo.mensaje, "Inicio"); 
                                            await Navigation.PopToRootAsync();
                                        }
                                        else
                                        {
                                            var msjHtml4 = await miscelanioVariosServiceImpl.mensajeCliPresSegInfoCitaCreada();

                                            var msjHtml3 = await miscelanioVariosServiceImpl.mensajeCliPresSegInfoConfCita();
                                        }
                                    }
                                    else
                                        if ("TAC_PAR".Equals(App.filtroHorarioMedico.variebla2))
                                    {
                                        //TAC_PAR
                                        var msjHtml3 = await miscelanioVariosServiceImpl.mensajeCliPresPartInfoCitaCreada();
                                        var aceptar = await miscelanioVariosServiceImpl.mensajeCliPresPartInfoConfCita();
                                        // The confirmation result decides the route: true pushes
                                        // ConfirmarPago, and false returns to the root page.
                                        if (await alertDialogServiceIconHtml.ShowDialogConfirmationAsync("campana.png", msjHtml3.mensaje.ToUpper(), msjHtml3.mensaje2, "Información", aceptar.mensaje, "Terminé", "Pagar"))
                                        {

                                            await Navigation.PushAsync(new ConfirmarPago());

                                        }
                                        else
                                        {
                                            await Navigation.PopToRootAsync();
                                        }
                                    }
                                    else
                                        if ("TAC_OTR".Equals(App.filtroHorarioMedico.variebla2))
                                    {
                                        //TAC_OTR
                                        var msjHtml4 = await miscelanioVariosServiceImpl.mensajeCliPresOtrosInfoCitaCreada();

                                        var msjHtml3 = await miscelanioVariosServiceImpl.mensajeCliPresOtrosInfoConfCita();

                                        // As in the other paths, the dialog is not awaited before
                                        // navigating to the root.
                                        alertDialogServiceIconHtml.ShowDialogAsync("campana.png", msjHtml4.mensaje.ToUpper(), msjHtml4.mensaje2, "Información", msjHtml3.mensaje, "Inicio");
                                        await Navigation.PopToRootAsync();
                                    }

                                }
                                else
                                {
                                    //TELEFONICA
                                    if ("TAC_SEG".Equals(App.filtroHorarioMedico.variebla2))
                                    {
                                        //TAC_SEG
                                        var msjHtml3 = await miscelanioVariosServiceImpl.mensajeCliTelSegInfoPago1();
                                        // Each message is fetched in turn, but none of the three
                                        // dialogs is awaited, so all three open before the page
                                        // returns to root. A variebla2 value not handled by these
                                        // checks leaves the user on this page with no message.
                                        alertDialogServiceHtml.ShowDialogAsync("Información", msjHtml3.mensaje, "Inicio");

                                        var msjHtml3_2 = await miscelanioVariosServiceImpl.mensajeCliTelSegInfoPago2();
                                        alertDialogServiceHtml.ShowDialogAsync("Información", msjHtml3_2.mensaje, "Inicio");

                                        var msjHtml3_3 = await miscelanioVariosServiceImpl.mensajeCliTelSegInfoPago3();
                                        alertDialogServiceHtml.ShowDialogAsync("Información", msjHtml3_3.mensaje, "Inicio");

                                        await Navigation.PopToRootAsync();
                                    }
                                    else
                                        if ("TAC_PAR".Equals(App.filtroHorarioMedico.variebla2))
                                    {

                                        //TAC_PAR
                                        await Navigation.PushAsync(new ConfirmarPago());
                                    }
                                }
                            }
                            else
                            {
                                await Navigation.PushAsync(new ConfirmarPago());
                            }


                        }
                    }

                    // Reached on every path that did not throw, so a following tap clears
                    // dobleclick through the else branch below.
                    enviando = false;
                }
                catch (Exception ex)
                {
                    // A failure in the booking call or a follow-up message clears enviando but not
                    // dobleclick, so one extra tap is needed before another booking can start.
                    enviando = false;
                    MessageNotification.ShowMessageSuccess(ex.Message);
                }
            }
            else {
                // A tap while enviando is true is ignored. Once enviando is false, a tap only
                // re-arms dobleclick, so booking again takes a second tap.
                if (!enviando)
                    dobleclick = false;
            }
        }
    }
}
