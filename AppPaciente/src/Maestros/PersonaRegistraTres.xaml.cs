/*
 * Collects the location part of a person's record (country, department, province, district and
 * address) on a Xamarin.Forms page, then either updates an existing person or registers a new one.
 * OnAppearing reads shared App state (entidadFiltrosAux, nuevaPersona, nuevaPersonaEmpleada) to
 * decide whether to load a stored person and preselect the cascading pickers through
 * ActualizarCombos, or to start fresh bound to App.nuevaPersona. Each picker handler finds the
 * chosen entry by its trimmed short description in the list loaded for that level, writes its
 * codes into the PersonamastJson held as BindingContext, and loads the next level.
 * flagControlCombo mutes those handlers while pickers are filled by code. Next_OnClicked validates
 * the bound object, calls returnRegistra to update or register, and then navigates back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using AppPaciente.Core.Clinica_Business.Service;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppPaciente.Clinica_Views.AlertDialogService;
using Rg.Plugins.Popup.Extensions;
using AppPaciente.Clinica_Views.AlertDialogServicePDF;

namespace AppPaciente.Maestros
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonaRegistraTres : ContentPage
    {
        /// <summary>
        /// The ubigeo service supplies the country, department, province and district lists. The
        /// personamast service looks up, updates and registers persons. All four services are
        /// created in the constructor.
        /// </summary>
        public UbigeoServiceImpl _ubigeoServiceImpl;
        public MiscelanioVariosServiceImpl _miscelanioVariosServiceImpl;
        public PersonamastServiceImpl personamastServiceImpl;
        public CwUsuarioServiceImpl _cwUsuarioServiceImpl;
        /// <summary>
        /// Resolved through DependencyService in the constructor. The first shows message dialogs;
        /// the PDF one is given a title and a document URL by the two label handlers.
        /// </summary>
        private readonly IAlertDialogService alertDialogService;
        private readonly IAlertDialogServicePDF alertDialogServicePDF;

        /// <summary>
        /// The lists last loaded for each level. PaisBuscar, DepartamentoBuscar, ProvinciaBuscar
        /// and DistritoBuscar search these, so each list must be the one that filled the matching
        /// picker, or a lookup by description finds nothing.
        /// </summary>
        public List<UbigeoPais> vUbigeoPais { get; private set; }
        public List<UbigeoDepartamento> vUbigeoDepartamento { get; private set; }
        public List<UbigeoProvincia> vUbigeoProvincia { get; private set; }
        public List<UbigeoDistrito> vUbigeoDistrito { get; private set; }

        /// <summary>
        /// Set in OnAppearing to the country whose trimmed code is "PER", and only on the
        /// fresh-entry path.
        /// </summary>
        public UbigeoPais objUbigeoPais { get; private set; }
        /// <summary>
        /// Reassigned from BindingContext in Next_OnClicked and returnRegistra, so it refers to the
        /// same object the page is bound to.
        /// </summary>
        public PersonamastJson personamast { get; set; }
        public VwCwPersonaParentescoJson personaPariente { get; set; }

        /// <summary>
        /// While true, the four location picker handlers do nothing. This keeps the SelectedIndex
        /// changes made by ActualizarCombos from overwriting the bound codes or starting cascading
        /// reloads. It is set true before ActualizarCombos runs and cleared at its end, or as soon
        /// as no department list comes back.
        /// </summary>
        public bool flagControlCombo { get; set; }

        /// <summary>
        /// These mirror the two checkboxes. validarFormulario requires both only for a new,
        /// non-dependent PERSONA registration.
        /// </summary>
        private bool blTerminos;
        private bool blConsentimiento ;

        /// <summary>
        /// Set from the displayed site name by CboSede_OnSelectedIndexChanged. codigoSucursal is
        /// copied into objPersona.string6 on registration and stays null if that handler never
        /// runs.
        /// </summary>
        private string codigoSEDE ;
        private string codigoSucursal ;

        /// <summary>
        /// Only creates services and a blank person. The lists, pickers and binding are all set up
        /// in OnAppearing each time the page is shown.
        /// </summary>
        public PersonaRegistraTres()
        {
            InitializeComponent();
            _ubigeoServiceImpl = new UbigeoServiceImpl();
            personamastServiceImpl = new PersonamastServiceImpl();
            _miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            _cwUsuarioServiceImpl = new CwUsuarioServiceImpl();
            personamast = new PersonamastJson();
            alertDialogService = DependencyService.Get<IAlertDialogService>();
            alertDialogServicePDF = DependencyService.Get<IAlertDialogServicePDF>();
        }

        /// <summary>
        /// Runs on every appearance and branches on App.entidadFiltrosAux. An update of the
        /// UBICACION block loads the stored person and preselects the pickers. A new employee
        /// person (App.nuevaPersonaEmpleada.esEmpleado == "S") is shown locked and preselected. Any
        /// other case fills only the country picker and binds App.nuevaPersona. ActualizarCombos is
        /// async void and is not awaited, so this method returns while the pickers are still
        /// loading.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            PersonamastJson personaActualizar = new PersonamastJson();
            // Hidden by default; it is shown only for a new, non-dependent PERSONA, the same case
            // in which validarFormulario checks the two consent flags.
            bloqueVerifica.IsVisible = false;
            try
            {
                // The site list is rebuilt on each appearance, and index 0 makes "Sede Principal"
                // the default selection.
                cboSede.Items.Clear();
                cboSede.Items.Add("Sede Principal");
                cboSede.Items.Add("Sede Anexa");
                cboSede.SelectedIndex = 0;

                UbigeoPais ubigeoPais = new UbigeoPais();
                ubigeoPais.estado = "A";
                // Countries are always loaded here, but the picker is left empty. It is refilled
                // either by ActualizarCombos or by the loop in the fresh-entry branch.
                vUbigeoPais = await _ubigeoServiceImpl.ListarPais();
                cboPais.Items.Clear();
                cboPais.SelectedIndex = 0;

                //Controla si no hay datos para actualziar la persona existente controlar los combos.

                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N") && App.entidadFiltrosAux.dependiente.Equals("N"))
                {
                    bloqueVerifica.IsVisible = true;
                }

                // Update of the location block: the person is fetched again by id so the pickers
                // reflect stored codes. If the lookup returns null, nothing else runs in this
                // method and the country picker stays empty.
                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.bloquePersona.Equals("UBICACION") && App.entidadFiltrosAux.accionActual.Equals("U"))
                {
                    PersonamastJson personaBuscar = new PersonamastJson();
                    personaBuscar.persona = App.entidadFiltrosAux.persona;
                    personaActualizar = await personamastServiceImpl.buscarPersonaId(personaBuscar);
                    if (personaActualizar != null)
                    {
                        // For an employee ("S") the location pickers and address are locked;
                        // otherwise they are unlocked, since a previous appearance may have locked
                        // them.
                        if (personaActualizar.esEmpleado == "S")
                        {
                            cboPais.IsEnabled = false;
                            cboDepartamento.IsEnabled = false;
                            cboProvincia.IsEnabled = false;
                            cboDistrito.IsEnabled = false;
                            txtDireccion.IsReadOnly = true;
                        }
                        else
                        {
                            cboPais.IsEnabled = true;
                            cboDepartamento.IsEnabled = true;
                            cboProvincia.IsEnabled = true;
                            cboDistrito.IsEnabled = true;
                            txtDireccion.IsReadOnly = false;
                        }

                        // The flag must be raised before binding and before ActualizarCombos, so
                        // that picker events raised while it fills and preselects are ignored.
                        flagControlCombo = true;
                        BindingContext = personaActualizar;
                        //update
                        ActualizarCombos(personaActualizar);
                        return;
                    }
                }
                else
                {
                    // This branch covers every case other than the location update, including new
                    // registrations. An employee person is shown locked with its stored codes
                    // preselected, the same as in the update path.
                    if (App.nuevaPersonaEmpleada.esEmpleado == "S")
                    {
                        cboPais.IsEnabled = false;
                        cboDepartamento.IsEnabled = false;
                        cboProvincia.IsEnabled = false;
                        cboDistrito.IsEnabled = false;
                        txtDireccion.IsReadOnly = true;
                        flagControlCombo = true;
                        BindingContext = App.nuevaPersonaEmpleada;
                        //update
                        ActualizarCombos(App.nuevaPersonaEmpleada);
                        return;
                    }
                    else
                    {
                        //El bloque del else es por si la persona es modificar y no tiene persona.

                        int index = 0;

                        // Fresh entry: only countries are listed. Departments, provinces and
                        // districts are loaded later by the picker handlers as the user chooses.
                        // The entry with code "PER" is kept in objUbigeoPais.
                        foreach (UbigeoPais item in vUbigeoPais)
                        {
                            if (item.pais.Trim().Equals("PER"))
                                objUbigeoPais = item;
                            cboPais.Items.Add(item.descripcionCorta.Trim());
                            index++;
                        }
                        // New entries bind the shared App.nuevaPersona, so the picker handlers and
                        // returnRegistra read and write that object.
                        BindingContext = App.nuevaPersona;
                    }
                }

            }
            catch (Exception e)
            {
                // Any failure while loading is shown as a warning instead of ending the page.
                MessageNotification.ShowMessageWarning(e.Message);
            }
        }

        /// <summary>
        /// Maps the displayed site name to its two codes, ignoring case. For example, "Sede Anexa"
        /// gives TPS_POLI and 0002. Any other text leaves the previous codes unchanged.
        /// </summary>
        private async void CboSede_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSede != null && cboSede.SelectedIndex >= 0 && cboSede.SelectedIndex < cboSede.Items.Count)
            {
                String sede = (String)cboSede.SelectedItem;

                if (sede.Equals("Sede Anexa", StringComparison.InvariantCultureIgnoreCase))
                {
                    codigoSEDE = "TPS_POLI";
                    codigoSucursal = "0002";
                }

                if (sede.Equals("Sede Principal", StringComparison.InvariantCultureIgnoreCase))
                {
                    codigoSEDE = "TPS_CLIN";
                    codigoSucursal = "0001";
                }
            }
        }

        /// <summary>
        /// Rebuilds all four pickers from fresh lists and preselects the entries whose codes match
        /// valorRetorno. indexValor counts the items added, so a match gets its own position. For
        /// example, if the third country's code equals valorRetorno.pais, indexValor is 2 at that
        /// moment and cboPais.SelectedIndex becomes 2. The caller must set flagControlCombo first
        /// so the resulting change events are ignored.
        /// </summary>
        private async void ActualizarCombos(PersonamastJson valorRetorno)
        {
            UbigeoPais ubigeoPais = new UbigeoPais();
            PersonamastJson beanEntrada = new PersonamastJson();
            ubigeoPais.estado = "A";

            int indexValor = 0;
            vUbigeoPais = await _ubigeoServiceImpl.ListarPais();

            // Lower levels are hidden until their lists arrive, and each one is shown again only
            // when its query returns a list.
            liberarCombos(false);

            cboPais.Items.Clear();
            cboPais.SelectedIndex = 0;
            if (vUbigeoPais != null)
            {
                foreach (UbigeoPais item in vUbigeoPais)
                {
                    cboPais.Items.Add(item.descripcionCorta.Trim());
                    if (item.pais.Trim().Equals(valorRetorno.pais.Trim()))
                    {
                        cboPais.SelectedIndex = indexValor;
                    }
                    indexValor = indexValor + 1;
                }

                // Reset, because every picker is indexed from zero.
                indexValor = 0;
                UbigeoDepartamento departamentoBusca = new UbigeoDepartamento();
                departamentoBusca.pais = valorRetorno.pais;
                departamentoBusca.estado = "A";
                vUbigeoDepartamento = await _ubigeoServiceImpl.ListarDepartamento(departamentoBusca);

                // Without departments the remaining levels are skipped and stay hidden. The flag
                // is cleared here so the user can still change the country.
                if (vUbigeoDepartamento == null)
                {
                    flagControlCombo = false;
                    return;
                }

                if (vUbigeoDepartamento != null)
                {
                    cboDepartamento.IsVisible = true;
                    txtDepartamento.IsVisible = true;
                }

                cboDepartamento.Items.Clear();
                cboDepartamento.SelectedIndex = 0;
                foreach (UbigeoDepartamento item in vUbigeoDepartamento)
                {
                    cboDepartamento.Items.Add(item.descripcionCorta.Trim());
                    // A department is matched on both country and department code, because
                    // department codes are compared within a country.
                    if (item.pais.Trim().Equals(valorRetorno.pais.Trim()) && item.departamento.Trim().Equals(valorRetorno.departamento.Trim()))
                    {
                        cboDepartamento.SelectedIndex = indexValor;
                    }
                    indexValor = indexValor + 1;
                }

                // The province query carries only the department code, in its id part.
                UbigeoProvincia provinciaBuscar = new UbigeoProvincia();
                provinciaBuscar.id.departamento = valorRetorno.departamento;
                vUbigeoProvincia = await _ubigeoServiceImpl.ListarProvicia(provinciaBuscar);
                if (vUbigeoProvincia != null)
                {
                    cboProvincia.IsVisible = true;
                    txtProvincia.IsVisible = true;
                }
                cboProvincia.Items.Clear();
                cboProvincia.SelectedIndex = 0;
                indexValor = 0;
                foreach (UbigeoProvincia item in vUbigeoProvincia)
                {
                    cboProvincia.Items.Add(item.descripcionCorta.Trim());
                    if (item.id.departamento.Trim().Equals(valorRetorno.departamento.Trim()) && item.id.provincia.Trim().Equals(valorRetorno.provincia.Trim()))
                    {
                        cboProvincia.SelectedIndex = indexValor;
                    }
                    indexValor = indexValor + 1;
                }

                UbigeoDistrito distritoBuscar = new UbigeoDistrito();
                distritoBuscar.id.departamento = valorRetorno.departamento;
                distritoBuscar.id.provincia = valorRetorno.provincia;
                vUbigeoDistrito = await _ubigeoServiceImpl.ListaDistrito(distritoBuscar);
                if (vUbigeoDistrito != null)
                {
                    cboDistrito.IsVisible = true;
                    txtDistrito.IsVisible = true;
                }
                cboDistrito.Items.Clear();
                cboDistrito.SelectedIndex = 0;
                indexValor = 0;
                foreach (UbigeoDistrito item in vUbigeoDistrito)
                {
                    cboDistrito.Items.Add(item.descripcionCorta.Trim());
                    // A district is identified by department, province and codigoPostal, so
                    // codigoPostal serves as the district code.
                    if (item.id.departamento.Trim().Equals(valorRetorno.departamento.Trim()) && item.id.provincia.Trim().Equals(valorRetorno.provincia.Trim())
                                                                                           && item.id.codigoPostal.Trim().Equals(valorRetorno.codigoPostal.Trim()))
                    {
                        cboDistrito.SelectedIndex = indexValor;

                    }
                    indexValor = indexValor + 1;
                }
                // Cleared only after all four pickers are filled, so every SelectedIndex
                // assignment above ran with the handlers muted.
                flagControlCombo = false;
            }
        }

        /// <summary>
        /// Shows or hides the department, province and district pickers together with their labels.
        /// false is used before reloading the cascade.
        /// </summary>
        private void liberarCombos(Boolean valor)
        {
            cboDepartamento.IsVisible = valor;
            txtDepartamento.IsVisible = valor;
            cboProvincia.IsVisible = valor;
            txtProvincia.IsVisible = valor;
            cboDistrito.IsVisible = valor;
            txtDistrito.IsVisible = valor;
        }

        /// <summary>
        /// When not muted, this hides the lower levels, finds the chosen country by its displayed
        /// description, stores its code in the bound person and loads that country's departments.
        /// Exceptions end the handler without any message.
        /// </summary>
        private async void CboPais_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UbigeoDepartamento departamentoBuscar = new UbigeoDepartamento();
            try
            {
                if (cboPais != null && cboPais.SelectedIndex <= cboPais.Items.Count && flagControlCombo == false)
                {
                    liberarCombos(false);
                    if (cboPais.SelectedItem != null)
                    {
                        object item = cboPais.SelectedItem;
                        UbigeoPais pais = PaisBuscar((string)item.ToString().Trim());
                        //crear un nuevo bean para enviar los datos.
                        departamentoBuscar.pais = pais.pais;
                        departamentoBuscar.estado = "A";
                        //setear el pais.
                        PersonamastJson personamast = new PersonamastJson();
                        // The bound object is modified in place. Only pais is changed here;
                        // lower-level codes from an earlier choice stay until the department
                        // handler clears them.
                        personamast = (PersonamastJson)BindingContext;
                        personamast.pais = pais.pais;
                        BindingContext = personamast;
                        //fin del bloque de setear.
                        vUbigeoDepartamento = await _ubigeoServiceImpl.ListarDepartamento(departamentoBuscar);
                        if (vUbigeoDepartamento != null)
                        {
                            cboDepartamento.IsVisible = true;
                            txtDepartamento.IsVisible = true;
                        }
                        cboDepartamento.Items.Clear();
                        cboDepartamento.SelectedIndex = 0;
                        int index = 0;
                        foreach (UbigeoDepartamento departamentoItem in vUbigeoDepartamento)
                        {
                            cboDepartamento.Items.Add(departamentoItem.descripcionCorta.Trim());
                            index++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// When a department is chosen, this stores its country and department codes and loads its
        /// provinces. Province, postal code and sunatubigeo are cleared so codes from an earlier
        /// department cannot pass validation.
        /// </summary>
        private async void CboDepartamento_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UbigeoProvincia provinciaBuscar = new UbigeoProvincia();
            try
            {
                if (cboDepartamento != null && cboDepartamento.SelectedIndex <= cboDepartamento.Items.Count && flagControlCombo == false)
                {
                    if (cboDepartamento.SelectedItem != null)
                    {
                        object item = cboDepartamento.SelectedItem;
                        UbigeoDepartamento departamento = DepartamentoBuscar((string)item.ToString().Trim());

                        //setear el departamento.
                        PersonamastJson personamast = new PersonamastJson();
                        personamast = (PersonamastJson)BindingContext;
                        personamast.pais = departamento.pais;
                        personamast.departamento = departamento.departamento;
                        // A chained assignment that sets all three fields to null.
                        personamast.provincia = personamast.codigoPostal = personamast.sunatubigeo = null;
                        BindingContext = personamast;
                        //fin del bloque de setear.

                        provinciaBuscar.departamento = departamento.departamento;
                        // The same department code is placed in three fields of the query object.
                        provinciaBuscar.string1 = departamento.departamento;
                        provinciaBuscar.id.departamento = departamento.departamento;
                        vUbigeoProvincia = await _ubigeoServiceImpl.ListarProvicia(provinciaBuscar);
                        if (vUbigeoProvincia != null)
                        {
                            cboProvincia.IsVisible = true;
                            txtProvincia.IsVisible = true;
                        }
                        cboProvincia.Items.Clear();
                        cboProvincia.SelectedIndex = 0;
                        int index = 0;

                        foreach (UbigeoProvincia provinciaItem in vUbigeoProvincia)
                        {
                            cboProvincia.Items.Add(provinciaItem.descripcionCorta.Trim());
                            index++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// When a province is chosen, this stores the department and province codes, clears the
        /// district codes, and loads the districts for that department and province pair.
        /// </summary>
        private async void CboProvincia_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UbigeoDistrito distritoBuscar = new UbigeoDistrito();
            try
            {
                if (cboProvincia != null && cboProvincia.SelectedIndex <= cboProvincia.Items.Count && flagControlCombo == false)
                {
                    if (cboProvincia.SelectedItem != null)
                    {
                        object item = cboProvincia.SelectedItem;
                        UbigeoProvincia provincia = ProvinciaBuscar((string)item.ToString().Trim());
                        distritoBuscar.id.departamento = provincia.id.departamento;
                        distritoBuscar.id.provincia = provincia.id.provincia;

                        //setear la provincia
                        PersonamastJson personamast = new PersonamastJson();
                        personamast = (PersonamastJson)BindingContext;
                        personamast.departamento = provincia.id.departamento;
                        personamast.provincia = provincia.id.provincia;
                        personamast.codigoPostal = personamast.sunatubigeo = null;
                        BindingContext = personamast;
                        //fin del bloque de setear

                        vUbigeoDistrito = await _ubigeoServiceImpl.ListaDistrito(distritoBuscar);
                        if (vUbigeoDistrito != null)
                        {
                            cboDistrito.IsVisible = true;
                            txtDistrito.IsVisible = true;
                        }
                        // The district picker is emptied, so nothing is selected until the user
                        // picks a district, and codigoPostal stays null until then.
                        cboDistrito.Items.Clear();
                        int index = 0;
                        foreach (UbigeoDistrito distritoItem in vUbigeoDistrito)
                        {
                            cboDistrito.Items.Add(distritoItem.descripcionCorta.Trim());
                            index++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// This handler is the last level of the cascade. Choosing a district completes the codes
        /// that validarFormulario requires for "PER".
        /// </summary>
        private async void CboDistrito_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboDistrito != null && cboDistrito.SelectedIndex <= cboDistrito.Items.Count && flagControlCombo == false)
            {
                object item = cboDistrito.SelectedItem;
                if (item != null)
                {
                    UbigeoDistrito distrito = DistritoBuscar((string)item.ToString().Trim());

                    //setear el distrito.
                    PersonamastJson personamast = new PersonamastJson();
                    personamast = (PersonamastJson)BindingContext;
                    personamast.departamento = distrito.id.departamento;
                    personamast.provincia = distrito.id.provincia;
                    personamast.codigoPostal = distrito.id.codigoPostal;
                    // The district's codigoPostal is stored both as codigoPostal and as
                    // sunatubigeo, so both fields hold the same code after a district is chosen.
                    personamast.sunatubigeo = distrito.id.codigoPostal;
                    BindingContext = personamast;
                    //fin del bloque de setear.
                }
            }
        }

        /// <summary>
        /// A linear search on the trimmed short description that returns the first match. If two
        /// entries share a description, the earlier one wins. It returns null when none matches.
        /// The three methods below work the same way on their own lists.
        /// </summary>
        private UbigeoPais PaisBuscar(String descripcion)
        {
            foreach (UbigeoPais valor in vUbigeoPais)
                if (valor.descripcionCorta.Trim().Equals(descripcion.Trim()))
                {
                    return valor;
                }

            return null;
        }

        private UbigeoDepartamento DepartamentoBuscar(String descripcion)
        {
            foreach (UbigeoDepartamento valor in vUbigeoDepartamento)
                if (valor.descripcionCorta.Trim().Equals(descripcion.Trim()))
                {
                    return valor;
                }

            return null;
        }

        private UbigeoProvincia ProvinciaBuscar(String descripcion)
        {
            foreach (UbigeoProvincia valor in vUbigeoProvincia)
                if (valor.descripcionCorta.Trim().Equals(descripcion.Trim()))
                {
                    return valor;
                }

            return null;
        }

        private UbigeoDistrito DistritoBuscar(String descripcion)
        {
            foreach (UbigeoDistrito valor in vUbigeoDistrito)
                if (valor.descripcionCorta.Trim().Equals(descripcion.Trim()))
                {
                    return valor;
                }

            return null;
        }

        /// <summary>
        /// Validates the form first. A location update then pops one page after success. A
        /// registration pops to the root whatever the result, with a message that depends on
        /// generarusuario.
        /// </summary>
        private async void Next_OnClicked(object sender, EventArgs e)
        {
            PersonamastJson valorRetorno = new PersonamastJson();
            try
            {
                personamast = new PersonamastJson();
                personamast = (PersonamastJson)BindingContext;
                PersonamastJson beanAux = new PersonamastJson();

                //Validar formularios.
                if (!validarFormulario())
                {
                    return;
                }

                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.bloquePersona.Equals("UBICACION") && App.entidadFiltrosAux.accionActual.Equals("U"))
                {
                    valorRetorno = await returnRegistra(App.entidadFiltrosAux.accionActual, App.entidadFiltrosAux.bloquePersona);
                    // An accion of "OK" marks success. On the update path any other value leaves
                    // the user on this page with no message.
                    if (valorRetorno.accion.Equals("OK"))
                    {
                        // The dialog call is not awaited, so navigation starts right after it.
                        alertDialogService.ShowDialogAsync("Información", "Satisfactoriamente se actualizó.", "Cerrar");
                        await Navigation.PopAsync();
                    }
                }
                else
                {
                    valorRetorno = await returnRegistra(App.entidadFiltrosAux.accionActual, App.entidadFiltrosAux.bloquePersona);
                    if (valorRetorno.accion.Equals("OK"))
                    {
                        // "N" means the relative was registered from the logged-in patient. Any
                        // other value means a user account was created, and a confirmation mail is
                        // announced.
                        if (App.personaParentescoDTO.objVwPerParentesco.generarusuario.Equals("N"))
                        {
                            alertDialogService.ShowDialogAsync("Información", "Se registró con éxito al paciente.", "Cerrar");
                            await Navigation.PopToRootAsync();
                        }
                        else
                        {
                            alertDialogService.ShowDialogAsync("Información", "Hemos enviado un correo de confirmación a tu bandeja de entrada.", "Cerrar");
                            await Navigation.PopToRootAsync();
                        }
                    }
                    else
                    {
                        await Navigation.PopToRootAsync();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageNotification.ShowMessageWarning(ex.Message);
            }
        }

        /// <summary>
        /// Checks the bound object in a fixed order and stops at the first gap, showing its
        /// message. Department, province and district are required only when the trimmed country
        /// code is "PER"; for any other country, only the address and, if applicable, the consent
        /// flags are checked. codigoPostal is what stands for the district here.
        /// </summary>
        private bool validarFormulario()
        {
            Boolean retorno = true;
            PersonamastJson beanValidacion = new PersonamastJson();
            beanValidacion = (PersonamastJson)BindingContext;
            if (UtilesCommons.esVacio(beanValidacion.pais))
            {
                retorno = false;
                MessageNotification.ShowMessageWarning("Seleccione país");
                return retorno;

            }

            if (beanValidacion.pais.Trim().Equals("PER"))
            {
                if (UtilesCommons.esVacio(beanValidacion.departamento))
                {
                    retorno = false;
                    MessageNotification.ShowMessageWarning("Seleccione departamento");
                    return retorno;
                }

                if (UtilesCommons.esVacio(beanValidacion.provincia))
                {
                    retorno = false;
                    MessageNotification.ShowMessageWarning("Seleccione provincia");
                    return retorno;
                }

                if (UtilesCommons.esVacio(beanValidacion.codigoPostal))
                {
                    retorno = false;
                    MessageNotification.ShowMessageWarning("Seleccione distrito");
                    return retorno;
                }
            }

            if (UtilesCommons.esVacio(beanValidacion.direccion))
            {
                retorno = false;
                MessageNotification.ShowMessageWarning("Ingrese dirección");
                return retorno;
            }

            // The consent checks use the same condition that makes bloqueVerifica visible in
            // OnAppearing.
            if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.accionActual.Equals("N") && App.entidadFiltrosAux.dependiente.Equals("N"))
            {
                if (!blTerminos)
                {
                    retorno = false;
                    MessageNotification.ShowMessageWarning("Debe haber leído y aceptado los Términos y Condiciones");
                    return retorno;
                }
                if (!blConsentimiento)
                {
                    retorno = false;
                    MessageNotification.ShowMessageWarning("Debe haber leído y aceptado la Política de Privacidad y Protección de Datos Personales");
                    return retorno;
                }
            }

            return retorno;
        }

        /// <summary>
        /// For an update of UBICACION, this sends the bound person itself, marked in string4 and
        /// string5. Otherwise it copies the location into both objects of the shared
        /// App.personaParentescoDTO and picks a registration call by generarusuario. The result of
        /// the service call is returned unchanged for Next_OnClicked to check.
        /// </summary>
        private async Task<PersonamastJson> returnRegistra(String accion, String bloque)
        {
            personamast = new PersonamastJson();
            personaPariente = new VwCwPersonaParentescoJson();
            personamast = (PersonamastJson)BindingContext;


            PersonamastJson valor = new PersonamastJson();
            PersonamastJson beanAux = new PersonamastJson();

            if (accion.Equals("U") && bloque.Equals("UBICACION"))
            {
                // Outside "PER", department, province and sunatubigeo are cleared before the
                // update is sent.
                if (!personamast.pais.Trim().Equals("PER"))
                {
                    personamast.departamento = null;
                    personamast.provincia = null;
                    personamast.sunatubigeo = null;
                }
                personamast.string4 = "APP";
                personamast.string5 = "UBICACION";
                valor = await personamastServiceImpl.updatePersona(personamast);
                return valor;
            }
            else
            {
                //en caso sea registrar.


                //1.- en este punto estamos preparando el bean del pariente o de la persona.

                App.personaParentescoDTO.objPersona.pais = personamast.pais;
                if (personamast.pais.Trim().Equals("PER"))
                {
                    App.personaParentescoDTO.objPersona.departamento = personamast.departamento;
                    App.personaParentescoDTO.objPersona.provincia = personamast.provincia;
                    App.personaParentescoDTO.objPersona.sunatubigeo = personamast.sunatubigeo;
                }
                else
                {
                    App.personaParentescoDTO.objPersona.departamento = null;
                    App.personaParentescoDTO.objPersona.provincia = null;
                    App.personaParentescoDTO.objPersona.sunatubigeo = null;
                }
                App.personaParentescoDTO.objPersona.direccion = personamast.direccion;
                App.personaParentescoDTO.objPersona.origen = "CW";
                App.personaParentescoDTO.objPersona.flagAplicacion = "App";
                // codigoSucursal comes from the site picker: "0001" or "0002", or null if no site
                // text matched.
                App.personaParentescoDTO.objPersona.string6 = codigoSucursal;

                // The relationship points to the logged-in person as personapariente.
                App.personaParentescoDTO.objVwPerParentesco.personapariente = App.personoLogiadoActivo.persona;
                App.personaParentescoDTO.objVwPerParentesco.pais = personamast.pais;
                if (personamast.pais.Trim().Equals("PER"))
                {
                    App.personaParentescoDTO.objVwPerParentesco.departamento = personamast.departamento;
                    App.personaParentescoDTO.objVwPerParentesco.provincia = personamast.provincia;
                }
                else
                {
                    App.personaParentescoDTO.objVwPerParentesco.departamento = null;
                    App.personaParentescoDTO.objVwPerParentesco.provincia = null;
                }
                App.personaParentescoDTO.objVwPerParentesco.direccion = personamast.direccion;
                App.personaParentescoDTO.objVwPerParentesco.origen = "CW";

                // "N" sends the whole DTO, person and relationship together. Any other value sends
                // only objPersona.
                if (App.personaParentescoDTO.objVwPerParentesco.generarusuario.Equals("N"))
                {
                    //NO GENERA USUARIO DEBE SER DESDE LA PACIENTE LOGUEADO: USADO PARA INGRESAR DESDE LA VISTA DE LA PERSONA.

                    App.personaParentescoDTO.objPersona = App.personaParentescoDTO.objPersona;
                    App.personaParentescoDTO.objVwPerParentesco = App.personaParentescoDTO.objVwPerParentesco;
                    String jsonCadena = Newtonsoft.Json.JsonConvert.SerializeObject(App.personaParentescoDTO);

                    valor = await personamastServiceImpl.registraPariente(App.personaParentescoDTO);
                    return valor;
                }
                else
                {
                    //SI GENERA USUARIO SOLO GUARDAMOS LA PERSONA
                    String jsonCadena = Newtonsoft.Json.JsonConvert.SerializeObject(App.personaParentescoDTO.objPersona);
                    valor = await personamastServiceImpl.registraUsuarioSinHC(App.personaParentescoDTO.objPersona);
                    return valor;
                }
            }

        }

        /// <summary>
        /// Opens the terms document in the PDF dialog with an empty title. Reading it does not tick
        /// the checkbox.
        /// </summary>
        private async void OnLabelAceptoTermino(object sender, EventArgs e)
        {
            var titulo = "";
            var sUrl = "https://hospital-norte.example/files/terminos-y-condiciones.pdf";

            await alertDialogServicePDF.ShowDialogAsync(titulo, sUrl, "Cerrar");
        }

        /// <summary>
        /// Opens the privacy policy document the same way as the terms handler.
        /// </summary>
        private async void OnLabelAceptoConsentimiento(object sender, EventArgs e)
        {
            var titulo = "";
            var sUrl = "https://grupo-salud.example/files/politica-de-privacidad.pdf";

            await alertDialogServicePDF.ShowDialogAsync(titulo, sUrl, "Cerrar");
        }

        /// <summary>
        /// Keeps blTerminos equal to the checkbox state, which validarFormulario reads.
        /// </summary>
        private void chkTerminos_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if( chkTerminosCondiciones.IsChecked == false)
            { 
                blTerminos = false;
            }
            else
            {
                blTerminos = true;
            }

        }

        /// <summary>
        /// Keeps blConsentimiento equal to the checkbox state, which validarFormulario reads.
        /// </summary>
        private void chkConsentimiento_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (chkConsentimientoInfor.IsChecked == false)
            { 
                blConsentimiento = false;
            }
            else
            {
                blConsentimiento = true;
            }

        }

        /// <summary>
        /// This handler has no body, so toggling that checkbox changes no state on this page.
        /// </summary>
        private void chkAceptaMensaje_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
        }

    }
}
