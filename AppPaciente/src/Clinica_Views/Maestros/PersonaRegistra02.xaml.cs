/*
 * Runs a person-registration form that either creates an account holder, adds a relative to a
 * logged-in person, or updates an existing person, depending on App.entidadFiltrosAux
 * (tipoProcesoPersona, accionActual "N" or "U", dependiente "S" or "N") and on the relationship
 * type held in App.personaParentescoDTO. OnAppearing loads the document and relationship lists and
 * shows or hides the form blocks for the current mode. OnValidarClicked checks the entered
 * document against the clinical-history service and fills the bound PersonamastJson from any
 * record found. Next_OnClicked validates the form and then updates the person, registers a user
 * account directly, or stores the data in App.nuevaPersona and App.personaParentescoDTO and pushes
 * PersonaRegistraDos to finish there. The PersonamastJson in BindingContext is the working record
 * every handler casts and edits, and the blTerminos, blConsentimiento and existePersona flags
 * carry checkbox and lookup results between handlers.
 */
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Maestros;
using AppPaciente.Core.Utilitarios;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Linq;
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Clinica_Views.AlertDialogServicePDF;

namespace AppPaciente.Clinica_Views.Maestros
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonaRegistra02 : ContentPage
    {
        /// <summary>
        /// Set to true on entry to funcionApearing and cleared only by OnAppearing before each
        /// call. Loading therefore runs on every appearance, and the guard only stops calls that do
        /// not come through OnAppearing.
        /// </summary>
        bool app;
        /// <summary>
        /// The argument becomes the page title shown through Titulito. The constructor also creates
        /// the service objects used by the handlers and resolves the two dialog services from the
        /// Xamarin DependencyService.
        /// </summary>
        public PersonaRegistra02(System.String tittle)
        {
            InitializeComponent();
            app = false;
            titulo = tittle;
            Titulito.Title = titulo;

            // Resets the record shared through App with PersonaRegistraDos, so every instance of
            // this page starts from an empty new person and does not inherit data from an earlier
            // registration.
            App.nuevaPersona = new PersonamastJson();
            personamastServiceImpl = new PersonamastServiceImpl();
            _miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();

            _cwUsuarioServiceImpl = new CwUsuarioServiceImpl();

            // Every handler casts BindingContext to PersonamastJson, so it must always hold one.
            // It starts blank and is replaced by server records in the update path and after a
            // successful lookup in OnValidarClicked.
            this.BindingContext = new PersonamastJson();

            tablaMiscelaniosServiceImpl = new TablaMiscelaniosServiceImpl();
            // Both dialog services are platform implementations looked up once here. They are held
            // in readonly fields because later handlers call them without resolving them again.
            alertDialogService = DependencyService.Get<IAlertDialogService>();
            alertDialogServicePDF = DependencyService.Get<IAlertDialogServicePDF>();
        }

        /// <summary>
        /// Static cache behind AllDocumentosList, shared by every instance of the page and built on
        /// first access.
        /// </summary>
        private static List<Documentos> _allDocumentos;

        /// <summary>
        /// Filled in funcionApearing from personamastServiceImpl.tipoDocumentos with an empty
        /// Documentos filter.
        /// </summary>
        public List<Documentos> tipoDocumento { get; set; }
        public PersonamastJson personamast { get; set; }

        /// <summary>
        /// Relationship types loaded in funcionApearing without the TP_TITU code. The list fills
        /// dllParentesco, and CodigoBuscar uses it to turn a selected name back into its code.
        /// </summary>
        public List<VwTablamaestrodetalleJson> objListtipoParientes { get; set; }
        public Documentos selectedDocumento { get; set; }
        /// <summary>
        /// One-letter document code picked in dllTipoDocumento, set to empty at the start of
        /// funcionApearing. OnConfirmaClicked copies it into the record only when it is not empty.
        /// </summary>
        public String textSelect { get; set; }
        public bool esHistorialClinico { get; set; }
        public bool visibleStep1HC { get; set; }
        /// <summary>
        /// The service fields are created in the constructor and are public, so other code holding
        /// the page can reach the same instances.
        /// </summary>
        public MiscelanioVariosServiceImpl _miscelanioVariosServiceImpl;
        public PersonamastServiceImpl personamastServiceImpl;


        public CwUsuarioServiceImpl _cwUsuarioServiceImpl;
        public TablaMiscelaniosServiceImpl tablaMiscelaniosServiceImpl;
        private readonly IAlertDialogService alertDialogService;
        private readonly IAlertDialogServicePDF alertDialogServicePDF;
        /// <summary>
        /// Both codes are written only by CboSede_OnSelectedIndexChanged. codigoSucursal is sent as
        /// string6 when a user account is registered through registraUsuarioSinHC.
        /// </summary>
        private System.String codigoSEDE;
        private System.String codigoSucursal;
        private bool panel;
        /// <summary>
        /// Becomes true when a lookup in OnValidarClicked returns a person and is never cleared on
        /// this page instance. While it is true, validarFormulario requires both consent
        /// checkboxes, and the new-holder layout shows bloqueVerifica.
        /// </summary>
        private bool existePersona;
        /// <summary>
        /// Mirror the terms and privacy checkboxes through their CheckedChanged handlers and are
        /// read only by validarFormulario.
        /// </summary>
        private bool blTerminos;
        private bool blConsentimiento;
        /// <summary>
        /// Default title, overwritten by the constructor argument before it is shown.
        /// </summary>
        System.String titulo = "Nuevo Miembro";

        /// <summary>
        /// The fixed document types, listed in the same order as the dllTipoDocumento indexes used
        /// elsewhere: OnValidarClicked maps D to 0, C to 1 and P to 2, and funcionApearing selects
        /// the picker index from an entry's position in this list.
        /// </summary>
        public static List<Documentos> AllDocumentosList
        {
            get
            {
                // Built lazily once per process. Because the list is static, the index values
                // written into its entries by funcionApearing persist across page instances.
                if (_allDocumentos == null)
                {
                    _allDocumentos = new List<Documentos> {
                        new Documentos{codigo="D",tipodocumento="D", descripcion="DNI"},
                        new Documentos{codigo="C",tipodocumento="C", descripcion="Carnet de Extranjeria"},
                        new Documentos{codigo="P",tipodocumento="P", descripcion="Pasaporte"},
                    };
                }

                return _allDocumentos;
            }
        }

        /// <summary>
        /// Loads the data the page needs and arranges the blocks for one of three modes: a new
        /// dependent, a new account holder, or an update of an existing person. Each mode is
        /// identified by three string comparisons on App.entidadFiltrosAux. A combination that
        /// matches none of the modes only gets the lists and the branch picker filled. Any
        /// exception is shown as a notification instead of propagating.
        /// </summary>
        private async Task funcionApearing()
        {
            if (app)
            {
                return;
            }

            app = true;
            PersonamastJson objPaciente = new PersonamastJson();

            VwTablamaestrodetalleJson objFiltro = new VwTablamaestrodetalleJson();
            try
            {
                // Rebuilds the branch picker with two fixed entries and preselects the first.
                // codigoSEDE and codigoSucursal change only when CboSede_OnSelectedIndexChanged
                // handles a selection.
                cboSede.Items.Clear();
                cboSede.Items.Add("Sede Aurora");
                cboSede.Items.Add("Sede Boreal");
                cboSede.SelectedIndex = 0;
                tipoDocumento = await personamastServiceImpl.tipoDocumentos(new Documentos());
                textSelect = "";
                // Codes listed here are removed from the relationship list, so TP_TITU is never
                // offered in dllParentesco.
                String[] arrEstadoNot = new string[] { 
                    "TP_TITU"
                };
                // The filter asks tablaMiscelaniosServiceImpl for rows of table TIPOPARIENTID with
                // estadoMaestroDet 2 whose "codigo" attribute is not in arrEstadoNot.
                objFiltro.codigoTabla = "TIPOPARIENTID";
                objFiltro.estadoMaestroDet = 2;
                objFiltro.atributoListNotIn = "codigo";
                objFiltro.listStringNotIn = arrEstadoNot;

                objListtipoParientes = await tablaMiscelaniosServiceImpl.listaTipoParientes(objFiltro);

                // New dependent: the document picker starts on DNI, the new record is linked to
                // the person from the filters through personapariente, and the form blocks stay
                // hidden until OnValidarClicked has checked the document.
                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N") && App.entidadFiltrosAux.dependiente.Equals("S"))
                {
                    dllTipoDocumento.SelectedIndex = 0;
                    App.nuevaPersona.string1 = "DNI";

                    App.nuevaPersona.personapariente = App.entidadFiltrosAux.persona;
                    bloqueSoloFamilia.IsVisible = false;
                    plValida.IsVisible = false;
                    bloqueGeneral.IsVisible = false;
                    panel = false;

                    // Names are trimmed so they match the trimmed comparison in CodigoBuscar when
                    // a selection is converted back to a code.
                    if (objListtipoParientes != null)
                    {
                        dllParentesco.Items.Clear();
                        int index = 0;

                        foreach (VwTablamaestrodetalleJson entidad in objListtipoParientes)
                        {
                            dllParentesco.Items.Add(entidad.nombreMaestroDet.Trim());
                            index++;
                        }
                    }
                }
                else if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N") && App.entidadFiltrosAux.dependiente.Equals("N"))
                {
                    this.Title = "Nueva Cuenta";
                    dllTipoDocumento.SelectedIndex = 0;
                    App.nuevaPersona.string1 = "DNI";
                    bloqueSoloFamilia.IsVisible = false;
                    plValida.IsVisible = false;
                    bloqueGeneral.IsVisible = false;
                    panel = false;
                }
                else if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("U") && App.entidadFiltrosAux.dependiente.Equals("N"))
                {
                    dllTipoDocumento.IsEnabled = false;
                    txtDocumento.IsEnabled = false;
                    panel = true;
                    plValidaButton.IsVisible = false;
                    plValida.IsVisible = true;

                    PersonamastJson objPersonaMast = new PersonamastJson();
                    objPersonaMast.persona = App.entidadFiltrosAux.persona;
                    objPaciente = await personamastServiceImpl.buscarPersonaId(objPersonaMast);
                    if (objPaciente != null)
                    {
                        // Copying the stored password into both password fields lets the equality
                        // check in validarFormulario pass when the user does not change it.
                        objPaciente.string2 = objPaciente.claveUsuario;
                        objPaciente.string3 = objPaciente.claveUsuario;
                        int intInd = 0;
                        // Finds the entry whose code matches the stored document type and selects
                        // it by position. For example, tipoDocumento "C" matches the second entry,
                        // so string1 becomes "Carnet de Extranjeria" and the picker moves to index
                        // 1. A code that is not in the list leaves the picker unchanged.
                        foreach (Documentos entidad in AllDocumentosList)
                        {
                            if (entidad.codigo.Equals(objPaciente.tipoDocumento))
                            {
                                objPaciente.string1 = entidad.descripcion;
                                entidad.index = intInd;
                                dllTipoDocumento.SelectedIndex = entidad.index;
                            }
                            intInd++;
                        }
                    }


                    // An account holder (TP_TITU) gets the general block with the password fields
                    // and no relationship picker. Assigning bloqueGeneral as the inverse of
                    // bloqueSoloFamilia, which was just set to false, keeps it visible.
                    if (App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU"))
                    {
                        App.nuevaPersona.string3 = App.personaParentescoDTO.objVwPerParentesco.tipoparentesco;

                        bloqueFamilia.IsVisible = true;
                        bloqueSoloFamilia.IsVisible = false;
                        bloqueGeneral.IsVisible = true;
                        bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;

                        panel = false;
                        this.BindingContext = objPaciente;
                    }
                    else
                    {
                        dllParentesco.IsEnabled = false;
                        App.nuevaPersona.string3 = App.personaParentescoDTO.objVwPerParentesco.tipoparentesco;
                        bloqueFamilia.IsVisible = true;
                        bloqueSoloFamilia.IsVisible = true;
                        bloqueGeneral.IsVisible = false;
                        panel = false;

                        dllParentesco.Items.Clear();

                        int index = 0;
                        int indSel = 0;
                        // The loaded record is bound before the picker is filled and a selection
                        // is made, so a selection handler that writes string3 into BindingContext
                        // writes into this record.
                        this.BindingContext = objPaciente;
                        if (objListtipoParientes != null)
                        {
                            foreach (VwTablamaestrodetalleJson entidad in objListtipoParientes)
                            {
                                dllParentesco.Items.Add(entidad.nombreMaestroDet.Trim());
                                // App.nuevaPersona.string3 holds the current relationship code
                                // here. When no name matches, indSel stays 0 and the first entry
                                // is selected.
                                if (entidad.codigo.Trim().Equals(App.nuevaPersona.string3))
                                {
                                    indSel = index;
                                }
                                index++;
                            }
                        }

                        dllParentesco.SelectedIndex = indSel;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception message is shown through the notification helper and the page
                // stays as it was left at the failing step.
                MessageNotification.ShowMessageSuccess(e.Message);
            }
        }

        /// <summary>
        /// Clears the load guard before each appearance, so returning from PersonaRegistraDos
        /// reloads the lists and, in update mode, replaces BindingContext with a fresh server
        /// record.
        /// </summary>
        protected async override void OnAppearing()
        {
            app = false;
            base.OnAppearing();

            try
            {
                await funcionApearing();
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Maps the chosen branch name to its codes with a case-insensitive comparison. For
        /// example, "Sede Boreal" sets TPS_POLI and 0002. A name matching neither entry keeps the
        /// previous codes, and the bounds check skips the call made while the picker is cleared.
        /// </summary>
        private async void CboSede_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSede != null && cboSede.SelectedIndex >= 0 && cboSede.SelectedIndex < cboSede.Items.Count)
            {
                var seleccion = (System.String)cboSede.SelectedItem;


                if (seleccion.Equals("Sede Boreal", StringComparison.InvariantCultureIgnoreCase))
                {
                    codigoSEDE = "TPS_POLI";
                    codigoSucursal = "0002";
                }

                if (seleccion.Equals("Sede Aurora", StringComparison.InvariantCultureIgnoreCase))
                {
                    codigoSEDE = "TPS_CLIN";
                    codigoSucursal = "0001";
                }
            }
        }

        /// <summary>
        /// Checks document type, number and email on the given record. Every check runs in turn,
        /// and a later failure overwrites the earlier message, so with a null document and a null
        /// email the alert reads "Ingrese correo electrónico". The alert is not awaited, so false
        /// is returned while it is still on screen.
        /// </summary>
        public bool validaciones(PersonamastJson objEntity)
        {
            var respuesta = true;
            var message = "";

            if (objEntity.tipoDocumento == null)
            {
                message = "Ingrese tipo documento.";
            }

            if (objEntity.documento == null)
            {
                message = "Ingrese numero documento.";
            }

            if (objEntity.correoElectronico == null)
            {
                message = "Ingrese correo electrónico";
            }

            if (objEntity.correoElectronico != null && !System.Text.RegularExpressions.Regex.Match(objEntity.correoElectronico, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$").Success)
            {
                message = "Email invalido";
            }

            if (message.Length > 0)
            {
                respuesta = false;
                Application.Current.MainPage.DisplayAlert("Mensaje", message, "Aceptar");
            }

            return respuesta;
        }


        /// <summary>
        /// Relies on the MailAddress constructor throwing on text it cannot parse. Every exception,
        /// including the one for null, turns into false.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps the document number numeric by dropping the last character whenever the text
        /// contains a non-digit. Setting entry.Text raises TextChanged again, so pasted "12ab"
        /// becomes "12a" and then "12". The text is read from txtDocumento and written to the
        /// sender.
        /// </summary>
        void documento_TextChanged(object sender, TextChangedEventArgs e)
        {
            String val = "";
            String pattern = "";
            var entry = (Entry)sender;
            val = txtDocumento.Text;
            pattern = @"^[0-9]*$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, pattern))
            {
                val = val.Substring(0, val.Length - 1);
                entry.Text = val;

            }
        }


        /// <summary>
        /// Same digit filter as documento_TextChanged, also reading txtDocumento and writing to the
        /// sender.
        /// </summary>
        void documentos_TextChanged(object sender, TextChangedEventArgs e)
        {
            String val = "";
            String pattern = "";
            var entry = (Entry)sender;
            val = txtDocumento.Text;
            pattern = @"^[0-9]*$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, pattern))
            {
                val = val.Substring(0, val.Length - 1);
                entry.Text = val;

            }
        }
        /// <summary>
        /// Digit filter for the sender's own text. A null text is treated as empty, which the
        /// pattern accepts, so nothing changes.
        /// </summary>
        void edad_TextChanged(object sender, TextChangedEventArgs e)
        {
            String val = "";
            String pattern = "";
            var entry = (Entry)sender;
            val = entry.Text ?? "";
            pattern = @"^[0-9]*$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, pattern))
            {
                val = val.Substring(0, val.Length - 1);
                entry.Text = val;

            }
        }
        /// <summary>
        /// Same digit filter as edad_TextChanged, for another numeric entry.
        /// </summary>
        void ano_TextChanged(object sender, TextChangedEventArgs e)
        {
            String val = "";
            String pattern = "";
            var entry = (Entry)sender;
            val = entry.Text ?? "";
            pattern = @"^[0-9]*$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, pattern))
            {
                val = val.Substring(0, val.Length - 1);
                entry.Text = val;

            }
        }

        /// <summary>
        /// Turns the picker's description into the one-letter code through
        /// UtilesCommons.tipoDocumentoUnDigit. The code is stored in textSelect and in
        /// App.nuevaPersona.tipoDocumento, which the DNI length rule in both form validators reads.
        /// </summary>
        private void OnSelectChange(System.Object sender, EventArgs e)
        {
            String textPicker = (System.String)(sender as Picker).SelectedItem;
            textSelect = UtilesCommons.tipoDocumentoUnDigit(textPicker);
            App.nuevaPersona.tipoDocumento = textSelect;

        }

        /// <summary>
        /// Registers a patient straight from the bound record with fixed values for ultimoUsuario,
        /// sexo, esCliente, estado and edad, after validaciones accepts it. Once registrarPaciente
        /// completes, the user is told the password was emailed and the page is popped.
        /// </summary>
        async private void OnConfirmaClicked(System.Object sender, EventArgs e)
        {
            personamast = new PersonamastJson();
            personamast = (PersonamastJson)this.BindingContext;

            // The picker's code overrides the bound tipoDocumento only when a type has been
            // picked. textSelect is empty after funcionApearing until OnSelectChange runs.
            if (textSelect.Length > 0)
            {
                personamast.tipoDocumento = textSelect;
            }

            if (validaciones(personamast))
            {
                personamast.ultimoUsuario = "MOVIL";
                personamast.sexo = "M";
                personamast.esCliente = "S";
                personamast.estado = "A";
                personamast.edad = 0;
                await personamastServiceImpl.registrarPaciente(personamast);

                await DisplayAlert("App Citas", "Se registro satisfactoriamente, la contraseña se envio a su correo.", "Aceptar");
                await Navigation.PopAsync();

            }
        }



        /// <summary>
        /// Looks up the code of a month by its local description through the miscellaneous service
        /// and returns an empty string when no row matches.
        /// </summary>
        public System.String obtenerMes(System.String mes)
        {
            MA_MiscelaneosDetalle objMes = new MA_MiscelaneosDetalle();
            objMes.DescripcionLocal = mes;
            MA_MiscelaneosDetalle misc = _miscelanioVariosServiceImpl.optenerMesCodigo(objMes);
            if (misc == null)
            {
                return "";
            }

            return misc.codigoelemento;
        }

        /// <summary>
        /// Only the value "PageDos" opens a page. Any other value does nothing.
        /// </summary>
        async void OpenPage(string value)
        {
            if (value == "PageDos")
            {
                await Navigation.PushAsync(new PersonaRegistraDos());
            }
        }

        /// <summary>
        /// Main continue action. It validates the form, then takes one of three paths: an update
        /// through returnRegistra, a new account holder checked against the clinical-history
        /// service, or a relative checked with validarPariente. Each path either finishes here with
        /// a service call and a pop, or stores the data in App.nuevaPersona and
        /// App.personaParentescoDTO and pushes PersonaRegistraDos. Exceptions are shown as
        /// notifications.
        /// </summary>
        async void Next_OnClicked(System.Object sender, EventArgs e)
        {
            ModelMensajeJson objModelMensaje = new ModelMensajeJson();
            PersonamastJson objPaciente2 = new PersonamastJson();
            List<PersonamastJson> ListobjPaciente = new List<PersonamastJson>();
            PersonamastJson objPaciente1 = new PersonamastJson();
            PersonamastJson objPersonaAux = new PersonamastJson();

            try
            {
                personamast = new PersonamastJson();
                personamast = (PersonamastJson)this.BindingContext;
                PersonamastJson vPersonaMast = new PersonamastJson();
                // A holder who will get a user account (generarusuario "S") needs the full form,
                // including password and consent. Every other case, including a holder without
                // generarusuario "S", goes through the relative check, which requires a
                // relationship code instead.
                if (App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU") &&
                    App.personaParentescoDTO.objVwPerParentesco.generarusuario.Equals("S"))
                {
                    if (!validarFormulario())
                    {
                        return;
                    }
                }
                else
                {
                    if (!validarFormularioPariente())
                    {
                        return;
                    }
                }

                // The lookup key is the document type converted from the description in string1 by
                // UtilesCommons.tipoDocumentoUnDigit, together with the entered number.
                vPersonaMast.tipoDocumento = UtilesCommons.tipoDocumentoUnDigit(personamast.string1);
                vPersonaMast.documento = personamast.documento;
                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("U"))
                {


                    // The locked document fields are re-enabled before the update is sent.
                    dllTipoDocumento.IsEnabled = true;
                    txtDocumento.IsEnabled = true;

                    // returnRegistra sends an update only when the block is "CUENTA". For other
                    // blocks it only fills App.nuevaPersona and returns a blank record, which then
                    // goes to the push below unless its accion is "OK".
                    PersonamastJson objPersonaUpdate = await returnRegistra(App.entidadFiltrosAux.accionActual, App.entidadFiltrosAux.bloquePersona);

                    if ("OK".Equals(objPersonaUpdate.accion))
                    {
                        // The dialog is not awaited, so the page pops while the message is still
                        // showing.
                        alertDialogService.ShowDialogAsync("Información", "Satisfactoriamente se actualizó.", "Cerrar");
                        await Navigation.PopAsync();
                    }
                    else
                    {

                        await Navigation.PushAsync(new PersonaRegistraDos());
                    }
                }
                else
                {

                    // New-record path. A holder who gets a user account is checked against the
                    // clinical history. Every other case is treated as a relative of the logged-in
                    // person.
                    if (App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU")
                        && App.personaParentescoDTO.objVwPerParentesco.generarusuario.Equals("S"))
                    {

                        //==valida Historial Clinico
                        objModelMensaje = await _cwUsuarioServiceImpl.validarHistorialClinico(vPersonaMast);
                        // A null reply from validarHistorialClinico ends the handler without any
                        // message.
                        if (objModelMensaje != null)
                        {
                            // Both flags true means the document is already registered, and the
                            // user must enter another one.
                            if (objModelMensaje.bool1 == true && objModelMensaje.bool2 == true)
                            {
                                await Application.Current.MainPage.DisplayAlert("Mensaje", "Ya se encuentra registrada con ese documento. Intente ingresando otro.", "Aceptar");
                                return;
                            }
                            else if (objModelMensaje.bool1 == true && objModelMensaje.bool2 == false)
                            {
                                // bool1 true with bool2 false: a person with a clinical history
                                // exists but has no account yet. The first record found is reused,
                                // the form's contact data, password and branch code are placed on
                                // it, and the account is created through registraUsuarioSinHC.
                                this.esHistorialClinico = true;
                                List<PersonamastJson> ListobjPersonamastJson = new List<PersonamastJson>();
                                ListobjPersonamastJson = await personamastServiceImpl.buscarPersonaConHistorial(vPersonaMast);

                                if (ListobjPersonamastJson.Count > 0)
                                {
                                    PersonamastJson net_person = new PersonamastJson();
                                    PersonamastJson newPerson = ListobjPersonamastJson[0];
                                    newPerson.bool_1 = objModelMensaje.bool1;
                                    newPerson.flagAplicacion = "App";
                                    newPerson.ultimoUsuario = personamast.documento;
                                    newPerson.documento = personamast.documento;
                                    newPerson.tipoDocumento = personamast.tipoDocumento;
                                    newPerson.celular = personamast.celular;
                                    newPerson.correoElectronico = personamast.correoElectronico;
                                    newPerson.claveUsuario = personamast.claveUsuario;
                                    newPerson.string6 = codigoSucursal;

                                    net_person = await personamastServiceImpl.registraUsuarioSinHC(newPerson);

                                    if (net_person != null)
                                    {
                                        // Only an estado longer than 20 characters produces the
                                        // success message and the pop. A shorter estado, a null
                                        // reply or an empty search leaves the page open with no
                                        // message.
                                        if (net_person.estado.Length > 20)
                                        {
                                            MessageNotification.ShowMessageSuccess("Satisfactoriamente se creo la cuenta, debe activar ingresando a su correo.");
                                            await Navigation.PopAsync();
                                        }
                                    }
                                }
                            }
                            else if (objModelMensaje.bool1 == false)
                            {
                                // bool1 false: no clinical history. A person is searched with the
                                // whole bound record instead of the two-field key.
                                this.visibleStep1HC = false;
                                this.esHistorialClinico = false;
                                this.esHistorialClinico = true;
                                ListobjPaciente = await personamastServiceImpl.buscarPersonaSinHistorial(personamast);
                                PersonamastJson net_person = new PersonamastJson();

                                if (ListobjPaciente.Count > 0)
                                {
                                    // Same account creation as the clinical-history branch, based
                                    // on the first person found without a history.
                                    PersonamastJson newPerson = ListobjPaciente[0];
                                    newPerson.bool_1 = objModelMensaje.bool1;
                                    newPerson.flagAplicacion = "App";
                                    newPerson.ultimoUsuario = personamast.documento;
                                    newPerson.documento = personamast.documento;
                                    newPerson.tipoDocumento = personamast.tipoDocumento;
                                    newPerson.celular = personamast.celular;
                                    newPerson.correoElectronico = personamast.correoElectronico;
                                    newPerson.claveUsuario = personamast.claveUsuario;
                                    newPerson.string6 = codigoSucursal;
                                    net_person = await personamastServiceImpl.registraUsuarioSinHC(newPerson);

                                    if (net_person != null)
                                    {
                                        if (net_person.estado.Length > 20)
                                        {
                                            MessageNotification.ShowMessageSuccess("Satisfactoriamente se creo la cuenta, debe activar ingresando a su correo.");
                                            await Navigation.PopAsync();
                                        }
                                    }
                                }
                                else
                                {

                                    // No person found, so the data moves to the shared App state
                                    // for PersonaRegistraDos. App.nuevaPersona.tipoDocumento is
                                    // not copied here; it is whatever OnSelectChange last stored.
                                    App.nuevaPersona.documento = personamast.documento;
                                    App.nuevaPersona.celular = personamast.celular;
                                    App.nuevaPersona.correoElectronico = personamast.correoElectronico;
                                    App.nuevaPersona.claveUsuario = personamast.claveUsuario;
                                    App.nuevaPersona.flagAplicacion = "App";
                                    App.nuevaPersona.ultimoUsuario = personamast.documento;

                                    App.personaParentescoDTO.objPersona = App.nuevaPersona;
                                    App.personaParentescoDTO.objVwPerParentesco.personapariente = App.entidadFiltrosAux.persona;
                                    // string3 of the bound record carries the relationship code
                                    // set by OnSelectParentesco.
                                    App.personaParentescoDTO.objVwPerParentesco.tipoparentesco = personamast.string3;
                                    App.personaParentescoDTO.objVwPerParentesco.tipoDocumento = personamast.tipoDocumento;
                                    App.personaParentescoDTO.objVwPerParentesco.celular = personamast.celular;
                                    App.personaParentescoDTO.objVwPerParentesco.correoElectronico = personamast.correoElectronico;



                                    await Navigation.PushAsync(new PersonaRegistraDos());
                                }
                            }
                        }
                    }
                    else
                    {
                        // Relative path. The request links the entered document to the logged-in
                        // person (App.personoLogiadoActivo), while the shared DTO below links it
                        // to App.entidadFiltrosAux.persona.
                        VwCwPersonaParentescoJson vPersonaPariente = new VwCwPersonaParentescoJson();
                        PersonamastJson xPersonamast = new PersonamastJson();
                        xPersonamast = (PersonamastJson)this.BindingContext;
                        vPersonaPariente.persona = xPersonamast.persona;
                        vPersonaPariente.documento = xPersonamast.documento;
                        vPersonaPariente.tipoDocumento = xPersonamast.tipoDocumento;
                        vPersonaPariente.personapariente = App.personoLogiadoActivo.persona;
                        vPersonaPariente.tipoparentesco = xPersonamast.string3;
                        vPersonaPariente.persona = xPersonamast.persona;
                        // A null reply from validarPariente ends the handler without navigating.
                        objPersonaAux = await personamastServiceImpl.validarPariente(vPersonaPariente);

                        if (objPersonaAux != null)
                        {

                            // bool_1 true means the relative was rejected, and string1 carries a
                            // message code that selects the warning text. An unknown code shows no
                            // warning, but the page is still popped.
                            if (objPersonaAux.bool_1)
                            {
                                if (objPersonaAux.string1 == "MSJ_TIPPAR_EXISTE_TITULAR_PRINCIPAL")
                                {
                                    MessageNotification.ShowMessageWarning("Ya existe un titular.");
                                }
                                if (objPersonaAux.string1 == "MSJ_TIPPAR_EXISTE_PERSONA_TIPOPARENTESCO")
                                {
                                    MessageNotification.ShowMessageWarning("Ya existe esa persona con ese tipo y número de documento. Intente con otro.");
                                }
                                if (objPersonaAux.string1 == "MSJ_TIPPAR_EXISTE_TITULAR_PRINCIPAL_MISMO")
                                {
                                    MessageNotification.ShowMessageWarning("Usted ya esta registrado como titular");
                                }
                                await Navigation.PopAsync();
                                return;
                            }
                            else
                            {
                                // Accepted: the entered data and relationship go into the shared
                                // state, and PersonaRegistraDos continues the registration.
                                App.nuevaPersona.documento = personamast.documento;
                                App.nuevaPersona.celular = personamast.celular;
                                App.nuevaPersona.correoElectronico = personamast.correoElectronico;
                                App.nuevaPersona.claveUsuario = personamast.claveUsuario;
                                App.nuevaPersona.flagAplicacion = "App";
                                App.nuevaPersona.ultimoUsuario = personamast.documento;

                                App.personaParentescoDTO.objPersona = App.nuevaPersona;
                                App.personaParentescoDTO.objVwPerParentesco.personapariente = App.entidadFiltrosAux.persona;
                                App.personaParentescoDTO.objVwPerParentesco.tipoparentesco = personamast.string3;
                                App.personaParentescoDTO.objVwPerParentesco.tipoDocumento = personamast.tipoDocumento;
                                App.personaParentescoDTO.objVwPerParentesco.celular = personamast.celular;
                                App.personaParentescoDTO.objVwPerParentesco.correoElectronico = personamast.correoElectronico;


                                await Navigation.PushAsync(new PersonaRegistraDos());
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Service or navigation errors are shown as a notification, and the page stays
                // open.
                MessageNotification.ShowMessageSuccess(ex.Message);
            }
        }

        /// <summary>
        /// Reads the password from contrasena0, trimmed, into the bound record, so contrasena0.Text
        /// must not be null here. For action "U" on block "CUENTA" it sends an update built from
        /// the bound record and returns the service reply. Otherwise it copies the account fields
        /// into App.nuevaPersona and returns a blank PersonamastJson.
        /// </summary>
        private async Task<PersonamastJson> returnRegistra(System.String accion, System.String bloque)
        {
            personamast = new PersonamastJson();
            personamast = (PersonamastJson)this.BindingContext;
            personamast.claveUsuario = contrasena0.Text.Trim();
            PersonamastJson xPersonamast = new PersonamastJson();
            PersonamastJson objPaciente1 = new PersonamastJson();

            if (accion.Equals("U") && bloque.Equals("CUENTA"))
            {
                xPersonamast.persona = personamast.persona;
                xPersonamast.flagAplicacion = "App";
                xPersonamast.ultimoUsuario = personamast.documento;
                xPersonamast.documento = personamast.documento;
                xPersonamast.tipoDocumento = personamast.tipoDocumento;
                xPersonamast.celular = personamast.celular;
                xPersonamast.correoElectronico = personamast.correoElectronico;
                xPersonamast.claveUsuario = personamast.claveUsuario;
                // string4 "APP" and string5 "CUENTA" go with the update request. string3 is set to
                // "N" only when the current relationship is not TP_TITU.
                xPersonamast.string4 = "APP";
                xPersonamast.string5 = "CUENTA";

                if (!App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU"))
                {
                    xPersonamast.string3 = "N";
                }

                objPaciente1 = await personamastServiceImpl.updatePersona(xPersonamast);
                return objPaciente1;
            }


            // Non-CUENTA blocks only stage the data; the caller then pushes PersonaRegistraDos,
            // which reads App.nuevaPersona.
            App.nuevaPersona.flagAplicacion = "App";
            App.nuevaPersona.ultimoUsuario = personamast.documento;

            App.nuevaPersona.documento = personamast.documento;
            App.nuevaPersona.tipoDocumento = personamast.tipoDocumento;
            App.nuevaPersona.celular = personamast.celular;
            App.nuevaPersona.correoElectronico = personamast.correoElectronico;
            App.nuevaPersona.claveUsuario = personamast.claveUsuario;

            return objPaciente1;
        }


        /// <summary>
        /// First step of the form. It checks the document with validarHistorialClinico, loads any
        /// matching person into BindingContext and reveals the data blocks, then applies the layout
        /// for the current mode. The mode layout at the end runs whenever the handler has not
        /// returned early, including when the service reply is null.
        /// </summary>
        private async void OnValidarClicked(System.Object sender, EventArgs e)
        {
            // bloqueVerifica is hidden at the start and shown again at the end only for a new
            // holder after a person was found.
            bloqueVerifica.IsVisible = false;
            PersonamastJson vPersonaMast = new PersonamastJson();
            List<PersonamastJson> ListobjPaciente = new List<PersonamastJson>();
            ModelMensajeJson objModelMensaje = new ModelMensajeJson();
            PersonamastJson objPaciente2 = new PersonamastJson();

            personamast = new PersonamastJson();
            personamast = (PersonamastJson)this.BindingContext;
            vPersonaMast.tipoDocumento = UtilesCommons.tipoDocumentoUnDigit(personamast.string1);
            vPersonaMast.documento = personamast.documento;
            panel = false;

            // Both parts of the key are required. A missing picker description produces an empty
            // type, and the handler stops with an information dialog.
            if (string.IsNullOrEmpty(vPersonaMast.tipoDocumento) || string.IsNullOrEmpty(vPersonaMast.documento))
            {
                alertDialogService.ShowDialogAsync("Información", "Ingrese numero documento", "Cerrar");
                return;
            }

            panel = true;
            objModelMensaje = await _cwUsuarioServiceImpl.validarHistorialClinico(vPersonaMast);

            if (objModelMensaje != null)
            {
                // Already registered with an account: the user is told to use another document and
                // nothing else changes.
                if (objModelMensaje.bool1 == true && objModelMensaje.bool2 == true)
                {
                    await Application.Current.MainPage.DisplayAlert("Mensaje", "Ya se encuentra registrada con ese documento. Intente ingresando otro.", "Aceptar");
                    return;
                }
                else if (objModelMensaje.bool1 == true && objModelMensaje.bool2 == false)
                {
                    this.esHistorialClinico = true;
                    List<PersonamastJson> ListobjPersonamastJson = new List<PersonamastJson>();
                    ListobjPersonamastJson = await personamastServiceImpl.buscarPersonaConHistorial(vPersonaMast);
                    DateTime serverDate = DateTime.Now;
                    DateTime dateActual = DateTime.Now;
                    // No record for a document that has a clinical history: the handler returns
                    // with the blocks still hidden.
                    if (ListobjPersonamastJson.Count > 0)
                    {
                        existePersona = true;
                    }
                    else
                    {
                        return;
                    }
                    // The date in rutaFirma must be exactly yyyy-MM-dd; any other format makes
                    // ParseExact throw FormatException. Adding 18 years and comparing with now
                    // blocks new accounts for minors when dependiente is "N". For example,
                    // "2010-05-01" becomes 2028-05-01, which is later than now, so the account is
                    // refused.
                    serverDate = DateTime.ParseExact(ListobjPersonamastJson[0].rutaFirma, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    if (serverDate.AddYears(18) > dateActual && App.entidadFiltrosAux.dependiente.Equals("N"))
                    {
                        alertDialogService.ShowDialogAsync("Mensaje", "Crear cuenta nueva no está permitido para menores de edad.", "Cerrar");
                        return;
                    }
                    dllTipoDocumento.SelectedIndex = 0;
                    plValida.IsVisible = true;
                    bloqueGeneral.IsVisible = true;
                    plValidaButton.IsVisible = false;
                    plFoter.IsVisible = true;

                    // bloqueGeneral becomes the inverse of bloqueSoloFamilia's current visibility.
                    bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;
                    PersonamastJson objPaciente = ListobjPersonamastJson[0];
                    // The description is rebuilt from the one-letter code through
                    // AllDocumentosList. Contact fields and both password fields are cleared, so
                    // the user enters new ones before continuing.
                    objPaciente.string1 = UtilesCommons.tipoDocumentoUnCadena(vPersonaMast.tipoDocumento, AllDocumentosList).descripcion;
                    objPaciente.correoElectronico = "";
                    objPaciente.celular = "";
                    objPaciente.string2 = "";
                    objPaciente.string3 = "";

                    this.BindingContext = objPaciente;
                }
                else if (objModelMensaje.bool1 == false)
                {
                    // No clinical history: the person is searched with the whole bound record. A
                    // match goes through the same age rule, and no match just reveals the blank
                    // form.
                    this.visibleStep1HC = false;
                    this.esHistorialClinico = false;
                    this.esHistorialClinico = true;
                    DateTime serverDate = DateTime.Now;

                    DateTime dateActual = DateTime.Now;
                    ListobjPaciente = await personamastServiceImpl.buscarPersonaSinHistorial(personamast);
                    objPaciente2 = new PersonamastJson();
                    PersonamastJson objPaciente1 = new PersonamastJson();
                    if (ListobjPaciente.Count > 0)
                    {
                        existePersona = true;
                        serverDate = DateTime.ParseExact(ListobjPaciente[0].rutaFirma, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        if (serverDate.AddYears(18) > dateActual && App.entidadFiltrosAux.dependiente.Equals("N"))
                        {
                            alertDialogService.ShowDialogAsync("Mensaje", "Crear cuenta nueva no está permitido para menores de edad.", "Cerrar");
                            return;
                        }

                        dllTipoDocumento.SelectedIndex = 0;

                        PersonamastJson objPaciente = ListobjPaciente[0];
                        plValida.IsVisible = true;
                        bloqueGeneral.IsVisible = true;
                        bloqueSoloFamilia.IsVisible = true;
                        plValidaButton.IsVisible = false;
                        plFoter.IsVisible = true;
                        // With bloqueSoloFamilia just made visible, this hides bloqueGeneral. The
                        // new-holder check below turns it back on and hides the family block.
                        bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;
                        objPaciente.string1 = "DNI";
                        if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N") && App.entidadFiltrosAux.dependiente.Equals("N"))
                        {
                            objPaciente.correoElectronico = "";
                            objPaciente.celular = "";
                            bloqueSoloFamilia.IsVisible = false;
                            bloqueGeneral.IsVisible = true;
                        }

                        this.BindingContext = objPaciente;
                    }
                    else
                    {
                        // No person found: the form opens on the current bound record with the
                        // family block shown and the general block hidden.
                        plValida.IsVisible = true;
                        bloqueGeneral.IsVisible = true;
                        plFoter.IsVisible = true;
                        bloqueSoloFamilia.IsVisible = true;
                        plValidaButton.IsVisible = false;
                        bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;
                        plValida.IsEnabled = true;


                    }

                }
            }

            // Mode-specific layout, applied after the lookup. A new dependent gets the document
            // picker restored from the code stored by OnSelectChange, using the same D/C/P order
            // as AllDocumentosList. No stored code falls back to DNI, and an unknown code leaves
            // the picker as it is.
            if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N") && App.entidadFiltrosAux.dependiente.Equals("S"))
            {
                if (App.nuevaPersona.tipoDocumento != null)
                {
                    switch (App.nuevaPersona.tipoDocumento)
                    {
                        case "D":
                            dllTipoDocumento.SelectedIndex = 0;
                            App.nuevaPersona.string1 = "DNI";
                            break;
                        case "C":
                            dllTipoDocumento.SelectedIndex = 1;
                            App.nuevaPersona.string1 = "Carnet de Extranjeria";
                            break;
                        case "P":
                            dllTipoDocumento.SelectedIndex = 2;
                            App.nuevaPersona.string1 = "Pasaporte";
                            break;
                    }
                }
                else
                {
                    dllTipoDocumento.SelectedIndex = 0;
                    App.nuevaPersona.string1 = "DNI";
                }

                // The dependent is linked to the filter's person, and the relationship picker is
                // refilled with trimmed names for CodigoBuscar.
                App.nuevaPersona.personapariente = App.entidadFiltrosAux.persona;
                bloqueSoloFamilia.IsVisible = true;
                plValida.IsVisible = true;
                bloqueGeneral.IsVisible = false;
                bloqueSoloFamilia.IsVisible = true;
                plValida.IsEnabled = true;
                bloqueGeneral.IsEnabled = true;
                panel = true;

                if (objListtipoParientes != null)
                {
                    dllParentesco.Items.Clear();
                    int index = 0;

                    foreach (VwTablamaestrodetalleJson entidad in objListtipoParientes)
                    {
                        dllParentesco.Items.Add(entidad.nombreMaestroDet.Trim());
                        index++;
                    }
                }
            }
            else if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N") && App.entidadFiltrosAux.dependiente.Equals("N"))
            {

                dllTipoDocumento.IsEnabled = false;
                txtDocumento.IsEnabled = false;

                bloqueSoloFamilia.IsVisible = true;
                plValida.IsVisible = true;
                bloqueGeneral.IsVisible = true;
                bloqueSoloFamilia.IsVisible = false;

                panel = true;

                if (existePersona)
                {
                    bloqueVerifica.IsVisible = true;
                }
                else
                {
                    bloqueVerifica.IsVisible = false;
                }

            }
            else if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("U") && App.entidadFiltrosAux.dependiente.Equals("N"))
            {


                dllTipoDocumento.IsEnabled = false;
                txtDocumento.IsEnabled = false;

                bloqueSoloFamilia.IsVisible = true;
                plValida.IsVisible = true;
                bloqueGeneral.IsVisible = true;
                bloqueSoloFamilia.IsVisible = false;

                panel = true;
            }
        }


        /// <summary>
        /// Validates the holder form on the bound record and stops at the first failure with a
        /// warning. The order is type, number, DNI length, email, phone, passwords, consents. The
        /// DNI rule reads App.nuevaPersona.tipoDocumento: with "D", "1234567" fails and "12345678"
        /// passes. The phone must have at least 9 characters.
        /// </summary>
        private bool validarFormulario()
        {
            var respuesta = true;
            PersonamastJson objPaciente = new PersonamastJson();
            objPaciente = (PersonamastJson)this.BindingContext;

            if (UtilesCommons.esVacio(objPaciente.string1))
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Seleccione tipo documento.");
                return respuesta;
            }
            if (UtilesCommons.esVacio(objPaciente.documento))
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Ingrese numero documento");
                return respuesta;
            }
            if (App.nuevaPersona.tipoDocumento.Equals("D") && objPaciente.documento.Length <= 8 && objPaciente.documento.Length < 8)
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("DNI, Debe ingresar 8 digitos");
                return respuesta;
            }
            if (UtilesCommons.esVacio(objPaciente.correoElectronico))
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Ingrese correo electrónico");
                return respuesta;
            }
            if (!System.Text.RegularExpressions.Regex.Match(objPaciente.correoElectronico, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$").Success)
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Correo electrónico invalido");
                return respuesta;
            }
            if (UtilesCommons.esVacio(objPaciente.celular))
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Ingrese número celular.");
                return respuesta;
            }
            if (objPaciente.celular.Length <= 9 && objPaciente.celular.Length < 9)
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Numero celular invalido");
                return respuesta;
            }
            // Passwords are required and compared only while bloqueGeneral is visible. When they
            // match, the password goes into the personamast field, which callers set to the same
            // BindingContext object just before calling this method.
            if (UtilesCommons.esVacio(objPaciente.string2))
            {
                if (bloqueGeneral.IsVisible)
                {
                    respuesta = false;
                    MessageNotification.ShowMessageWarning("Ingrese contraseña");
                    return respuesta;
                }
            }
            else
            {
                if (bloqueGeneral.IsVisible)
                {

                    if (!UtilesCommons.sonCadenasIguales(objPaciente.string2, objPaciente.string3))
                    {
                        respuesta = false;
                        MessageNotification.ShowMessageWarning("contraseña no son iguales");
                        return respuesta;
                    }
                    else
                    {
                        personamast.claveUsuario = objPaciente.string2;
                    }

                }

            }

            // The terms and privacy checkboxes are demanded only after a lookup found an existing
            // person.
            if (existePersona)
            {
                if (!blTerminos)
                {
                    respuesta = false;
                    MessageNotification.ShowMessageWarning("Debe haber leído y aceptado los Términos y Condiciones");
                    return respuesta;
                }
                if (!blConsentimiento)
                {
                    respuesta = false;
                    MessageNotification.ShowMessageWarning("Debe haber leído y aceptado la Política de Privacidad y Protección de Datos Personales");
                    return respuesta;
                }
            }

            return respuesta;
        }


        /// <summary>
        /// Same checks as validarFormulario up to the phone number, then requires a relationship
        /// code in string3, set by OnSelectParentesco. There is no password or consent check.
        /// </summary>
        private bool validarFormularioPariente()
        {
            var respuesta = true;
            PersonamastJson objPaciente = new PersonamastJson();
            objPaciente = (PersonamastJson)this.BindingContext;

            if (UtilesCommons.esVacio(objPaciente.string1))
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Seleccione tipo documento.");
                return respuesta;
            }
            if (UtilesCommons.esVacio(objPaciente.documento))
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Ingrese numero documento");
                return respuesta;
            }
            if (App.nuevaPersona.tipoDocumento.Equals("D") && objPaciente.documento.Length <= 8 && objPaciente.documento.Length < 8)
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("DNI, Debe ingresar 8 digitos");
                return respuesta;
            }
            if (UtilesCommons.esVacio(objPaciente.correoElectronico))
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Ingrese correo electrónico");
                return respuesta;
            }
            if (!System.Text.RegularExpressions.Regex.Match(objPaciente.correoElectronico, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$").Success)
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Correo electrónico invalido");
                return respuesta;
            }
            if (UtilesCommons.esVacio(objPaciente.celular))
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Ingrese número celular.");
                return respuesta;
            }
            if (objPaciente.celular.Length <= 9 && objPaciente.celular.Length < 9)
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Numero celular invalido");
                return respuesta;
            }
            if (UtilesCommons.esVacio(objPaciente.string3))
            {
                respuesta = false;
                MessageNotification.ShowMessageWarning("Seleccione tipo Pariente");
                return respuesta;
            }
            return respuesta;
        }
        /// <summary>
        /// Registration flow parallel to Next_OnClicked. It chooses the full validator only by
        /// TP_TITU, without the generarusuario condition. The history branch only reads the first
        /// record found, and the no-history branch copies tipoDocumento as well as the relationship
        /// data into the shared state.
        /// </summary>
        async private void registrarPersona()
        {
            ModelMensajeJson objModelMensaje = new ModelMensajeJson();
            PersonamastJson objPaciente2 = new PersonamastJson();
            List<PersonamastJson> ListobjPaciente = new List<PersonamastJson>();
            PersonamastJson objPaciente1 = new PersonamastJson();

            personamast = new PersonamastJson();
            personamast = (PersonamastJson)this.BindingContext;
            PersonamastJson vPersonaMast = new PersonamastJson();
            if (App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU"))
            {
                if (!validarFormulario())
                {
                    return;
                }
            }
            else
            {
                if (!validarFormularioPariente())
                {
                    return;
                }
            }

            vPersonaMast.tipoDocumento = UtilesCommons.tipoDocumentoUnDigit(personamast.string1);
            vPersonaMast.documento = personamast.documento;
            // Update mode: same returnRegistra call as Next_OnClicked, but success is confirmed
            // with a notification instead of a dialog.
            if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("U"))
            {
                dllTipoDocumento.IsEnabled = true;
                txtDocumento.IsEnabled = true;
                PersonamastJson objPersonaUpdate = await returnRegistra(App.entidadFiltrosAux.accionActual, App.entidadFiltrosAux.bloquePersona);

                if ("OK".Equals(objPersonaUpdate.accion))
                {
                    MessageNotification.ShowMessageSuccess("Satisfactoriamente se actualizó.");
                    await Navigation.PopAsync();
                }
                else
                {

                    await Navigation.PushAsync(new PersonaRegistraDos());
                }
            }
            else
            {

                //==valida Historial Clinico
                objModelMensaje = await _cwUsuarioServiceImpl.validarHistorialClinico(vPersonaMast);
                if (objModelMensaje != null)
                {
                    if (objModelMensaje.bool1 == true && objModelMensaje.bool2 == true)
                    {
                        await Application.Current.MainPage.DisplayAlert("Mensaje", "Ya se encuentra registrada con ese documento. Intente ingresando otro.", "Aceptar");
                        return;
                    }
                    else if (objModelMensaje.bool1 == true && objModelMensaje.bool2 == false)
                    {
                        this.esHistorialClinico = true;
                        List<PersonamastJson> ListobjPersonamastJson = new List<PersonamastJson>();
                        ListobjPersonamastJson = await personamastServiceImpl.buscarPersonaConHistorial(vPersonaMast);
                        if (ListobjPersonamastJson.Count > 0)
                        {
                            PersonamastJson net_person = ListobjPersonamastJson[0];
                        }
                    }
                    else if (objModelMensaje.bool1 == false)
                    {
                        this.visibleStep1HC = false;
                        this.esHistorialClinico = false;
                        this.esHistorialClinico = true;

                        ListobjPaciente = await personamastServiceImpl.buscarPersonaSinHistorial(personamast);
                        PersonamastJson net_person = new PersonamastJson();
                        PersonamastJson newPerson;
                        // A person found without a history gets a user account through
                        // registraUsuarioSinHC. A pop follows only when estado is longer than 20
                        // characters.
                        if (ListobjPaciente.Count > 0)
                        {
                            newPerson = ListobjPaciente[0];
                            newPerson.bool_1 = objModelMensaje.bool1;
                            newPerson.flagAplicacion = "App";
                            newPerson.ultimoUsuario = personamast.documento;
                            newPerson.documento = personamast.documento;
                            newPerson.tipoDocumento = personamast.tipoDocumento;
                            newPerson.celular = personamast.celular;
                            newPerson.correoElectronico = personamast.correoElectronico;
                            newPerson.claveUsuario = personamast.claveUsuario;
                            newPerson.string6 = codigoSucursal;

                            net_person = await personamastServiceImpl.registraUsuarioSinHC(newPerson);


                            if (net_person != null)
                            {
                                if (net_person.estado.Length > 20)
                                {
                                    MessageNotification.ShowMessageSuccess("Satisfactoriamente se creo la cuenta, debe activar ingresando a su correo.");
                                    await Navigation.PopAsync();
                                }
                            }
                        }
                        else
                        {
                            // No person found: the record and relationship are handed to
                            // PersonaRegistraDos through the shared App state.
                            App.nuevaPersona.documento = personamast.documento;
                            App.nuevaPersona.tipoDocumento = personamast.tipoDocumento;
                            App.nuevaPersona.celular = personamast.celular;
                            App.nuevaPersona.correoElectronico = personamast.correoElectronico;
                            App.nuevaPersona.claveUsuario = personamast.claveUsuario;
                            App.nuevaPersona.flagAplicacion = "App";
                            App.nuevaPersona.ultimoUsuario = personamast.documento;
                            App.personaParentescoDTO.objPersona = App.nuevaPersona;
                            App.personaParentescoDTO.objVwPerParentesco.personapariente = App.entidadFiltrosAux.persona;
                            App.personaParentescoDTO.objVwPerParentesco.documento = personamast.documento;
                            App.personaParentescoDTO.objVwPerParentesco.tipoDocumento = personamast.tipoDocumento;
                            App.personaParentescoDTO.objVwPerParentesco.celular = personamast.celular;
                            App.personaParentescoDTO.objVwPerParentesco.correoElectronico = personamast.correoElectronico;
                            App.personaParentescoDTO.objVwPerParentesco.tipoparentesco = personamast.string3;
                            await Navigation.PushAsync(new PersonaRegistraDos());
                        }

                    }
                }

            }
        }


        /// <summary>
        /// Converts the selected relationship name back to its code with CodigoBuscar and stores it
        /// in string3 of the bound record, where validarFormularioPariente and the relative path in
        /// Next_OnClicked read it. A null selection, as while the picker is cleared, is skipped.
        /// </summary>
        private void OnSelectParentesco(System.Object sender, EventArgs e)
        {
            if (dllParentesco != null && dllParentesco.SelectedIndex <= dllParentesco.Items.Count)
            {
                var seleccion = dllParentesco.SelectedItem;
                if (seleccion != null)
                {
                    VwTablamaestrodetalleJson bTabla = CodigoBuscar(seleccion.ToString().Trim());
                    PersonamastJson xPersonamast = new PersonamastJson();
                    xPersonamast = (PersonamastJson)this.BindingContext;
                    xPersonamast.string3 = bTabla.codigo;
                    this.BindingContext = xPersonamast;
                }
            }
        }

        /// <summary>
        /// Linear search over the loaded relationship list that compares trimmed names. It returns
        /// the first match, so duplicate names resolve to the earlier row, and returns null when
        /// nothing matches.
        /// </summary>
        private VwTablamaestrodetalleJson CodigoBuscar(System.String descripcion)
        {
            foreach (VwTablamaestrodetalleJson obj in objListtipoParientes)
            {
                if (obj.nombreMaestroDet.Trim().Equals(descripcion.Trim()))
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// Toggles masking on both password entries together so they stay in the same state. The
        /// icon for both is chosen from contrasena0's new state.
        /// </summary>
        void OnImagenVer(System.Object sender, EventArgs e)
        {
            this.contrasena0.IsPassword = !this.contrasena0.IsPassword;
            this.contrasena1.IsPassword = !this.contrasena1.IsPassword;

            if (contrasena0.IsPassword == false)
            {
                verImagen0.Source = "hidde.jpg";
                verImagen1.Source = "hidde.jpg";
            }

            else
            {
                verImagen0.Source = "ver.jpg";
                verImagen1.Source = "ver.jpg";
            }
        }

        /// <summary>
        /// Shows the terms document in the PDF dialog service with an empty title. Reading it does
        /// not tick the checkbox; blTerminos changes only through chkTerminos_CheckedChanged.
        /// </summary>
        private async void OnLabelAceptoTermino(object sender, EventArgs e)
        {
            string tituloAcept = "";
            string url = "https://www.clinic.example/files/terminos-y-condiciones.pdf";
            await alertDialogServicePDF.ShowDialogAsync(tituloAcept, url, "Cerrar");
        }

        /// <summary>
        /// Shows the privacy document the same way. blConsentimiento changes only through its
        /// checkbox handler.
        /// </summary>
        private async void OnLabelAceptoConsentimiento(object sender, EventArgs e)
        {
            string tituloAcept = "";
            string url = "https://www.clinic.example/files/politica-de-privacidad.pdf";
            await alertDialogServicePDF.ShowDialogAsync(tituloAcept, url, "Cerrar");
        }

        /// <summary>
        /// Copies the checkbox state into blTerminos, which validarFormulario requires once
        /// existePersona is true.
        /// </summary>
        private void chkTerminos_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (chkTerminosCondiciones.IsChecked == false)
            {
                blTerminos = false;
                return;
            }
            blTerminos = true;
        }

        /// <summary>
        /// Copies the checkbox state into blConsentimiento, the second consent that
        /// validarFormulario requires for an existing person.
        /// </summary>
        private void chkConsentimiento_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (chkConsentimientoInfor.IsChecked == false)
            {
                blConsentimiento = false;
                return;
            }
            blConsentimiento = true;
        }


        /// <summary>
        /// Changing this checkbox leaves every field of the page unchanged.
        /// </summary>
        private void chkAceptaMensaje_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
        }
    }
}
