/*
 * A Xamarin.Forms page for the second step of entering a person's personal data: names, sex, birth
 * date (day, month picker, year) and civil status. On appearing it fills the month and
 * civil-status pickers, then binds the page to one of three sources, chosen from
 * `App.entidadFiltrosAux` and `App.nuevaPersonaEmpleada`: a person fetched by id for an update,
 * the shared employee record, or the shared new-person record. The entries edit the bound object
 * directly, while the picker and checkbox handlers write month, civil status and sex into
 * `datosModificados` and `App.nuevaPersona`. `Next_OnClicked` runs `validarFormulario`, which
 * assembles and checks the birth date, then `returnRegistra`. That call either sends an update to
 * the service and goes back, or copies the data into `App.personaParentescoDTO` and opens
 * `PersonaRegistraTres`.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Newtonsoft.Json;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Maestros
{
    [XamlCompilation(XamlCompilationOptions.Compile)]


    public partial class PersonaRegistraDos : ContentPage
    {

        /// <summary>
        /// Stays true unless `App.nuevaPersona.tipoDocumento` is "C". When false, the maternal
        /// surname is not required and full names take the form "Paterno, Nombres" instead of
        /// "Paterno Materno, Nombres".
        /// </summary>
        public bool labelVisible { get; set; } = true; 
        public PersonamastJson personamast { get; set; }

        /// <summary>
        /// Receives sex, month and civil-status codes from the picker and checkbox handlers. In the
        /// update and employee paths it is the same object as the `BindingContext`. In the plain
        /// new-person path it stays the separate instance made in the constructor.
        /// </summary>
        public PersonamastJson datosModificados { get; set; }
        public PersonamastJson datosNuevoPersonal { get; set; }

        public MiscelanioVariosServiceImpl _miscelanioVariosServiceImpl;
        public PersonamastServiceImpl personamastServiceImpl;
        public CwUsuarioServiceImpl _cwUsuarioServiceImpl;


        /// <summary>
        /// Resolved through `DependencyService` in the constructor, so a platform implementation of
        /// `IAlertDialogService` must be registered.
        /// </summary>
        private readonly IAlertDialogService alertDialogService;

        static List<AppPaciente.Core.Clinica_Persistence.Domain.Documentos> _allDocumentos;

        public PersonaRegistraDos()
        {
            InitializeComponent();            
            // `App.nuevaPersona` is read while the page is being built, so it must already exist
            // before this page is created.
            if (App.nuevaPersona.tipoDocumento == "C" )
            {
                labelVisible = false;
            }

            personamastServiceImpl = new PersonamastServiceImpl(); 
            _miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            _cwUsuarioServiceImpl =  new CwUsuarioServiceImpl();
            personamast = new PersonamastJson();
            datosModificados = new PersonamastJson();
            datosNuevoPersonal = new PersonamastJson();
            alertDialogService = DependencyService.Get<IAlertDialogService>();


        }

        /// <summary>
        /// Runs each time the page is shown, so the pickers are cleared and refilled, and the bound
        /// object is chosen again, on every appearance.
        /// </summary>
        protected async override void OnAppearing()
        {
            

            base.OnAppearing();


            try
            {

                // Items are cleared first so that returning to the page does not add the months a
                // second time.
                cboMes.Items.Clear();
                cboMes.SelectedIndex = 0;
                foreach (var item in UtilesCommons.cargaMes("", ""))
                {
                    cboMes.Items.Add(item.descripcion.Trim());
                }

                cboEstaodCivil.Items.Clear();
                cboEstaodCivil.SelectedIndex = 0;
                foreach (var item in UtilesCommons.cargaEstadoCivil("", ""))
                {
                    cboEstaodCivil.Items.Add(item.descripcion.Trim());
                }



                // Update path: only when editing the "PERSONAL" block of a "PERSONA" process with
                // action "U" is the person reloaded from the service by id.
                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.bloquePersona.Equals("PERSONAL") && App.entidadFiltrosAux.accionActual.Equals("U"))
                {
                    PersonamastJson persona = new PersonamastJson() { persona = App.entidadFiltrosAux.persona };
                    PersonamastJson pm = new PersonamastJson();
                    pm = await personamastServiceImpl.buscarPersonaId(persona);

                    if (pm != null)
                    {
                        // Employees (`esEmpleado` "S") get their name, sex, birth-date and
                        // civil-status controls locked. Everyone else gets them unlocked, which
                        // resets any lock left from an earlier appearance.
                        if (pm.esEmpleado == "S")
                        {
                            this.NombreEntry.IsReadOnly = true;
                            this.ApPaternoEntry.IsReadOnly = true;
                            this.entryMaterno.IsReadOnly = true;  
                            
                            this.cbSexoM.IsEnabled = false;
                            this.cbSexoF.IsEnabled = false;
                            this.txtDia.IsReadOnly = true;
                            this.cboMes.IsEnabled = false;
                            this.txtAno.IsReadOnly = true;
                            this.cboEstaodCivil.IsEnabled = false;

                        }
                        else {

                            this.NombreEntry.IsReadOnly = false;
                            this.ApPaternoEntry.IsReadOnly = false;
                            this.entryMaterno.IsReadOnly = false;

                            this.cbSexoM.IsEnabled = true; 
                            this.cbSexoF.IsEnabled = true;
                             this.txtDia.IsReadOnly = false;
                            this.cboMes.IsEnabled = true;
                             this.txtAno.IsReadOnly = false;
                            this.cboEstaodCivil.IsEnabled = true;
                        }

                        // The stored sex is trimmed before comparing, so a padded value such as "M
                        // " still checks the right box. Any other value leaves both boxes
                        // unchecked.
                        if (pm.sexo.Trim().Equals("M"))
                        {
                            cbSexoM.IsChecked = true; 
                        }

                        if (pm.sexo.Trim().Equals("F"))
                        {
                            cbSexoF.IsChecked = true; 
                        }

                        // `string1` is split on '-' and read as year-month-day. For "1990-05-17",
                        // index 0 is "1990", index 1 is "05" and index 2 is "17". Fewer than three
                        // parts throws, and the catch below reports it.
                        string[] date = pm.string1.Split('-');

                        this.txtDia.Text = date[2];
                        this.txtAno.Text = date [0];

                        // The parts are stored on `pm` as well. `pm` becomes both the binding
                        // context and `datosModificados`, and validation reads the day, month and
                        // year from them.
                        pm.dia = date[2];
                        pm.mes = date[1];
                        pm.anno = date[0];

                        // The month code ("05" in the example) is turned into a picker position by
                        // `UtilesCommons`, so the picker shows the stored month.
                        int index = UtilesCommons.indexMes(date[1],"");
                        cboMes.SelectedIndex = index; 
                        int index1 = UtilesCommons.indexEstadoCivil(pm.estadoCivil.Trim(), "");
                        cboEstaodCivil.SelectedIndex = index1;
                        
                        // Binding to `pm` means the name entries edit this fetched object in
                        // place, and the save reads it back from `BindingContext`.
                        this.BindingContext = pm;
                        datosModificados = pm;
                    }
                }
                else
                {
                    // Non-update path. A pre-filled employee record is shown locked, with its
                    // birth date taken from `rutaFirma` in the same year-month-day form.
                    if (App.nuevaPersonaEmpleada.esEmpleado == "S")
                    {

                        this.NombreEntry.IsReadOnly = true;
                        this.ApPaternoEntry.IsReadOnly = true;
                        this.entryMaterno.IsReadOnly = true;

                        this.cbSexoM.IsEnabled = false;
                        this.cbSexoF.IsEnabled = false;
                        this.txtDia.IsReadOnly = true;
                        this.cboMes.IsEnabled = false;
                        this.txtAno.IsReadOnly = true;
                        this.cboEstaodCivil.IsEnabled = false;

                        if (App.nuevaPersonaEmpleada.sexo.Trim().Equals("M"))
                        {
                            cbSexoM.IsChecked = true;
                        }

                        if (App.nuevaPersonaEmpleada.sexo.Trim().Equals("F"))
                        {
                            cbSexoF.IsChecked = true;
                        }

                        string[] date = App.nuevaPersonaEmpleada.rutaFirma.Split('-');

                        this.txtDia.Text = date[2];
                        this.txtAno.Text = date[0];

                        App.nuevaPersonaEmpleada.dia = date[2];
                        App.nuevaPersonaEmpleada.mes = date[1];
                        App.nuevaPersonaEmpleada.anno = date[0];

                        int index = UtilesCommons.indexMes(date[1],"");
                        cboMes.SelectedIndex = index;
                        int index1 = UtilesCommons.indexEstadoCivil(App.nuevaPersonaEmpleada.estadoCivil.Trim(),"");
                        cboEstaodCivil.SelectedIndex = index1;

                        this.BindingContext = App.nuevaPersonaEmpleada;

                        datosModificados = App.nuevaPersonaEmpleada;
                    }
                    else
                    {
                        // New non-employee person: the form binds straight to the shared
                        // `App.nuevaPersona`, so edits land there, and `datosModificados` remains
                        // a separate object.
                        datosNuevoPersonal = App.nuevaPersona;
                        this.BindingContext = App.nuevaPersona;
                    }                    
                }
            }
            catch (Exception e)
            {
                // Any failure while loading is shown as a warning, for example a service error, a
                // short date string or a null sex or civil status.
                MessageNotification.ShowMessageWarning(e.Message);
            }
        }

        /// <summary>
        /// Keeps the day entry numeric and at most 31. It always reads `txtDia`, whatever the
        /// sender, and returns early when the text is cleared.
        /// </summary>
        private void edad_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue == "")
            {
                return;
            }
            string text = "";
            string pattern = "";
            Entry entry = (Entry)sender;
            text = txtDia.Text;
            pattern = @"^[0-9]*$";
            // A non-digit is removed by dropping only the last character, which fits typing one
            // character at a time. For example, "1a" becomes "1".
            if(!Regex.IsMatch(text, pattern))
            {
                text = text.Substring(0, text.Length - 1);
                entry.Text = text;
            }
            int intDay;
            // Values above 31 are cleared with a warning. For example, "32" empties the box. "0"
            // and day/month combinations such as 31 in February pass here and are caught later by
            // the date parse.
            if(int.TryParse(text, out intDay) && intDay > 31)
            {
                string txt = "";
                txtDia.Text = txt;
                MessageNotification.ShowMessageWarning("Ingrese un rango de día correcto.");
                }
        }


        /// <summary>
        /// Same last-character filter as the day entry, applied to the year. There is no empty
        /// check and no range limit, so the four-digit requirement is enforced only by the date
        /// parse in `validarFormulario`.
        /// </summary>
        private void ano_TextChanged(object sender, TextChangedEventArgs e)
        {

            string text = "";
            string pattern = "";
            Entry entry = (Entry)sender;
            text = txtAno.Text;
            pattern = @"^[0-9]*$";
            if (!Regex.IsMatch(text, pattern))
            {
                text = text.Substring(0, text.Length - 1);
                entry.Text = text;
            }


        }

        private async void Next_OnClicked(object sender, EventArgs e)
        {
            try
            {
                personamast = new PersonamastJson();
                // The bound object is whichever one `OnAppearing` chose: the fetched person, the
                // employee record or `App.nuevaPersona`.
                personamast = (PersonamastJson) this.BindingContext;                
                PersonamastJson personaRegistrada = new PersonamastJson();
                // Validation fills `sexo` and `fechaNacimiento` on the bound object, so it must
                // run before `returnRegistra` reads them.
                if (!validarFormulario())
                {
                    return;
                }

                if (App.entidadFiltrosAux.tipoProcesoPersona.Equals("PERSONA") && App.entidadFiltrosAux.bloquePersona.Equals("PERSONAL") && App.entidadFiltrosAux.accionActual.Equals("U"))
                {                    
                    // The update is sent to the service. The page goes back only when the returned
                    // `accion` is "OK"; any other answer leaves the user on the page with no
                    // message.
                    PersonamastJson returnObj = await returnRegistra(App.entidadFiltrosAux.accionActual, App.entidadFiltrosAux.bloquePersona);
                    if (returnObj.accion.Equals("OK"))
                    {
                       // The dialog call is not awaited, so the pop runs straight away without
                       // waiting for the dialog to close.
                       alertDialogService.ShowDialogAsync("Información", "Satisfactoriamente se actualizó.", "Cerrar");
                       await Navigation.PopAsync();
                    }

                }
                else
                {
                    // In this path `returnRegistra` only fills `App.personaParentescoDTO` and
                    // makes no service call. Its result is ignored before moving to the third
                    // step.
                    await returnRegistra(App.entidadFiltrosAux.accionActual, App.entidadFiltrosAux.bloquePersona);

                     await Navigation.PushAsync(new PersonaRegistraTres());
                }

            }
            catch (Exception ex)
            {
                MessageNotification.ShowMessageWarning(ex.Message);
            }

        }

        /// <summary>
        /// Turns the displayed month description back into its code through
        /// `UtilesCommons.obtenerCodigoMes`. The code is written to both `datosModificados` and
        /// `App.nuevaPersona`, so it is available whichever object the page is bound to.
        /// </summary>
        private void OnSelectChange_mes(object sender, System.EventArgs e)
        {
            string obj = (string) (sender as Picker).SelectedItem as String;
            string codigo = UtilesCommons.obtenerCodigoMes("", obj);
            datosModificados.mes = codigo;
            App.nuevaPersona.mes = codigo;
        }

        /// <summary>
        /// Same lookup for civil status. `validarFormulario` later copies
        /// `App.nuevaPersona.estadoCivil` onto the bound object, so this handler is the only source
        /// of that value.
        /// </summary>
        private void OnSelectChange_estadoCivil(object sender, System.EventArgs e)
        {
            string obj = (string)(sender as Picker).SelectedItem as String;
            string codigo = UtilesCommons.obtenerCodigoEC("", obj);
            datosModificados.estadoCivil = codigo;
            App.nuevaPersona.estadoCivil = codigo;

        }

        /// <summary>
        /// Checks the form in a fixed order and stops at the first problem, showing one message and
        /// returning false. On the way it writes `sexo`, `fechaNacimiento`, `estadoCivil` onto the
        /// bound object and `nombreCompleto` onto `App.nuevaPersona`.
        /// </summary>
        private bool validarFormulario()
        {
            bool valida= true; 

            PersonamastJson personaReturn = new PersonamastJson();
            personaReturn = (PersonamastJson)this.BindingContext;

            // F is written first and then M, so if both boxes were checked M would win. The
            // checkbox handlers keep them exclusive.
            if (cbSexoF.IsChecked)
            {
                personaReturn.sexo = "F";
            }

            if (cbSexoM.IsChecked)
            {
                personaReturn.sexo = "M";
            }    

            if (UtilesCommons.esVacio(personaReturn.dia) )
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese día de fecha nacimiento"); return valida;

            }
            // The month is checked on `datosModificados`, not on the bound object, because the
            // picker handler writes it there.
            if (UtilesCommons.esVacio(datosModificados.mes) )
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese mes de fecha nacimiento"); return valida;

            }
              if (UtilesCommons.esVacio(personaReturn.anno) )
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese año de fecha nacimiento"); return valida;

            }

             try
            {
                // Builds a "yyyy-MM-dd" string with the day padded to two digits. For example,
                // year "1990", month "05" and day "7" give "1990-05-07".
                personaReturn.fechaNacimiento = personaReturn.anno + "-" + datosModificados.mes + "-"
                    + personaReturn.dia.PadLeft(2, '0');
                DateTime dateToCompare;
                DateTime now = DateTime.Now;
                // An exact invariant parse rejects impossible dates such as "1990-02-31", years
                // without four digits and month codes that are not two digits. Any of these throws
                // and falls to the catch below.
                dateToCompare = DateTime.ParseExact(personaReturn.fechaNacimiento, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                // Blocks minors only when creating a new account (action "N") that is not a
                // dependent ("N"). A person whose 18th birthday is still after the current time is
                // refused.
                if (dateToCompare.AddYears(18) > now && App.entidadFiltrosAux.dependiente.Equals("N") && App.entidadFiltrosAux.accionActual.Equals("N"))
                {
                    valida = false;
                    alertDialogService.ShowDialogAsync("Mensaje", "Crear cuenta nueva no está permitido para menores de edad.", "Cerrar");
                    return valida;
                }
            }
            catch (Exception ex)
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Fecha incorrecta, vuelva a ingresar fecha de nacimiento.");
                return valida;
            }

            // fin validaciones fecha nac
            personaReturn.estadoCivil = App.nuevaPersona.estadoCivil;

            if (UtilesCommons.esVacio(personaReturn.nombres))
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese su nombre"); return valida;

            }
            if (UtilesCommons.esVacio(personaReturn.apellidopaterno))
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese apellido paterno"); return valida;
            }
            // The maternal surname is required only when `labelVisible` is true, that is, when the
            // document type is not "C".
            if (UtilesCommons.esVacio(personaReturn.apellidomaterno) && labelVisible)
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese apellido materno"); return valida;
            }
            // The full name uses the same two formats as `returnRegistra`. For example, paternal
            // "Paz", maternal "Rey" and names "Eva" give "Paz Rey, Eva", or "Paz, Eva" when
            // `labelVisible` is false.
            if (!labelVisible)
            {
                App.nuevaPersona.nombreCompleto = personaReturn.apellidopaterno.Trim() + ", " + personaReturn.nombres.Trim();
            }
            else
            {
                App.nuevaPersona.nombreCompleto = personaReturn.apellidopaterno.Trim() + " " + personaReturn.apellidomaterno.Trim() + ", " + personaReturn.nombres.Trim();
            }
            if (UtilesCommons.esVacio(personaReturn.sexo))
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Seleccione sexo"); return valida;
            }

            if (UtilesCommons.esVacio(personaReturn.estadoCivil))
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Seleccione estado civil"); return valida;
            }
            // `fechaNacimiento` was already set above, so this check acts as a last guard rather
            // than a new condition.
            if (UtilesCommons.esVacio(personaReturn.fechaNacimiento))
            {
                valida = false;
                AppPaciente.Core.Utilitarios.MessageNotification.ShowMessageWarning("Ingrese fecha Nacimiento"); return valida;
            }
            return valida; 
        }

        /// <summary>
        /// Builds the data to save from the bound object plus the sex and civil status held in
        /// `datosModificados`. The birth date comes from the `fechaNacimiento` set during
        /// validation.
        /// </summary>
        private async Task<PersonamastJson> returnRegistra(string accion, string bloque)
        {
            personamast = new PersonamastJson();
            personamast = (PersonamastJson)this.BindingContext;
            PersonamastJson retornoPersonamast = new PersonamastJson();
            PersonamastJson p = new PersonamastJson();
            // Update path: a new object gets only the fields needed for the personal-block update.
            // `string4`/`string5` are set to "APP"/"PERSONAL", and it is sent through
            // `updatePersona`, whose reply is returned for the caller to check `accion`.
            if (accion.Equals("U") && bloque.Equals("PERSONAL"))
            {

                p.persona = personamast.persona;
                p.nombres = personamast.nombres;
                p.flagAplicacion = "App";
                p.apellidomaterno = personamast.apellidomaterno ;
                p.apellidopaterno = personamast.apellidopaterno;                      
                p.sexo = datosModificados.sexo;
                p.estadoCivil = datosModificados.estadoCivil; 
                p.fechaNacimiento = personamast.fechaNacimiento;
                p.txtfechaNacimiento = personamast.fechaNacimiento.ToString();
                p.string4 = "APP";
                p.string5 = "PERSONAL";

                retornoPersonamast = await personamastServiceImpl.updatePersona(p);
                return retornoPersonamast;

            }
            else
            {
                // Otherwise the data goes into both parts of the shared
                // `App.personaParentescoDTO`, which must already hold non-null `objPersona` and
                // `objVwPerParentesco`. Later steps read from there.
                App.personaParentescoDTO.objPersona.persona = personamast.persona;
                App.personaParentescoDTO.objPersona.nombres = personamast.nombres;
                App.personaParentescoDTO.objPersona.flagAplicacion = "App";
                App.personaParentescoDTO.objPersona.apellidomaterno = personamast.apellidomaterno;
                App.personaParentescoDTO.objPersona.apellidopaterno = personamast.apellidopaterno;
                App.personaParentescoDTO.objPersona.sexo = datosModificados.sexo;
                App.personaParentescoDTO.objPersona.estadoCivil = datosModificados.estadoCivil;
                App.personaParentescoDTO.objPersona.fechaNacimiento = personamast.fechaNacimiento;
                App.personaParentescoDTO.objPersona.string4 = "APP";
                App.personaParentescoDTO.objPersona.string5 = "PERSONAL";
                if (!labelVisible)
                {
                  // `nombrecompleto` and `busqueda` get the same text, in the format chosen by
                  // `labelVisible` as in `validarFormulario`.
                  App.personaParentescoDTO.objPersona.nombrecompleto = personamast.apellidopaterno.Trim() + ", " + personamast.nombres.Trim();
                  App.personaParentescoDTO.objPersona.busqueda = personamast.apellidopaterno.Trim()+ ", " + personamast.nombres.Trim();
                }
                else
                {
                 App.personaParentescoDTO.objPersona.nombrecompleto = personamast.apellidopaterno.Trim() + " " +  personamast.apellidomaterno.Trim()+ ", " + personamast.nombres.Trim();
                 App.personaParentescoDTO.objPersona.busqueda =  personamast.apellidopaterno.Trim() + " " + personamast.apellidomaterno.Trim() + ", " + personamast.nombres.Trim();
                }
                App.personaParentescoDTO.objVwPerParentesco.persona = personamast.persona;
                App.personaParentescoDTO.objVwPerParentesco.nombres = personamast.nombres;
                App.personaParentescoDTO.objVwPerParentesco.apellidoMaterno = personamast.apellidomaterno;
                App.personaParentescoDTO.objVwPerParentesco.apellidoPaterno = personamast.apellidopaterno;
                App.personaParentescoDTO.objVwPerParentesco.sexo = datosModificados.sexo;
                App.personaParentescoDTO.objVwPerParentesco.estadoCivil = datosModificados.estadoCivil;
                App.personaParentescoDTO.objVwPerParentesco.fechaNacimiento = personamast.fechaNacimiento;
                App.personaParentescoDTO.objVwPerParentesco.string4 = "APP";
                App.personaParentescoDTO.objVwPerParentesco.string5 = "PERSONAL";
                if (!labelVisible)
                {
                   App.personaParentescoDTO.objVwPerParentesco.nombreCompleto = personamast.apellidopaterno.Trim() + ", " +  personamast.nombres.Trim();
                   App.personaParentescoDTO.objVwPerParentesco.busqueda = personamast.apellidopaterno.Trim() + ", " + personamast.nombres.Trim();
                }
                else
                {
                  App.personaParentescoDTO.objVwPerParentesco.nombreCompleto = personamast.apellidopaterno.Trim() + " " + personamast.apellidomaterno.Trim()+ ", " + personamast.nombres.Trim();
                  App.personaParentescoDTO.objVwPerParentesco.busqueda = personamast.apellidopaterno.Trim() + " " + personamast.apellidomaterno.Trim() + ", " + personamast.nombres.Trim();
                }
                // Only the person id is returned here. The caller does not use it.
                retornoPersonamast.persona = personamast.persona;
                return retornoPersonamast;

            }

        }
        /// <summary>
        /// Keeps the two sex checkboxes exclusive and records "M". Unchecking a box does not clear
        /// `datosModificados.sexo`.
        /// </summary>
        private void chkSexoM_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (cbSexoM.IsChecked)
            {
                cbSexoF.IsChecked = false;
                datosModificados.sexo = "M";
                
            }
        }

        /// <summary>
        /// Mirror of the M handler: records "F" and unchecks M.
        /// </summary>
        private void chkSexoF_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (cbSexoF.IsChecked)
            {
                datosModificados.sexo = "F";
                cbSexoM.IsChecked = false;

            }
        }  
    }
}
