/*
 * Loads the selected medical appointment, shows its cost and lets the patient pay either privately
 * or through an insurer before going on to ComprasPage. OnAppearing fetches the appointment and
 * picks the private path by default. The radio handlers switch between the two paths. On the
 * insurer path the picker handler and cbBuscarSeguro_Clicked must run in that order to produce an
 * amount. Each path writes the chosen amount into the shared static App.filtroCitaPagos.unitTotal
 * and App.filtroHorarioMedicoSeleccion.montoPagar, and the Continuar button only navigates when
 * unitTotal is not empty.
 */
using Pridevel.Controllers;
using Xamarin.Forms;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Collections.Generic;
using AppPaciente.Core.Utilitarios;
using AppPaciente.Visa.Services;
using AppPaciente.Visa.Views;
using Xamarin.Forms.Xaml;
using System.Linq;
using System.Threading.Tasks;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmarPago : ContentPage
    {
        public static ConfigurationController configuration = new ConfigurationController();
        public CitaMedicaServiceImpl citaMedicaServiceImpl;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;
        public VISAServicesImpl vISAServicesImpl;
        /// <summary>
        /// Appointment returned by obtenerCita in OnAppearing; it can be null, so the payment
        /// handlers check it before use.
        /// </summary>
        public VwCitaMedicaJson vwCitaMedicaJson { get; set; }
        public List<VwCwListarsegurosJson> listVwCwListarsegurosJson { get; set; }
        /// <summary>
        /// Insurer matched from the picker name by BuscarCodigo; cbBuscarSeguro_Clicked refuses to
        /// price while this is null or verifica is false.
        /// </summary>
        public VwCwListarsegurosJson seguroSeleccion { get; set; }
        public VwCitaMedicaJson montoParticular { get; set; }
        public bool verifica;

        /*PRIDEVEL*/
        private bool dobleclick;
        private ConfigurarPridevel _configurarPridevel;
        private ConfigurarPridevelNuevo _configurarPridevel_dos;
        /*PRIDEVEL*/

        public ConfirmarPago()
        {
            InitializeComponent();
            // Guard flag for Continuar; it starts false so the first tap is accepted.
            dobleclick = false;
            citaMedicaServiceImpl = new CitaMedicaServiceImpl();
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            vISAServicesImpl = new VISAServicesImpl();

            // Gives the shared App.filtroCitaPagos a fresh empty value for each new page, so no
            // amount from an earlier appointment stays in it until OnAppearing replaces it.
            App.filtroCitaPagos = new VwCitaMedicaJson();
        }

        /// <summary>
        /// Runs every time the page becomes visible, including on return from ComprasPage, so the
        /// appointment, insurer list and private amount are reloaded each time.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Resetting here is the only place the flag goes back to false after a successful
            // Continuar, which re-enables the button on return.
            dobleclick = false;
            NoSeguro.IsVisible = false;
            SiSeguro.IsVisible = false;
            VwCitaMedicaJson filtro = new VwCitaMedicaJson();
            VwCitaMedicaJson objEntidad = new VwCitaMedicaJson();
            listVwCwListarsegurosJson = new List<VwCwListarsegurosJson>();
            montoParticular = new VwCitaMedicaJson();

            MA_MaestroMiscelaneoDetalle filtro2 = new MA_MaestroMiscelaneoDetalle();

            try
            {
                popupLoadingView.IsVisible = true;
                activityIndicator.IsRunning = true;

                filtro2.MaestroCodigo = Constants.CodigoMensajeSede(App.filtroHorarioMedico.sucursal);
                filtro2.ValorCodigo = "";

                // Sucursal "0001" shows bloqueClinica and any other value shows bloquePoliclinico;
                // mostrarMensajeAsync branches on the same value.
                if (App.filtroHorarioMedico.sucursal.Equals("0001"))
                {
                    bloqueClinica.IsVisible = true;
                    bloquePoliclinico.IsVisible = false;
                }
                else
                {
                    bloqueClinica.IsVisible = false;
                    bloquePoliclinico.IsVisible = true;
                }

                //Cargar Información de la cita

                filtro.idCita = App.filtroHorarioMedicoSeleccion.idCita;
                vwCitaMedicaJson = await citaMedicaServiceImpl.obtenerCita(filtro);
                if (vwCitaMedicaJson != null)
                {
                    App.filtroHorarioMedicoSeleccion.fechaBusqueda = vwCitaMedicaJson.string1;
                }
                // From here App.filtroCitaPagos, vwCitaMedicaJson and objEntidad are the same
                // object, so later writes to unitTotal through App.filtroCitaPagos also reach the
                // bound entity.
                App.filtroCitaPagos = vwCitaMedicaJson;

                objEntidad = vwCitaMedicaJson;
                if (vwCitaMedicaJson != null)
                {
                    objEntidad.consultorioDescripcion = "Consultorio - " + objEntidad.consultorioCodigo;
                    objEntidad.indicadorVirtualDesc = objEntidad.indicadorVirtualDesc;
                    listVwCwListarsegurosJson = await miscelanioVariosServiceImpl.listarSeguros(new VwCwListarsegurosJson());
                }

                // The page opens on the private option, matching the amount computed just below.
                NoSeguro.IsVisible = true;
                SiSeguro.IsVisible = false;

                if (vwCitaMedicaJson != null)
                {
                    // Value 3 is what the private path sends to obtenerPagoSinSeguro;
                    // onRadioParticulaClick_Activa sets the same value.
                    vwCitaMedicaJson.tipoPacientePago = 3;
                    montoParticular = await citaMedicaServiceImpl.obtenerPagoSinSeguro(vwCitaMedicaJson);
                    // Falls back to "" when the service returns null, so Trim below cannot fail
                    // and Continuar later shows its warning instead of navigating.
                    montoPagarParticular.Text = montoParticular?.unitTotal ?? "";
                    App.filtroHorarioMedicoSeleccion.montoPagar = montoPagarParticular.Text.Trim();
                    App.filtroCitaPagos.unitTotal = montoPagarParticular.Text.Trim();

                    objEntidad.medicoNombreCompleto = vwCitaMedicaJson.medicoNombreCompleto;
                    objEntidad.fechaTexto = App.filtroHorarioMedicoSeleccion.fechaTexto;
                    objEntidad.fechaHoraTexto = App.filtroHorarioMedicoSeleccion.fechaHoraTexto;
                    objEntidad.variebla1 = App.filtroHorarioMedicoSeleccion.variebla1;
                    objEntidad.variebla3 = App.filtroHorarioMedicoSeleccion.variebla3;
                    objEntidad.pacienteNombreCompleto = "Paciente : " + App.filtroHorarioMedicoSeleccion.nombreCompleto;
                }

                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
                // Set only after every display field is filled; with no appointment the binding
                // context becomes null.
                BindingContext = objEntidad;
                await mostrarMensajeAsync();
            }
            catch (System.Exception)
            {
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
        }

        /// <summary>
        /// Picks the info texts from sucursal, indicadorVirtual (1 or 2) and variebla2. For
        /// example, "0002", 2 and "TAC_PAR" put PoliTel1.mensaje in the title and PoliTel1.mensaje2
        /// + "&lt;/br&gt;" + PoliTel2.mensaje in the body. Any other combination leaves both labels
        /// unchanged.
        /// </summary>
        private async Task mostrarMensajeAsync()
        {
            var sucursal = App.filtroHorarioMedico.sucursal;
            var indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual;
            var tipoPagoVirtual = App.filtroHorarioMedico.variebla2;

            if ("0001".Equals(sucursal))
            {
                if (1 == indicadorVirtual)
                {
                    if ("TAC_SEG".Equals(tipoPagoVirtual))
                    {
                        var msTaCliSegInfoPrevio1 = await miscelanioVariosServiceImpl.mensajeCliPresSegInfoPrevPago1();
                        var msTaCliSegInfoPrevio2 = await miscelanioVariosServiceImpl.mensajeCliPresSegInfoPrevPago2();
                    }
                    else if ("TAC_PAR".Equals(tipoPagoVirtual))
                    {
                        var msCliPresPartInfoPrevio1 = await miscelanioVariosServiceImpl.mensajeCliPresPartInfoPrevioPago1();
                        infoPagar.Text = msCliPresPartInfoPrevio1.mensaje;
                    }
                }
                else if (2 == indicadorVirtual)
                {
                    var msTaCliPartInfoPrevio = await miscelanioVariosServiceImpl.mensajeCliPresPartInfoPrevioPago3();
                    infoPagar.Text = msTaCliPartInfoPrevio.mensaje;
                }
            }
            else if ("0002".Equals(sucursal)) //POLICLINICO
            {
                if (1 == indicadorVirtual)
                {
                    if ("TAC_PAR".Equals(tipoPagoVirtual))
                    {
                        var msPoliPresPartInfoPrevPago1 = await miscelanioVariosServiceImpl.mensajePoliPresPartInfoPrevPago1();
                        infoTituPagar.Text = msPoliPresPartInfoPrevPago1.mensaje;
                        var msPoliPresPartInfoPrevPago2 = await miscelanioVariosServiceImpl.mensajePoliPresPartInfoPrevPago2();
                        infoPagar.Text = msPoliPresPartInfoPrevPago1.mensaje2 + "</br>" + msPoliPresPartInfoPrevPago2.mensaje;
                    }
                }
                else if (2 == indicadorVirtual)
                {
                    if ("TAC_PAR".Equals(tipoPagoVirtual))
                    {
                        var msPoliTelPartInfoPrevPag1 = await miscelanioVariosServiceImpl.mensajePoliTelPartInfoPrevPago1();
                        infoTituPagar.Text = msPoliTelPartInfoPrevPag1.mensaje;
                        var msPoliTelPartInfoPrevPag2 = await miscelanioVariosServiceImpl.mensajePoliTelPartInfoPrevPago2();
                        infoPagar.Text = msPoliTelPartInfoPrevPag1.mensaje2 + "</br>" + msPoliTelPartInfoPrevPag2.mensaje;
                    }
                }
            }
            
        }

        private async void Button_OnSalirClicked(object sender, System.EventArgs e)
        {
            await Navigation.PopToRootAsync();
        }

        /// <summary>
        /// The flag blocks a second tap from pushing ComprasPage twice. After a push it stays true
        /// until OnAppearing clears it, while a missing amount clears it at once.
        /// </summary>
        private async void Button_OnContinuarClicked(object sender, System.EventArgs e)
        {
            /*PRIDEVEL*/
            if (!dobleclick)
            {
                dobleclick = true;
                // estadoVISA is set to "P" before the amount is checked, so it is set even when
                // navigation is refused.
                App.personoLogiadoActivo.estadoVISA = "P";
                if (UtilesCommons.esVacio(App.filtroCitaPagos.unitTotal))
                {
                    MessageNotification.ShowMessageWarning("Seleccione monto a pagar...");
                    dobleclick = false;
                }
                else
                {
                    _configurarPridevel = new ConfigurarPridevel();
                    _configurarPridevel_dos = new ConfigurarPridevelNuevo();
                    await Navigation.PushAsync(new ComprasPage());
                }
            }
            else
            {
                dobleclick = true;
            }
            /*PRIDEVEL*/
        }

        /// <summary>
        /// Switches back to private payment and recomputes the amount the same way OnAppearing
        /// does, overwriting any insurer copay in the shared fields.
        /// </summary>
        private async void onRadioParticulaClick_Activa(object sender, System.EventArgs e)
        {
            NoSeguro.IsVisible = true;
            SiSeguro.IsVisible = false;

            if (vwCitaMedicaJson != null)
            {
                vwCitaMedicaJson.tipoPacientePago = 3;
                montoParticular = await citaMedicaServiceImpl.obtenerPagoSinSeguro(vwCitaMedicaJson);
                montoPagarParticular.Text = montoParticular.unitTotal;
                App.filtroHorarioMedicoSeleccion.montoPagar = montoPagarParticular.Text.Trim();
                App.filtroCitaPagos.unitTotal = montoPagarParticular.Text.Trim();
            }
        }

        /// <summary>
        /// Switches to insurer payment. Blanking the amount and copying it into
        /// App.filtroCitaPagos.unitTotal blocks Continuar until cbBuscarSeguro_Clicked stores a
        /// copay.
        /// </summary>
        private async void onRadioConSeguroClick_Activa(object sender, System.EventArgs e)
        {
            SiSeguro.IsVisible = true;
            NoSeguro.IsVisible = false;
            montoPagarSeguro.Text = "";

            if (vwCitaMedicaJson != null)
            {
                // Value 5 marks the insurer path, as opposed to 3 on the private path.
                vwCitaMedicaJson.tipoPacientePago = 5;
                App.filtroCitaPagos.unitTotal = montoPagarSeguro.Text;
            }

            // The insurer list is fetched again on each tap, replacing the list BuscarCodigo
            // searches.
            listVwCwListarsegurosJson = await miscelanioVariosServiceImpl.listarSeguros(new VwCwListarsegurosJson());
            if (listVwCwListarsegurosJson != null)
            {
                // Clearing first keeps repeated taps from adding the same names twice.
                cboSeguros.Items.Clear();
                cboSeguros.SelectedIndex = 0;

                foreach (VwCwListarsegurosJson item in listVwCwListarsegurosJson)
                {
                    cboSeguros.Items.Add(item.nombre.Trim());
                }
            }
        }

        /// <summary>
        /// Maps the displayed name back to its insurer object. If anything throws, such as a null
        /// SelectedItem, the error is swallowed and seguroSeleccion stays the empty object created
        /// first.
        /// </summary>
        private void cboSeguros_OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            seguroSeleccion = new VwCwListarsegurosJson();
            try
            {
                if (!(cboSeguros == null) && cboSeguros.SelectedIndex <= cboSeguros.Items.Count)
                {
                    //Obteniendo los datos del formulario
                    var nombreSeleccion = cboSeguros.SelectedItem;
                    seguroSeleccion = BuscarCodigo(nombreSeleccion.ToString().Trim());
                    verifica = true;
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Linear search on trimmed names: with duplicate names the first match wins, and no match
        /// returns null, which cbBuscarSeguro_Clicked treats as no selection.
        /// </summary>
        private VwCwListarsegurosJson BuscarCodigo(string nombre)
        {
            foreach (VwCwListarsegurosJson item in listVwCwListarsegurosJson)
            {
                if (item.nombre.Trim().Equals(nombre.Trim()))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Prices the insurer path by sending the patient document, document type, names and the
        /// chosen insurer's codigoIafas. The returned coPagoFijo becomes the amount in the label
        /// and both shared fields.
        /// </summary>
        private async void cbBuscarSeguro_Clicked(object sender, System.EventArgs e)
        {
            if (!verifica || seguroSeleccion == null)
            {
                MessageNotification.ShowMessageWarning("Seleccione, compañia de seguros");
            }
            else if (vwCitaMedicaJson != null)
            {
                PacienteSitesDTO rpta = new PacienteSitesDTO();
                PacienteSites pac = new PacienteSites();
                pac.nroDocumento = vwCitaMedicaJson.pacienteDocumento;
                pac.tipoDocumento = vwCitaMedicaJson.pacienteTipoDocumento;
                pac.nomPaciente = vwCitaMedicaJson.pacienteNombres;
                pac.codPaciente = seguroSeleccion.codigoIafas;
                rpta = await citaMedicaServiceImpl.obtenerPagoConSeguro(pac);
                // When the service returns nothing the amount stays blank, so Continuar keeps
                // warning.
                if (rpta != null)
                {
                    montoPagarSeguro.Text = rpta.coPagoFijo;
                    App.filtroHorarioMedicoSeleccion.montoPagar = montoPagarSeguro.Text.Trim();
                    App.filtroCitaPagos.unitTotal = montoPagarSeguro.Text.Trim();
                }
            }
        }
    }
}
