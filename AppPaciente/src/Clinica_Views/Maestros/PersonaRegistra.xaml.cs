using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Clinica_Views.AlertDialogServicePDF;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using AppPaciente.Maestros;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Clinica_Views.Maestros
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonaRegistra : ContentPage
    {
        /// <summary>
        /// Relationship types loaded in funcionApearing with the "TP_TITU" code filtered out; their
        /// trimmed nombreMaestroDet values fill dllParentesco, and CodigoBuscar maps a picked name
        /// back to its entry and code.
        /// </summary>
        public List<VwTablamaestrodetalleJson> objListtipoParientes { get; set; }
        /// <summary>
        /// Page title shown in Titulito; the constructor replaces this default with its tittle
        /// argument.
        /// </summary>
        private string titulo = "Nuevo Miembro";
        /// <summary>
        /// Snapshot of the three mode fields of App.entidadFiltrosAux taken in the constructor;
        /// OnAppearing copies them back, so the shared filter describes this page's mode again
        /// whenever the page reappears, even if a pushed page changed it meanwhile.
        /// </summary>
        EntidadFiltros Aux = new EntidadFiltros();
        /// <summary>
        /// Holds the first lookup match when OnValidarClicked finds an existing person flagged
        /// esEmpleado "S"; Next_OnClicked later reuses that whole record, plus the typed password,
        /// as App.nuevaPersonaEmpleada on the relative path.
        /// </summary>
        PersonamastJson personamastJsonListCopy = new PersonamastJson();
        /// <summary>
        /// Re-entry guard for funcionApearing: the first entry sets it true and later entries
        /// return at once, until OnAppearing sets it back to false.
        /// </summary>
        private bool app = false;
        /// <summary>
        /// Incremented on each OnAppearing call.
        /// </summary>
        private int contador = 0;
        /// <summary>
        /// Incremented on each entry to funcionApearing, including entries that the app guard then
        /// stops.
        /// </summary>
        private int contador02 = 0;
        /// <summary>
        /// Service objects are created in the constructor and used by the handlers for lookups,
        /// registration, updates and relationship validation.
        /// </summary>
        public MiscelanioVariosServiceImpl _miscelanioVariosServiceImpl;
        public PersonamastServiceImpl personamastServiceImpl;
        public CwUsuarioServiceImpl _cwUsuarioServiceImpl;
        public TablaMiscelaniosServiceImpl tablaMiscelaniosServiceImpl;


        /// <summary>
        /// Platform dialog services resolved through DependencyService in the constructor; the PDF
        /// one opens the terms and privacy documents, the other shows plain messages and the
        /// message that carries a clickable link.
        /// </summary>
        private readonly IAlertDialogService alertDialogService;
        private readonly IAlertDialogServicePDF alertDialogServicePDF;
        /// <summary>
        /// Set by CboSede_OnSelectedIndexChanged from the picked sede name; codigoSucursal is later
        /// sent as string6 whenever registraUsuarioSinHC creates an account.
        /// </summary>
        private string codigoSEDE, codigoSucursal;
        /// <summary>
        /// With update true the save button shows and the confirm-email pair hides; with false it
        /// is the reverse. Because validarFormulario and validarFormularioPariente check the
        /// confirmation entry only while labelConfirmarCorreo is visible, this flag also decides
        /// whether a matching confirmation email is required.
        /// </summary>
        public PersonaRegistra(string tittle, bool update)
        {
            // Must run first: the named controls touched below are created by InitializeComponent.
            InitializeComponent();

            if (update)
            {
                labelConfirmarCorreo.IsVisible = false;
                btnGuardar.IsVisible = true;
                Correo02Entry.IsVisible = false;
            }
            else
            {
                Correo02Entry.IsVisible = true;
                labelConfirmarCorreo.IsVisible = true;
                btnGuardar.IsVisible = false;
            }


            contador = 0;
            contador02 = 0;
            app = false;
            titulo = tittle;

            Titulito.Title = titulo;
            // Starts a fresh shared App.nuevaPersona for each page instance, so values staged by
            // an earlier registration are not carried into the steps that read this object, such
            // as PersonaRegistraDos.
            App.nuevaPersona = new PersonamastJson();
            personamastServiceImpl = new PersonamastServiceImpl();
            _miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            _cwUsuarioServiceImpl = new CwUsuarioServiceImpl();
            // The form binds to an empty record until funcionApearing or OnValidarClicked binds a
            // loaded one.
            BindingContext = new PersonamastJson();
            tablaMiscelaniosServiceImpl = new TablaMiscelaniosServiceImpl();

            alertDialogService = DependencyService.Get<IAlertDialogService>();
            alertDialogServicePDF = DependencyService.Get<IAlertDialogServicePDF>();

            // Taken after App.entidadFiltrosAux is already set by the opener; OnAppearing writes
            // these values back.
            Aux.tipoProcesoPersona = App.entidadFiltrosAux.tipoProcesoPersona;
            Aux.accionActual = App.entidadFiltrosAux.accionActual;
            Aux.dependiente = App.entidadFiltrosAux.dependiente;

            // metodo is not awaited, so the constructor returns while pickers and data are still
            // loading; funcionApearing catches exceptions from its own body and reports their
            // message.
            metodo();
        }

        /// <summary>
        /// Filled from personamastServiceImpl.tipoDocumentos in funcionApearing.
        /// </summary>
        public List<Documentos> tipoDocumento { get; set; }
        /// <summary>
        /// Handlers point this at the current BindingContext before working, so edits through it,
        /// such as validarFormulario copying string2 into claveUsuario, land on the bound record
        /// itself.
        /// </summary>
        public PersonamastJson personamast { get; set; }
        public Documentos selectedDocumento { get; set; }
        /// <summary>
        /// One-letter document code chosen in OnSelectChange; funcionApearing resets it to an empty
        /// string, and OnConfirmaClicked copies it into tipoDocumento only when it is non-empty.
        /// </summary>
        public string textSelect { get; set; }

        /// <summary>
        /// Set by the lookup and registration flows when validarHistorialClinico has answered;
        /// visibleStep1HC is set false on the branch without history.
        /// </summary>
        public bool esHistorialClinico { get; set; }
        public bool visibleStep1HC { get; set; }

        /// <summary>
        /// Built lazily on first access and shared by every instance of the page. The order D, C, P
        /// matches picker indexes 0, 1 and 2, which funcionApearing and the switch in
        /// OnValidarClicked rely on; funcionApearing also writes each match's index into these
        /// shared entries.
        /// </summary>
        public static List<Documentos> AllDocumentosList
        {
            get
            {
                if (_allDocumentos == null)
                {
                    _allDocumentos = new List<Documentos>
                    {
                            new Documentos(){codigo="D",tipodocumento="D",descripcion="DNI"},
                            new Documentos(){codigo="C",tipodocumento="C",descripcion="Carnet de Extranjeria"},
                            new Documentos(){codigo="P",tipodocumento="P",descripcion="Pasaporte"}
                    };
                }

                return _allDocumentos;
            }
        }

        static List<Documentos> _allDocumentos;
        /// <summary>
        /// Loads the page data once per guard cycle: fills the sede picker, loads document types
        /// and the relationship list, then lays out panels for one of three modes taken from
        /// App.entidadFiltrosAux — new dependent (N, S), new account holder (N, N) or update of an
        /// account (U, N). Any other combination leaves the panels as XAML defines them. Errors in
        /// the body are caught and shown as a message rather than rethrown.
        /// </summary>
        async Task funcionApearing()
        {

            contador02++;
            // Guard check comes after the counter so every call is counted; only the first call
            // after app was cleared does the work.
            if (app) return;
            app = true;

            PersonamastJson objPersonaUp = new PersonamastJson();
            VwTablamaestrodetalleJson objFiltro = new VwTablamaestrodetalleJson();
            try
            {

                // Clearing first keeps the two sede names from being added twice if the method
                // runs again after OnAppearing resets the guard; index 0 selects the first of
                // them.
                cboSede.Items.Clear();
                cboSede.Items.Add("Centro Médico Aurora");
                cboSede.Items.Add("Policentro Aurora");
                cboSede.SelectedIndex = 0;



                tipoDocumento = await personamastServiceImpl.tipoDocumentos(new Documentos());
                // Reset so OnConfirmaClicked keeps the bound tipoDocumento unless the user picks a
                // document type.
                textSelect = "";

             

                // Codes listed here are excluded by the filter below through atributoListNotIn on
                // the codigo column, so the titular relationship type never appears in
                // dllParentesco.
                string[] nor = new[] { "TP_TITU" };

                objFiltro.codigoTabla = "TIPOPARIENTID";
                objFiltro.estadoMaestroDet = 2;
                objFiltro.atributoListNotIn = "codigo";
                objFiltro.listStringNotIn = nor;


                objListtipoParientes = await tablaMiscelaniosServiceImpl.listaTipoParientes(objFiltro);

                // New dependent: document type defaults to DNI, the new person is linked to
                // App.entidadFiltrosAux.persona, and the form panels stay hidden until
                // OnValidarClicked reveals them.
                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N")
                    && App.entidadFiltrosAux.dependiente.Equals("S"))
                {
                    dllTipoDocumento.SelectedIndex = 0;
                    App.nuevaPersona.string1 = "DNI";
                    App.nuevaPersona.personapariente = App.entidadFiltrosAux.persona;
                    bloqueSoloFamilia.IsVisible = false;
                    plValida.IsVisible = false;
                    bloqueGeneral.IsVisible = false;
                    panel = false;

                    // A null list leaves dllParentesco as it is; otherwise it is rebuilt from
                    // trimmed names in list order.
                    if (objListtipoParientes != null)
                    {
                        dllParentesco.Items.Clear();
                        int auxi = 0;
                        foreach (var x in objListtipoParientes)
                        {
                            dllParentesco.Items.Add(x.nombreMaestroDet.Trim());
                            auxi++;
                        }
                    }

                }
                else if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N")
                   && App.entidadFiltrosAux.dependiente.Equals("N"))
                {
                    Title = "Nueva Cuenta";
                    dllTipoDocumento.SelectedIndex = 0;
                    App.nuevaPersona.string1 = "DNI";
                    bloqueSoloFamilia.IsVisible = false;
                    plValida.IsVisible = false;
                    bloqueGeneral.IsVisible = false;
                    panel = false;
                }
                else if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("U")
                 && App.entidadFiltrosAux.dependiente.Equals("N"))
                {
                    dllTipoDocumento.IsEnabled = false;
                    txtDocumento.IsEnabled = false;
                    panel = true;
                    plValidaButton.IsVisible = false;
                    plValida.IsVisible = true;


                    PersonamastJson objPersona = new PersonamastJson();
                    objPersona.persona = App.entidadFiltrosAux.persona;
                    objPersonaUp = await personamastServiceImpl.buscarPersonaId(objPersona);

                    if (objPersonaUp != null)
                    {
                        // Employee records keep email and mobile read-only; every other record
                        // lets the user edit them.
                        if (objPersonaUp.esEmpleado == "S")
                        {
                            CorreoEntry.IsReadOnly = true;
                            CelularEntry.IsReadOnly = true;
                        }
                        else
                        {
                            CorreoEntry.IsReadOnly = false;
                            CelularEntry.IsReadOnly = false;
                        }
                        // Both password slots receive the stored password, so the update
                        // validator's presence and equality checks pass unless the user edits one
                        // of them.
                        objPersonaUp.string2 = objPersonaUp.claveUsuario;
                        objPersonaUp.string3 = objPersonaUp.claveUsuario;


                        int a = 0;
                        // Finds the document type matching the stored code and selects it; for
                        // example tipoDocumento "C" matches the second entry, giving string1
                        // "Carnet de Extranjeria" and picker index 1. With no match string1 and
                        // the picker keep their earlier values.
                        foreach (var x in AllDocumentosList)
                        {
                            if (x.codigo.Equals(objPersonaUp.tipoDocumento))
                            {
                                objPersonaUp.string1 = x.descripcion;
                                x.index = a;
                                dllTipoDocumento.SelectedIndex = x.index;
                            }
                            a++;
                        }
                    }



                    // Requires App.personaParentescoDTO.objVwPerParentesco to be filled before the
                    // page opens in update mode; its tipoparentesco decides between the titular
                    // layout and the relative layout.
                    if (App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU"))
                    {

                        App.nuevaPersona.string3 = App.personaParentescoDTO.objVwPerParentesco.tipoparentesco;
                        bloqueFamilia.IsVisible = true;
                        bloqueSoloFamilia.IsVisible = false;
                        bloqueGeneral.IsVisible = true;
                        // Overrides the line above with the opposite of bloqueSoloFamilia, which
                        // was just hidden, so the general block ends up visible.
                        bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;
                        panel = false;
                        BindingContext = objPersonaUp;
                    }
                    else
                    {
                        // Relative record: the relationship cannot be changed and only the family
                        // block is shown.
                        dllParentesco.IsEnabled = false;


                        App.nuevaPersona.string3 = App.personaParentescoDTO.objVwPerParentesco.tipoparentesco;

                        bloqueFamilia.IsVisible = true;
                        bloqueSoloFamilia.IsVisible = true;
                        bloqueGeneral.IsVisible = false;
                        panel = false;

                        dllParentesco.Items.Clear();
                        int index = 0;
                        int indexC = 0;
                        // Bound before the picker selection below, so a selection handler that
                        // reads BindingContext, such as OnSelectParentesco, acts on the loaded
                        // record rather than the empty one.
                        BindingContext = objPersonaUp;
                        if (objListtipoParientes != null)
                        {

                            // Rebuilds the picker and remembers the position whose trimmed codigo
                            // equals the stored relationship; if the third entry matches, indexC
                            // becomes 2. With no match indexC stays 0 and the first entry is
                            // selected.
                            foreach (var x in objListtipoParientes)
                            {
                                dllParentesco.Items.Add(x.nombreMaestroDet.Trim());
                                if (x.codigo.Trim().Equals(App.nuevaPersona.string3))
                                {
                                    indexC = index;
                                }
                                index++;
                            }
                        }
                        dllParentesco.SelectedIndex = indexC;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is reported through the notification helper with the
                // exception message.
                Core.Utilitarios.MessageNotification.ShowMessageSuccess(ex.Message);
            }


        }

        /// <summary>
        /// Clears the load guard and restores the mode snapshot, so App.entidadFiltrosAux again
        /// describes this page after returning from PersonaRegistraDos or another page that changed
        /// it.
        /// </summary>
        protected async override void OnAppearing()
        {
            contador++;
            app = false;
            base.OnAppearing();
            App.entidadFiltrosAux.tipoProcesoPersona = Aux.tipoProcesoPersona;
            App.entidadFiltrosAux.accionActual = Aux.accionActual;
            App.entidadFiltrosAux.dependiente = Aux.dependiente;
        }

        /// <summary>
        /// Within this class funcionApearing is reached only through this method, which the
        /// constructor starts without awaiting; the catch rethrows unchanged.
        /// </summary>
        public async Task metodo()
        {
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
        /// Maps the chosen sede name, compared case-insensitively with the invariant culture, to a
        /// sede code and a branch code; a name matching neither leaves the previous codes in place.
        /// </summary>
        private async void CboSede_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSede != null)
            {
                if (cboSede.SelectedIndex <= cboSede.Items.Count)
                {
                    string sede = (string)cboSede.SelectedItem;
                    if (sede.Equals("Policentro Aurora", StringComparison.InvariantCultureIgnoreCase))
                    {
                        codigoSEDE = "TPS_POLI";
                        codigoSucursal = "0002";
                    }
                    if (sede.Equals("Centro Médico Aurora", StringComparison.InvariantCultureIgnoreCase))
                    {
                        codigoSEDE = "TPS_CLIN";
                        codigoSucursal = "0001";
                    }
                }
            }

        }

        /// <summary>
        /// Checks document type, document number and email for null, keeping only the last failing
        /// message because each check overwrites the one before; with all three null the alert
        /// names the email. A non-null email must also pass the pattern, and any failure shows an
        /// alert and returns false.
        /// </summary>
        public Boolean validaciones(PersonamastJson objEntity)
        {
            bool Respuesta = true;
            string mensajeValida = "";
            if (objEntity.tipoDocumento == null) mensajeValida = "Ingrese tipo documento.";
            if (objEntity.documento == null) mensajeValida = "Ingrese numero documento.";
            if (objEntity.correoElectronico == null) mensajeValida = "Ingrese correo electrónico";


            if (objEntity.correoElectronico != null)
            {

                Match match = Regex.Match(objEntity.correoElectronico, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$");
                if (!match.Success) mensajeValida = "Email invalido";
            }

            if (mensajeValida.Length > 0)
            {
                Respuesta = false;
                // The alert is not awaited, so false is returned while it is still on screen.
                Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Mensaje", mensajeValida, "Aceptar");
            }
            return Respuesta;
        }

        /// <summary>
        /// Returns true when MailAddress accepts the string and false when its constructor throws
        /// for any reason.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            try
            {
                var emailComprobar = new MailAddress(email);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps the document entry numeric by dropping the last character whenever txtDocumento's
        /// text is not all digits. Setting entry.Text raises TextChanged again, so when the sender
        /// is txtDocumento the trimming repeats one character at a time until the rest matches;
        /// pasted "12a34" becomes "12a3", "12a", then "12".
        /// </summary>
        private void documento_TextChanged(object sender, TextChangedEventArgs e)
        {
            string text = "", intpatter = "";
            Entry entry = (Entry)sender;
            text = txtDocumento.Text;
            intpatter = @"^[0-9]*$";
            if (!Regex.IsMatch(text, intpatter))
            {
                text = text.Substring(0, text.Length - 1);
                entry.Text = text;
            }
        }
        /// <summary>
        /// Same digits-only rule as documento_TextChanged, also testing txtDocumento's text
        /// whatever the sender is.
        /// </summary>
        private void documentos_TextChanged(object sender, TextChangedEventArgs e)
        {
            string text = "", intpatter = "";
            Entry entry = (Entry)sender;

            text = txtDocumento.Text;
            intpatter = @"^[0-9]*$";

            if (!Regex.IsMatch(text, intpatter))
            {
                text = text.Substring(0, text.Length - 1);
                entry.Text = text;
            }
        }
        private void edad_TextChanged(object sender, TextChangedEventArgs e)
        {
            string text = "", intpatter = "";
            Entry entry = (Entry)sender;


            intpatter = @"^[0-9]*$";
            if (!Regex.IsMatch(text, intpatter))
            {
                text = text.Substring(0, text.Length - 1);
                entry.Text = text;
            }
        }

        private void ano_TextChanged(object sender, TextChangedEventArgs e)
        {
            string text = "", intpatter = "";
            Entry entry = (Entry)sender;

            intpatter = @"^[0-9]*$";
            if (!Regex.IsMatch(text, intpatter))
            {
                text = text.Substring(0, text.Length - 1);
                entry.Text = text;
            }
        }

        /// <summary>
        /// Turns the picked description into its one-letter code through
        /// UtilesCommons.tipoDocumentoUnDigit; the copy in App.nuevaPersona.tipoDocumento is what
        /// the validators test for the DNI length rule.
        /// </summary>
        void OnSelectChange(object sender, EventArgs e)
        {
            string descripcion = (sender as Picker).SelectedItem as string;
            textSelect = UtilesCommons.tipoDocumentoUnDigit(descripcion);
            App.nuevaPersona.tipoDocumento = textSelect;
        }

        /// <summary>
        /// Validates the bound record with validaciones and, when it passes, fills fixed account
        /// values, registers it as a patient, tells the user the password went to their email and
        /// pops the page.
        /// </summary>
        private async void OnConfirmaClicked(object sender, EventArgs e)
        {
            personamast = new PersonamastJson();
            // The bound record itself is used, so changes below also show in the form's bindings.
            personamast = (PersonamastJson)BindingContext;

            if (textSelect.Length > 0)
            {
                personamast.tipoDocumento = textSelect;
            }
            if (validaciones(personamast))
            {

                // Fixed values for this path: user "MOVIL", sex "M", client "S", state "A" and age
                // 0.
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
        /// Looks up a month row by its local description and returns its codigoelemento, or an
        /// empty string when the service finds no row.
        /// </summary>
        public string obtenerMes(string mes)
        {
            MA_MiscelaneosDetalle obj = new MA_MiscelaneosDetalle();
            obj.DescripcionLocal = mes;

            MA_MiscelaneosDetalle miscelaneoDetalle = _miscelanioVariosServiceImpl.optenerMesCodigo(obj);
            if (miscelaneoDetalle == null) return "";
            return miscelaneoDetalle.codigoelemento;
        }

        /// <summary>
        /// Pushes PersonaRegistraDos only for the value "PageDos"; any other value does nothing.
        /// </summary>
        private async void OpenPage(string value)
        {
            if (value == "PageDos")
            {
                await Navigation.PushAsync(new PersonaRegistraDos());
            }
        }

        private bool panel;
        /// <summary>
        /// Set true when OnValidarClicked finds an existing person; nothing in this class sets it
        /// back, so it stays true for the life of the page and keeps the consent checks in
        /// validarFormulario active.
        /// </summary>
        private bool existePersona;
        /// <summary>
        /// Mirror the terms and privacy checkboxes; validarFormulario reads them only when
        /// existePersona is true.
        /// </summary>
        bool blTerminos, blConsentimiento;

        /// <summary>
        /// Main continue action. It picks the validator for the case, then takes one of three
        /// paths: update mode goes through returnRegistra; a titular that generates a user is
        /// checked against clinical history and either registered at once or staged for
        /// PersonaRegistraDos; any other case is checked by validarPariente and staged as a
        /// relative. A null answer from a check service ends the press with no message.
        /// </summary>
        private async void Next_OnClicked(object sender, EventArgs e)
        {
            ModelMensajeJson objModelMensaje = new ModelMensajeJson();
            PersonamastJson personaBuscarAntes = new PersonamastJson();
            List<PersonamastJson> lisPersonaSinHC = new List<PersonamastJson>();
            PersonamastJson objDatos = new PersonamastJson();

            PersonamastJson vPerPar = new PersonamastJson();
            // Cleared on every press so an employee record from an earlier press is not reused
            // unless the relative path sets it again below.
            App.nuevaPersonaEmpleada = new PersonamastJson();
            try
            {
                personamast = new PersonamastJson();
                personamast = (PersonamastJson)BindingContext;
                PersonamastJson vPersonaMast = new PersonamastJson();

                // A titular with generarusuario "S" gets the full check with email confirmation,
                // passwords and consents; every other case uses the relative check, which requires
                // a relationship code in string3 instead of passwords.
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

                // Lookup key built from the one-letter code of the description in string1 and the
                // typed document number.
                vPersonaMast.tipoDocumento = UtilesCommons.tipoDocumentoUnDigit(personamast.string1);
                vPersonaMast.documento = personamast.documento;

                // Update mode, whatever the dependiente flag: "OK" from returnRegistra closes the
                // page, any other accion continues to PersonaRegistraDos.
                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("U"))
                {
                    // Re-enabled before leaving, since update mode disabled them in
                    // funcionApearing.
                    dllTipoDocumento.IsEnabled = true;
                    txtDocumento.IsEnabled = true;
                    PersonamastJson objrConfirma = await returnRegistra(App.entidadFiltrosAux.accionActual, App.entidadFiltrosAux.bloquePersona);
                    if ("OK".Equals(objrConfirma.accion))
                    {
                        // Not awaited, so the page pops while the dialog is still showing.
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

                    if (App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU") &&
                    App.personaParentescoDTO.objVwPerParentesco.generarusuario.Equals("S"))
                    {
                        // bool1 chooses between the search with history and the search without it;
                        // bool2 true on the history side stops with an already-registered message.
                        objModelMensaje = await _cwUsuarioServiceImpl.validarHistorialClinico(vPersonaMast);
                        if (objModelMensaje != null)
                        {

                            if (objModelMensaje.bool1)
                            {
                                if (objModelMensaje.bool2)
                                {
                                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Mensaje", "Ya se encuentra registrada con ese documento. Intente ingresando otro.", "Aceptar");
                                    return;
                                }

                                esHistorialClinico = true;
                                List<PersonamastJson> personaBuscar = new List<PersonamastJson>();
                                PersonamastJson objPersonaControl = new PersonamastJson();

                                // The first person found with history gets the form's document,
                                // contact, password and branch code copied over and is sent to
                                // registraUsuarioSinHC; with no match nothing more happens.
                                personaBuscar = await personamastServiceImpl.buscarPersonaConHistorial(vPersonaMast);

                                if (personaBuscar.Count > 0)
                                {
                                    objPersonaControl = personaBuscar[0];
                                    personaBuscarAntes = personaBuscar[0];
                                    personaBuscarAntes.bool_1 = objModelMensaje.bool1;
                                    personaBuscarAntes.flagAplicacion = "App";
                                    personaBuscarAntes.ultimoUsuario = personamast.documento;
                                    personaBuscarAntes.documento = personamast.documento;
                                    personaBuscarAntes.tipoDocumento = personamast.tipoDocumento;
                                    personaBuscarAntes.celular = personamast.celular;
                                    personaBuscarAntes.correoElectronico = personamast.correoElectronico;
                                    personaBuscarAntes.claveUsuario = personamast.claveUsuario;
                                    personaBuscarAntes.string6 = codigoSucursal;


                                    objDatos = await personamastServiceImpl.registraUsuarioSinHC(personaBuscarAntes);

                                    if (objDatos != null)
                                    {
                                        // Success is shown and the page pops only when the
                                        // returned estado is longer than 20 characters; a shorter
                                        // estado leaves the user on the page with no message.
                                        if (objDatos.estado.Length > 20)
                                        {
                                            Core.Utilitarios.MessageNotification.ShowMessageSuccess("Satisfactoriamente se creo la cuenta, debe activar ingresando a su correo.");
                                            await Navigation.PopAsync();
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // Both history flags are written here, and esHistorialClinico ends
                                // true because the second write wins.
                                visibleStep1HC = false;
                                esHistorialClinico = false;
                                esHistorialClinico = true;

                                // Searches by the whole bound record; a match is registered the
                                // same way as the history branch, with the same estado length
                                // test.
                                lisPersonaSinHC = await personamastServiceImpl.buscarPersonaSinHistorial(personamast);

                                PersonamastJson objTemporal = new PersonamastJson();
                                PersonamastJson data = new PersonamastJson();

                                if (lisPersonaSinHC.Count > 0)
                                {
                                    objTemporal = lisPersonaSinHC[0];
                                    objTemporal.bool_1 = objModelMensaje.bool1;
                                    objTemporal.flagAplicacion = "App";
                                    objTemporal.ultimoUsuario = personamast.documento;
                                    objTemporal.documento = personamast.documento;
                                    objTemporal.tipoDocumento = personamast.tipoDocumento;
                                    objTemporal.celular = personamast.celular;
                                    objTemporal.correoElectronico = personamast.correoElectronico;
                                    objTemporal.claveUsuario = personamast.claveUsuario;
                                    objTemporal.string6 = codigoSucursal;

                                    data = await personamastServiceImpl.registraUsuarioSinHC(objTemporal);

                                    if (data != null)
                                    {
                                        if (data.estado.Length > 20)
                                        {
                                            Core.Utilitarios.MessageNotification.ShowMessageSuccess("Satisfactoriamente se creo la cuenta, debe activar ingresando a su correo.");

                                            await Navigation.PopAsync();
                                        }
                                    }
                                }
                                else
                                {

                                    // Nobody found: the typed values are staged in
                                    // App.nuevaPersona and App.personaParentescoDTO, which
                                    // PersonaRegistraDos reads to finish the registration.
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
                    else
                    {

                        // Relative path: the candidate relative is described by the bound record
                        // and linked to the logged-in person; validarPariente reports whether this
                        // relationship conflicts with existing data.
                        VwCwPersonaParentescoJson json = new VwCwPersonaParentescoJson();
                        PersonamastJson personaActual = (PersonamastJson)BindingContext;

                        json.persona = personaActual.persona;
                        json.documento = personaActual.documento;
                        json.tipoDocumento = personaActual.tipoDocumento;
                        json.personapariente = App.personoLogiadoActivo.persona;
                        json.tipoparentesco = personaActual.string3;
                        json.persona = personaActual.persona;

                        vPerPar = await personamastServiceImpl.validarPariente(json);

                        if (vPerPar != null)
                        {
                            // bool_1 true means a conflict; string1 carries a message code that
                            // picks the warning, an unknown code shows none, and the page pops in
                            // every conflict case.
                            if (vPerPar.bool_1)
                            {
                                if (vPerPar.string1 == "MSJ_TIPPAR_EXISTE_TITULAR_PRINCIPAL")
                                {
                                    MessageNotification.ShowMessageWarning("Ya existe un titular.");

                                }
                                else if (vPerPar.string1 == "MSJ_TIPPAR_EXISTE_PERSONA_TIPOPARENTESCO")
                                {
                                    MessageNotification.ShowMessageWarning("Ya existe esa persona con ese tipo y número de documento. Intente con otro.");
                                }
                                else if (vPerPar.string1 == "MSJ_TIPPAR_EXISTE_TITULAR_PRINCIPAL_MISMO")
                                {
                                    MessageNotification.ShowMessageWarning("Usted ya esta registrado como titular");
                                }

                                await Navigation.PopAsync();
                            }
                            else
                            {
                                // No conflict: stage the typed data for PersonaRegistraDos as on
                                // the titular path.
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

                                // When OnValidarClicked found an employee, the whole looked-up
                                // record replaces the staged person, keeping its stored data but
                                // taking the typed password; otherwise the employee slot is
                                // emptied.
                                if (existePersona)
                                {
                                    if (personamastJsonListCopy.esEmpleado == "S")
                                    {
                                        App.nuevaPersonaEmpleada = personamastJsonListCopy;
                                        App.nuevaPersonaEmpleada.claveUsuario = personamast.claveUsuario;
                                        App.nuevaPersonaEmpleada.flagAplicacion = "App";
                                        App.nuevaPersonaEmpleada.ultimoUsuario = personamast.documento;
                                        App.personaParentescoDTO.objPersona = App.nuevaPersonaEmpleada;
                                        App.personaParentescoDTO.objVwPerParentesco.personapariente = App.entidadFiltrosAux.persona;
                                        App.personaParentescoDTO.objVwPerParentesco.tipoparentesco = personamast.string3;
                                        App.personaParentescoDTO.objVwPerParentesco.tipoDocumento = personamast.tipoDocumento;
                                        App.personaParentescoDTO.objVwPerParentesco.celular = personamast.celular;
                                        App.personaParentescoDTO.objVwPerParentesco.correoElectronico = personamast.correoElectronico;
                                    }
                                    else
                                    {
                                        App.nuevaPersonaEmpleada = new PersonamastJson();
                                    }
                                }
                                else
                                {
                                    App.nuevaPersonaEmpleada = new PersonamastJson();
                                }

                                await Navigation.PushAsync(new PersonaRegistraDos());
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure on these paths, including service errors, is reported with the
                // exception message and leaves the page open.
                Core.Utilitarios.MessageNotification.ShowMessageSuccess(ex.Message);
            }
        }

        /// <summary>
        /// Update-only continue action: both branches run validarFormularioUpdate, and the same
        /// "OK" test on returnRegistra decides between closing the page and pushing
        /// PersonaRegistraDos. Outside update mode the press ends after validation.
        /// </summary>
        private async void Next_OnClicked02(object sender, EventArgs e)
        {
            ModelMensajeJson objModelMensaje = new ModelMensajeJson();
            PersonamastJson personaBuscarAntes = new PersonamastJson();
            List<PersonamastJson> lisPersonaSinHC = new List<PersonamastJson>();
            PersonamastJson objDatos = new PersonamastJson();

            PersonamastJson vPerPar = new PersonamastJson();
            try
            {
                personamast = new PersonamastJson();
                personamast = (PersonamastJson)BindingContext;
                PersonamastJson vPersonaMast = new PersonamastJson();

                if (App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU") &&
                    App.personaParentescoDTO.objVwPerParentesco.generarusuario.Equals("S"))
                {
                    if (!validarFormularioUpdate())
                    {
                        return;
                    }
                }
                else
                {
                    if (!validarFormularioUpdate())
                    {
                        return;
                    }
                }

                vPersonaMast.tipoDocumento = UtilesCommons.tipoDocumentoUnDigit(personamast.string1);
                vPersonaMast.documento = personamast.documento;

                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("U"))
                {
                    dllTipoDocumento.IsEnabled = true;
                    txtDocumento.IsEnabled = true;
                    PersonamastJson objrConfirma = await returnRegistra(App.entidadFiltrosAux.accionActual, App.entidadFiltrosAux.bloquePersona);
                    if ("OK".Equals(objrConfirma.accion))
                    {
                        alertDialogService.ShowDialogAsync("Información", "Satisfactoriamente se actualizó.", "Cerrar");
                        await Navigation.PopAsync();
                    }
                    else
                    {
                        await Navigation.PushAsync(new PersonaRegistraDos());
                    }
                }

            }
            catch (Exception ex)
            {
                Core.Utilitarios.MessageNotification.ShowMessageSuccess(ex.Message);
            }

        }

        /// <summary>
        /// Saves the form for update mode. For accion "U" with bloque "CUENTA" it sends a new
        /// record holding only the account fields to updatePersona and returns the service's
        /// answer; for any other pair it copies those fields into App.nuevaPersona for
        /// PersonaRegistraDos and returns a fresh PersonamastJson with nothing set here, so the
        /// callers' "OK" test sees only that object's default accion.
        /// </summary>
        async Task<PersonamastJson> returnRegistra(string accion, string bloque)
        {

            personamast = new PersonamastJson();
            personamast = (PersonamastJson)BindingContext;
            PersonamastJson onj = new PersonamastJson();

            // While the general block is visible, the trimmed text of the first password entry
            // becomes the password, replacing whatever the binding held.
            if (bloqueGeneral.IsVisible) personamast.claveUsuario = contrasena0.Text.Trim();

            PersonamastJson objUpdate = new PersonamastJson();
            PersonamastJson p = new PersonamastJson();

            if (accion.Equals("U") && bloque.Equals("CUENTA"))
            {
                p.persona = personamast.persona;
                p.flagAplicacion = "App";
                p.ultimoUsuario = personamast.documento;
                p.documento = personamast.documento;
                p.tipoDocumento = personamast.tipoDocumento;
                p.celular = personamast.celular;
                p.correoElectronico = personamast.correoElectronico;
                p.claveUsuario = personamast.claveUsuario;
                // string4 and string5 mark the update as coming from the app and from the account
                // block.
                p.string4 = "APP";
                p.string5 = "CUENTA";

                // Only non-titular records get string3 set to "N"; a titular leaves it unset.
                if (!App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU"))
                {
                    p.string3 = "N";
                }

                objUpdate = await personamastServiceImpl.updatePersona(p);
                return objUpdate;
            }
            else
            {
                App.nuevaPersona.flagAplicacion = "App";
                App.nuevaPersona.ultimoUsuario = personamast.documento;
                App.nuevaPersona.documento = personamast.documento;
                App.nuevaPersona.tipoDocumento = personamast.tipoDocumento;
                App.nuevaPersona.celular = personamast.celular;
                App.nuevaPersona.correoElectronico = personamast.correoElectronico;
                App.nuevaPersona.claveUsuario = personamast.claveUsuario;
            }




            return onj;
        }

        /// <summary>
        /// Validates the typed document and prepares the rest of the form. A DNI must be exactly 8
        /// characters; "1234567" is rejected before any service call. The history check then picks
        /// a search; a found person is prefilled into the binding after an age check, and finally
        /// the panels are laid out for the current mode. Early returns for warnings skip that final
        /// layout.
        /// </summary>
        private async void OnValidarClicked(object sender, EventArgs e)
        {
            // Hidden before the lookup; the new-account-holder layout at the end shows it again
            // only when a person was found.
            bloqueVerifica.IsVisible = false;
            PersonamastJson vPersonaMast = new PersonamastJson();
            List<PersonamastJson> object02 = new List<PersonamastJson>();
            ModelMensajeJson modelMensaje = new ModelMensajeJson();
            PersonamastJson objEntity = new PersonamastJson();

            personamast = (PersonamastJson)BindingContext;

            vPersonaMast.tipoDocumento = UtilesCommons.tipoDocumentoUnDigit(personamast.string1);
            vPersonaMast.documento = personamast.documento;
            string doc = vPersonaMast.documento;
            panel = false;
            // Either part missing shows the prompt and stops; tipoDocumento is the one-letter code
            // derived from string1.
            if (string.IsNullOrEmpty(vPersonaMast.tipoDocumento) || string.IsNullOrEmpty(vPersonaMast.documento))
            {
                alertDialogService.ShowDialogAsync("Información", "Ingrese numero documento", "Cerrar");
                return;
            }
            else
            {
                if (vPersonaMast.tipoDocumento.Equals("D") && vPersonaMast.documento.Length != 8)
                {
                    MessageNotification.ShowMessageWarning("DNI, Debe ingresar 8 digitos");
                    return;
                }

                panel = true;
                modelMensaje = await _cwUsuarioServiceImpl.validarHistorialClinico(vPersonaMast);

                if (modelMensaje != null)
                {
                    if (modelMensaje.bool1)
                    {
                        if (modelMensaje.bool2)
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Mensaje", "Ya se encuentra registrada con ese documento. Intente ingresando otro.", "Aceptar");
                            return;
                        }




                        esHistorialClinico = true;
                        List<PersonamastJson> personaBuscar = new List<PersonamastJson>();
                        PersonamastJson objPersonaControl = new PersonamastJson();

                        personaBuscar = await personamastServiceImpl.buscarPersonaConHistorial(vPersonaMast);
                        // The age rule reads rutaFirma as a birth date in exact "yyyy-MM-dd" form.
                        // Adding 18 years and comparing with now blocks anyone under 18 when no
                        // dependent is being added: a date 17 years back plus 18 years lands one
                        // year ahead, so the warning shows and the method returns.
                        DateTime dateActual = DateTime.Now;
                        DateTime dateRutaFirma = DateTime.Now;
                        if (personaBuscar.Count > 0)
                        {
                            existePersona = true;


                        dateRutaFirma = DateTime.ParseExact(personaBuscar[0].rutaFirma, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        if (dateRutaFirma.AddYears(18) > dateActual && App.entidadFiltrosAux.dependiente.Equals("N"))
                        {
                            alertDialogService.ShowDialogAsync("Mensaje", "Crear cuenta nueva no está permitido para menores de edad.", "Cerrar");
                            return;
                        }
                        }




                        // existePersona is the field, so a true value from an earlier press also
                        // counts here.
                        if (existePersona)
                        {
                            // Employees keep their stored email and mobile, locked along with the
                            // document, and the confirm-email pair hides so the validators skip
                            // it.
                            if (personaBuscar[0].esEmpleado == "S")
                            {

                                personamastJsonListCopy = personaBuscar[0];
                                plValida.IsVisible = true;
                                CorreoEntry.IsReadOnly = true;
                                Correo02Entry.IsVisible = false;
                                labelConfirmarCorreo.IsVisible = false;
                                CelularEntry.IsReadOnly = true;
                                txtDocumento.IsReadOnly = true;
                                dllTipoDocumento.IsEnabled = false;
                                bloqueGeneral.IsVisible = true;
                                plValidaButton.IsVisible = false;
                                plFoter.IsVisible = true;
                                bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;
                                objEntity = personaBuscar[0];
                                objEntity.string1 = personamast.string1;
                                objEntity.correoElectronico = personaBuscar[0].correoElectronico;
                                objEntity.celular = personaBuscar[0].celular;
                                // Password slots are cleared so the user must enter a new password
                                // pair.
                                objEntity.string2 = "";
                                objEntity.string3 = "";
                                BindingContext = objEntity;
                                btnContinuar.IsVisible = true;
                            }
                            else
                            {
                                // Non-employees get email and mobile blanked, so they type their
                                // own before continuing.
                                plValida.IsVisible = true;
                                bloqueGeneral.IsVisible = true;
                                plValidaButton.IsVisible = false;
                                plFoter.IsVisible = true;
                                bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;
                                objEntity = personaBuscar[0];
                                objEntity.string1 = personamast.string1;
                                objEntity.correoElectronico = "";
                                objEntity.celular = "";
                                objEntity.string2 = "";
                                objEntity.string3 = "";
                                BindingContext = objEntity;
                                btnContinuar.IsVisible = true;
                            }



                        }
                        else
                        {
                            // No match with history: the typed record stays bound with DNI
                            // selected and contact and password fields blanked.
                            dllTipoDocumento.SelectedIndex = 0;
                            plValida.IsVisible = true;
                            bloqueGeneral.IsVisible = true;
                            plValidaButton.IsVisible = false;
                            plFoter.IsVisible = true;
                            bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;
                            objEntity = personamast;
                            objEntity.string1 = "DNI";
                            objEntity.correoElectronico = "";
                            objEntity.celular = "";
                            objEntity.string2 = "";
                            objEntity.string3 = "";
                            BindingContext = objEntity;
                            btnContinuar.IsVisible = true;
                        }

                    }
                    else
                    {
                        // The service message is matched by this text fragment; on a match a
                        // dialog with a help link is shown and the lookup stops.
                        if (modelMensaje.mensaje.Contains("persona(s) con ese tipo de documento y número de documento, con estado activo"))
                        {

                            await alertDialogService.ShowDialogAsync02("Información", "Hemos detectado un inconveniente con su registro. Para solucionarlo haga click ", "CERRAR", "aquí", "https://www.centro-aurora.example/store-imagenes/files/informacion%20doble%20registro.pdf");
                            return;
                        }
                        visibleStep1HC = false;
                        esHistorialClinico = false;
                        esHistorialClinico = true;

                        DateTime dateActual = DateTime.Now;
                        DateTime dateRutaFirma = DateTime.Now;


                        // bool1 false: search persons without history by the bound record, with
                        // the same age rule as the history branch.
                        object02 = await personamastServiceImpl.buscarPersonaSinHistorial(personamast);
                        PersonamastJson copiaPersona = new PersonamastJson();
                        PersonamastJson actualPersona = new PersonamastJson();
                        if (object02.Count > 0)
                        {
                            existePersona = true;

                            dateRutaFirma = DateTime.ParseExact(object02[0].rutaFirma, "yyyy-MM-dd", CultureInfo.InvariantCulture);


                            if (dateRutaFirma.AddYears(18) > dateActual && App.entidadFiltrosAux.dependiente.Equals("N"))
                            {
                                alertDialogService.ShowDialogAsync("Mensaje", "Crear cuenta nueva no está permitido para menores de edad.", "Cerrar");
                                return;
                            }

                            PersonamastJson perso = object02[0];
                            plValida.IsVisible = true;
                            bloqueGeneral.IsVisible = true;
                            bloqueSoloFamilia.IsVisible = true;
                            plValidaButton.IsVisible = false;
                            plFoter.IsVisible = true;
                            bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;
                            objEntity = object02[0];
                            objEntity.string1 = personamast.string1;

                            // For a new account holder, the found record's contact fields are
                            // blanked and the general block with passwords is shown instead of the
                            // family-only block.
                            if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N")
                                 && App.entidadFiltrosAux.dependiente.Equals("N"))
                            {
                                objEntity.correoElectronico = "";
                                objEntity.celular = "";
                                bloqueSoloFamilia.IsVisible = false;
                                bloqueGeneral.IsVisible = true;
                            }


                            BindingContext = objEntity;
                            btnContinuar.IsVisible = true;
                        }
                        else
                        {
                            // Nobody found at all: the form opens with the family-only block and
                            // the typed record stays bound.
                            bloqueGeneral.IsVisible = true;
                            plFoter.IsVisible = true;
                            bloqueSoloFamilia.IsVisible = true;
                            plValidaButton.IsVisible = false;
                            plValida.IsVisible = true;
                            bloqueGeneral.IsVisible = !bloqueSoloFamilia.IsVisible;
                            plValida.IsEnabled = true;
                            btnContinuar.IsVisible = true;

                        }

                    }
                }
                // Final layout for the current mode, reached only when no warning returned
                // earlier.
                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N")
                && App.entidadFiltrosAux.dependiente.Equals("S"))
                {
                    if (App.nuevaPersona.tipoDocumento != null)
                    {
                        // Re-syncs the document picker with the stored code using the
                        // AllDocumentosList order: D to 0, C to 1, P to 2; any other code leaves
                        // the picker as it is.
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
                    App.nuevaPersona.personapariente = App.entidadFiltrosAux.persona;
                    bloqueSoloFamilia.IsVisible = true;
                    plValida.IsVisible = true;
                    bloqueGeneral.IsVisible = false;
                    bloqueSoloFamilia.IsVisible = true;
                    plValida.IsEnabled = true;
                    bloqueGeneral.IsEnabled = true;
                    btnContinuar.IsVisible = true;
                    panel = true;
                    // The relationship picker is rebuilt on every validation so it matches
                    // objListtipoParientes.
                    if (objListtipoParientes != null)
                    {
                        dllParentesco.Items.Clear();
                        int auxi = 0;
                        foreach (var x in objListtipoParientes)
                        {
                            dllParentesco.Items.Add(x.nombreMaestroDet.Trim());
                            auxi++;
                        }
                    }
                }
                else if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N")
                   && App.entidadFiltrosAux.dependiente.Equals("N"))
                {
                    // New account holder: the document is locked after validation, and the
                    // verification block shows only when an existing person was found.
                    dllTipoDocumento.IsEnabled = false;
                    txtDocumento.IsEnabled = false;
                    bloqueSoloFamilia.IsVisible = true;
                    plValida.IsVisible = true;
                    bloqueGeneral.IsVisible = true;
                    btnContinuar.IsVisible = true;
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
                else if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("U")
                 && App.entidadFiltrosAux.dependiente.Equals("N"))
                {
                    // Update mode: the document stays locked and the general block shows.
                    dllTipoDocumento.IsEnabled = false;
                    txtDocumento.IsEnabled = false;
                    bloqueSoloFamilia.IsVisible = true;
                    plValida.IsVisible = true;
                    bloqueGeneral.IsVisible = true;
                    bloqueSoloFamilia.IsVisible = false;
                    panel = true;
                    btnContinuar.IsVisible = true;
                }
            }
        }




        /// <summary>
        /// Full check for a titular who gets a user, stopping at the first failure with a warning.
        /// Order: document description, document number, DNI length, email presence and pattern,
        /// email confirmation, mobile, password pair, then terms and privacy consent when an
        /// existing person was found. It relies on App.nuevaPersona.tipoDocumento already holding a
        /// code.
        /// </summary>
        private bool validarFormulario()
        {
            bool respuesta = true;
            PersonamastJson objula = new PersonamastJson();
            objula = (PersonamastJson)BindingContext;
            if (UtilesCommons.esVacio(objula.string1))
            {
                Core.Utilitarios.MessageNotification.ShowMessageWarning("Seleccione tipo documento.");
                respuesta = false;
                return respuesta;
            }
            else
            {
                if (UtilesCommons.esVacio(objula.documento))
                {
                    Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese numero documento");
                    respuesta = false;
                    return respuesta;
                }
                else if (App.nuevaPersona.tipoDocumento.Equals("D") && objula.documento.Length != 8)
                {
                    Core.Utilitarios.MessageNotification.ShowMessageWarning("DNI, Debe ingresar 8 digitos");
                    respuesta = false;
                    return respuesta;
                }
                else
                {
                    if (UtilesCommons.esVacio(objula.correoElectronico))
                    {
                        Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese correo electrónico");
                        respuesta = false;
                        return respuesta;
                    }
                    else if (!Regex.Match(objula.correoElectronico, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$").Success)
                    {
                        Core.Utilitarios.MessageNotification.ShowMessageWarning("Correo electrónico invalido");
                        respuesta = false;
                        return respuesta;
                    }
                    else
                    {
                        if (labelConfirmarCorreo.IsVisible)
                        {
                            if (UtilesCommons.esVacio(Correo02Entry.Text))
                            {
                                Core.Utilitarios.MessageNotification.ShowMessageWarning("Deben coincidir el correo electrónico y confirmar correo");
                                respuesta = false;
                                return respuesta;
                            }
                            else
                            {
                                if (Correo02Entry.Text.Trim().ToLower() != objula.correoElectronico.Trim().ToLower())
                                {
                                    Core.Utilitarios.MessageNotification.ShowMessageWarning("Deben coincidir el correo electrónico y confirmar correo");
                                    respuesta = false;
                                    return respuesta;

                                }
                            }

                        }


                        if (UtilesCommons.esVacio(objula.celular))
                        {
                            Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese número celular.");
                            respuesta = false;
                            return respuesta;
                        }
                        else
                        {
                            // The two conditions together reject fewer than 9 characters:
                            // "98765432" fails, 9 or more passes.
                            if (objula.celular.Length <= 9 && objula.celular.Length < 9)
                            {
                                Core.Utilitarios.MessageNotification.ShowMessageWarning("Numero celular invalido");
                                respuesta = false;
                                return respuesta;
                            }
                            else
                            {
                                // Passwords are required only while the general block is visible;
                                // with it hidden an empty string2 passes.
                                if (UtilesCommons.esVacio(objula.string2))
                                {
                                    if (bloqueGeneral.IsVisible)
                                    {
                                        Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese contraseña");
                                        respuesta = false;
                                        return respuesta;
                                    }
                                }
                                else
                                {
                                    if (bloqueGeneral.IsVisible)
                                    {

                                        if (!UtilesCommons.sonCadenasIguales(objula.string2, objula.string3))
                                        {
                                            Core.Utilitarios.MessageNotification.ShowMessageWarning("contraseña no son iguales");
                                            respuesta = false;
                                            return respuesta;
                                        }
                                        else
                                        {
                                            // On a matching pair the password is copied into
                                            // claveUsuario through personamast, which the callers
                                            // point at the bound record beforehand.
                                            personamast.claveUsuario = objula.string2;
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Consent checkboxes are enforced only when OnValidarClicked found an existing person.
            if (existePersona)
            {
                if (!blTerminos)
                {
                    respuesta = false;
                    Core.Utilitarios.MessageNotification.ShowMessageWarning("Debe haber leído y aceptado los Términos y Condiciones");
                    return respuesta;

                }

                if (!blConsentimiento)
                {
                    respuesta = false;
                    Core.Utilitarios.MessageNotification.ShowMessageWarning("Debe haber leído y aceptado la Política de Privacidad y Protección de Datos Personales");
                    return respuesta;
                }
            }


            return respuesta;
        }


        /// <summary>
        /// Check for relatives: same document, email, confirmation and mobile rules as
        /// validarFormulario, but a DNI only needs at least 8 characters and, instead of passwords
        /// and consents, a relationship code must be present in string3.
        /// </summary>
        private bool validarFormularioPariente()
        {
            bool respuesta = true;
            PersonamastJson objula = new PersonamastJson();
            objula = (PersonamastJson)BindingContext;
            if (UtilesCommons.esVacio(objula.string1))
            {
                Core.Utilitarios.MessageNotification.ShowMessageWarning("Seleccione tipo documento.");
                respuesta = false;
                return respuesta;
            }
            else
            {
                if (UtilesCommons.esVacio(objula.documento))
                {
                    Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese numero documento");
                    respuesta = false;
                    return respuesta;
                }
                else if (App.nuevaPersona.tipoDocumento.Equals("D") && objula.documento.Length <= 8 && objula.documento.Length < 8)
                {
                    Core.Utilitarios.MessageNotification.ShowMessageWarning("DNI, Debe ingresar 8 digitos");
                    respuesta = false;
                    return respuesta;
                }
                else
                {
                    if (UtilesCommons.esVacio(objula.correoElectronico))
                    {
                        Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese correo electrónico");
                        respuesta = false;
                        return respuesta;
                    }
                    else if (!Regex.Match(objula.correoElectronico, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$").Success)
                    {
                        Core.Utilitarios.MessageNotification.ShowMessageWarning("Correo electrónico invalido");
                        respuesta = false;
                        return respuesta;
                    }
                    else
                    {

                        if (labelConfirmarCorreo.IsVisible)
                        {
                            if (UtilesCommons.esVacio(Correo02Entry.Text))
                            {
                                Core.Utilitarios.MessageNotification.ShowMessageWarning("Deben coincidir el correo electrónico y confirmar correo");
                                respuesta = false;
                                return respuesta;
                            }
                            else
                            {
                                if (Correo02Entry.Text.Trim().ToLower() != objula.correoElectronico.Trim().ToLower())
                                {
                                    Core.Utilitarios.MessageNotification.ShowMessageWarning("Deben coincidir el correo electrónico y confirmar correo");
                                    respuesta = false;
                                    return respuesta;

                                }
                            }

                        }


                        if (UtilesCommons.esVacio(objula.celular))
                        {
                            Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese número celular.");
                            respuesta = false;
                            return respuesta;
                        }
                        else
                        {
                            if (objula.celular.Length <= 9 && objula.celular.Length < 9)
                            {
                                Core.Utilitarios.MessageNotification.ShowMessageWarning("Numero celular invalido");
                                respuesta = false;
                                return respuesta;
                            }
                            else
                            {
                                // string3 is filled by OnSelectParentesco when a relationship is
                                // picked.
                                if (UtilesCommons.esVacio(objula.string3))
                                {
                                    Core.Utilitarios.MessageNotification.ShowMessageWarning("Seleccione tipo Pariente");
                                    respuesta = false;
                                    return respuesta;
                                }
                            }
                        }
                    }
                }
            }
            return respuesta;
        }




        /// <summary>
        /// Check for updates: document, DNI of at least 8 characters, email pattern and a mobile of
        /// at least 9 characters; no confirmation or consents. While the general block shows, both
        /// password slots must be filled and equal after trimming.
        /// </summary>
        private bool validarFormularioUpdate()
        {
            bool respuesta = true;
            PersonamastJson objula = new PersonamastJson();
            objula = (PersonamastJson)BindingContext;
            if (UtilesCommons.esVacio(objula.string1))
            {
                Core.Utilitarios.MessageNotification.ShowMessageWarning("Seleccione tipo documento.");
                respuesta = false;
                return respuesta;
            }
            else
            {
                if (UtilesCommons.esVacio(objula.documento))
                {
                    Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese numero documento");
                    respuesta = false;
                    return respuesta;
                }
                else if (App.nuevaPersona.tipoDocumento.Equals("D") && objula.documento.Length <= 8 && objula.documento.Length < 8)
                {
                    Core.Utilitarios.MessageNotification.ShowMessageWarning("DNI, Debe ingresar 8 digitos");
                    respuesta = false;
                    return respuesta;
                }
                else
                {
                    if (UtilesCommons.esVacio(objula.correoElectronico))
                    {
                        Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese correo electrónico");
                        respuesta = false;
                        return respuesta;
                    }
                    else if (!Regex.Match(objula.correoElectronico, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$").Success)
                    {
                        Core.Utilitarios.MessageNotification.ShowMessageWarning("Correo electrónico invalido");
                        respuesta = false;
                        return respuesta;
                    }
                    else
                    {
                        if (UtilesCommons.esVacio(objula.celular))
                        {
                            Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese número celular.");
                            respuesta = false;
                            return respuesta;
                        }
                        else
                        {
                            if (objula.celular.Length <= 9 && objula.celular.Length < 9)
                            {
                                Core.Utilitarios.MessageNotification.ShowMessageWarning("Numero celular invalido");
                                respuesta = false;
                                return respuesta;
                            }
                            else
                            {
                                if (bloqueGeneral.IsVisible)
                                {
                                    if (UtilesCommons.esVacio(objula.string2))
                                    {
                                        Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese una Contraseña");
                                        respuesta = false;
                                        return respuesta;
                                    }
                                    else
                                    {
                                        if (UtilesCommons.esVacio(objula.string3))
                                        {
                                            Core.Utilitarios.MessageNotification.ShowMessageWarning("Debe repetir la Contraseña");
                                            respuesta = false;
                                            return respuesta;
                                        }
                                        else
                                        {
                                            if (objula.string2.Trim() != objula.string3.Trim())
                                            {
                                                Core.Utilitarios.MessageNotification.ShowMessageWarning("Las contraseñas no son iguales.");
                                                respuesta = false;
                                                return respuesta;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return respuesta;
        }

        /// <summary>
        /// Variant of the continue flow that chooses the validator from tipoparentesco alone and
        /// has no relative-conflict path. On the history branch it only looks the person up and
        /// keeps the first match in a local; the branch without history registers a match or stages
        /// the data for PersonaRegistraDos, this time also staging the document number and type.
        /// </summary>
        private async void registrarPersona()
        {
            ModelMensajeJson objModelMensaje = new ModelMensajeJson();
            PersonamastJson personaBuscarAntes = new PersonamastJson();
            List<PersonamastJson> lisPersonaSinHC = new List<PersonamastJson>();
            PersonamastJson objDatos = new PersonamastJson();

            personamast = new PersonamastJson();
            personamast = (PersonamastJson)BindingContext;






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

            // Update mode uses the same returnRegistra "OK" test as Next_OnClicked, with a toast
            // instead of a dialog.
            if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("U"))
            {
                dllTipoDocumento.IsEnabled = true;
                txtDocumento.IsEnabled = true;
                PersonamastJson objrConfirma = await returnRegistra(App.entidadFiltrosAux.accionActual, App.entidadFiltrosAux.bloquePersona);
                if ("OK".Equals(objrConfirma.accion))
                {
                    Core.Utilitarios.MessageNotification.ShowMessageSuccess("Satisfactoriamente se actualizó.");
                    await Navigation.PopAsync();
                }
                else
                {
                    await Navigation.PushAsync(new PersonaRegistraDos());
                }
            }
            else
            {

                objModelMensaje = await _cwUsuarioServiceImpl.validarHistorialClinico(vPersonaMast);
                if (objModelMensaje != null)
                {

                    if (objModelMensaje.bool1)
                    {
                        if (objModelMensaje.bool2)
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Mensaje", "Ya se encuentra registrada con ese documento. Intente ingresando otro.", "Aceptar");
                            return;
                        }

                        esHistorialClinico = true;
                        List<PersonamastJson> personaBuscar = new List<PersonamastJson>();
                        PersonamastJson objPersonaControl = new PersonamastJson();

                        personaBuscar = await personamastServiceImpl.buscarPersonaConHistorial(vPersonaMast);

                        if (personaBuscar.Count > 0)
                        {
                            objPersonaControl = personaBuscar[0];
                        }
                    }
                    else
                    {
                        visibleStep1HC = false;
                        esHistorialClinico = false;
                        esHistorialClinico = true;

                        lisPersonaSinHC = await personamastServiceImpl.buscarPersonaSinHistorial(personamast);

                        PersonamastJson objTemporal = new PersonamastJson();
                        PersonamastJson data = new PersonamastJson();

                        if (lisPersonaSinHC.Count > 0)
                        {
                            objTemporal = lisPersonaSinHC[0];
                            objTemporal.bool_1 = objModelMensaje.bool1;
                            objTemporal.flagAplicacion = "App";
                            objTemporal.ultimoUsuario = personamast.documento;
                            objTemporal.documento = personamast.documento;
                            objTemporal.tipoDocumento = personamast.tipoDocumento;
                            objTemporal.celular = personamast.celular;
                            objTemporal.correoElectronico = personamast.correoElectronico;
                            objTemporal.claveUsuario = personamast.claveUsuario;
                            objTemporal.string6 = codigoSucursal;

                            data = await personamastServiceImpl.registraUsuarioSinHC(objTemporal);

                            if (data != null)
                            {
                                // As in Next_OnClicked, success is reported only for an estado
                                // longer than 20 characters.
                                if (data.estado.Length > 20)
                                {
                                    Core.Utilitarios.MessageNotification.ShowMessageSuccess("Satisfactoriamente se creo la cuenta, debe activar ingresando a su correo.");

                                    await Navigation.PopAsync();
                                }
                            }

                        }
                        else
                        {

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
        /// Turns the picked relationship name into its code and stores it in string3 of the bound
        /// record, where validarFormularioPariente checks it and the continue flows copy it into
        /// tipoparentesco.
        /// </summary>
        private void OnSelectParentesco(object sender, EventArgs e)
        {
            if (dllParentesco != null)
            {
                if (dllParentesco.SelectedIndex <= dllParentesco.Items.Count)
                {
                    var itemSelecionado = dllParentesco.SelectedItem;
                    if (itemSelecionado != null)
                    {
                        // Picker names come from objListtipoParientes, so the trimmed name is
                        // expected to find its entry there.
                        VwTablamaestrodetalleJson valor = CodigoBuscar(itemSelecionado.ToString().Trim());


                        PersonamastJson json = new PersonamastJson();
                        json = (PersonamastJson)BindingContext;
                        json.string3 = valor.codigo;
                        BindingContext = json;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search returning the first entry whose trimmed name equals the trimmed
        /// description, or null when none does.
        /// </summary>
        private VwTablamaestrodetalleJson CodigoBuscar(string descripcion)
        {
            foreach (var x in objListtipoParientes)
            {
                if (x.nombreMaestroDet.Trim().Equals(descripcion.Trim()))
                {
                    return x;
                }
            }
            return null;
        }

        /// <summary>
        /// Toggles masking on both password entries together and switches both eye icons to match,
        /// so the two fields always share one state.
        /// </summary>
        private void OnImagenVer(object sender, EventArgs e)
        {
            contrasena0.IsPassword = !contrasena0.IsPassword;
            contrasena1.IsPassword = !contrasena1.IsPassword;
            if (!contrasena0.IsPassword)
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
        /// Opens the terms document in the PDF dialog with an empty title.
        /// </summary>
        private async void OnLabelAceptoTermino(object sender, EventArgs e)
        {
            string titulo = "";
            string urlPDF = "https://www.centro-aurora.example/store-imagenes/files/TE%CC%81RMINOS%20Y%20CONDICIONES%20DEL%20USO%20DE%20LA%20APP%20Web%20de%20citas%20-%202022%20-%20v3.pdf";
            await alertDialogServicePDF.ShowDialogAsync(titulo, urlPDF, "Cerrar");

        }

        /// <summary>
        /// Opens the privacy policy document in the PDF dialog with an empty title.
        /// </summary>
        private async void OnLabelAceptoConsentimiento(object sender, EventArgs e)
        {
            string titulo = "";
            string urlPDF = "https://www.asociacion-aurora.example/files/shares/Archivos%20Politicas%20-%20PDF/POLITICADEPRIVACIDAD.pdf";
            await alertDialogServicePDF.ShowDialogAsync(titulo, urlPDF, "Cerrar");
        }

        /// <summary>
        /// Copies the checkbox state into blTerminos; the return after the false branch changes
        /// nothing.
        /// </summary>
        private void chkTerminos_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (!chkTerminosCondiciones.IsChecked)
            {
                blTerminos = false;
                return;
            }
            else
            {
                blTerminos = true;
            }
        }

        /// <summary>
        /// Copies the checkbox state into blConsentimiento, which validarFormulario checks for
        /// existing persons.
        /// </summary>
        private void chkConsentimiento_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (!chkConsentimientoInfor.IsChecked)
            {
                blConsentimiento = false;
                return;
            }
            else
            {
                blConsentimiento = true;
            }
        }

        private void chkAceptaMensaje_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {

        }



    }

}
