/*
 * Runs the patient login screen. The user picks a document type and enters a document number and
 * password, which are checked locally and then sent to CwUsuarioServiceImpl for authentication. On
 * an "OK" status the person record is fetched through PersonamastServiceImpl and its document type
 * is compared with the selection. The result is copied into the shared App.personoLogiadoActivo,
 * stored in Application.Current.Properties, and the app moves to MainPage. The constructor resets
 * the App-wide objects that the login, registration and recovery pages share, so this page must be
 * built before those handlers read them.
 */
using AppPaciente.Clinica_Views.MenuViews;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using Newtonsoft.Json;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Clinica_Views.Maestros;
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Clinica_Views.AlertDialogServicePDF;

namespace AppPaciente
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        public PersonamastServiceImpl _personamastServiceImpl;
        public CwUsuarioServiceImpl cwUsuarioServiceImpl;

        private readonly IAlertDialogService alertDialogService;

        private readonly IAlertDialogServicePDF alertDialogServicePDF;

        public List<Documentos> tipoDocumento { get; set; }
        public string textSelect { get; set; }

        /// <summary>
        /// Replaces every shared App object with a fresh instance so values left by an earlier
        /// session or registration do not leak into this one. The login handler later reads
        /// documento, claveUsuario and string1 from the new BindingContext.
        /// </summary>
        public Login()
        {
            InitializeComponent();
            _personamastServiceImpl = new PersonamastServiceImpl();
            cwUsuarioServiceImpl = new CwUsuarioServiceImpl();
            App.nuevaPersona = new PersonamastJson();
            App.usuarioActivo = new CwUsuarioJson();
            App.personoLogiadoActivo = new PersonamastJson();
            this.BindingContext = new PersonamastJson();
            App.entidadFiltrosAux = new EntidadFiltros();
            App.personaParentescoDTO = new PersonaParentescoDTO();
            alertDialogService = DependencyService.Get<IAlertDialogService>();
            alertDialogServicePDF = DependencyService.Get<IAlertDialogServicePDF>();
        }

        /// <summary>
        /// Runs each time the page is shown, so the document type is reset to DNI on every return
        /// to this screen. Any exception here is swallowed, and the page still shows.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                textSelect = "";
                App.nuevaPersona.string1 = "DNI";
                App.nuevaPersona.tipoDocumento = "D";
                // Setting the index can raise OnDocumento_Change, which overwrites tipoDocumento
                // from the selected picker item.
                dllTipoDocumento.SelectedIndex = 0;
            }
            catch (Exception e)
            {

            }



        }

        /// <summary>
        /// Shows the loading overlay for the whole attempt. Every exit path hides it again, whether
        /// it is a validation failure, a status message, or an exception.
        /// </summary>
        async void OnLogin_AccesoClicked(object sender, EventArgs e)
        {
            popupLoadingView.IsVisible = true;
            activityIndicator.IsRunning = true;
            var usuarioActivo = new CwUsuarioJson();
            try
            {
                // validarFormulario shows its own dialog on failure, so this branch only hides the
                // loader.
                if (!validarFormulario())
                {
                    popupLoadingView.IsVisible = false;
                    activityIndicator.IsRunning = false;
                    return;
                }

                PersonamastJson validarPersona = new PersonamastJson();

                validarPersona = (PersonamastJson)this.BindingContext;

                usuarioActivo.usuario = validarPersona.documento;
                usuarioActivo.clave = validarPersona.claveUsuario;

                // Replaces the shared user with the service result. A null result, or a persona of
                // 0 or less, is treated as wrong credentials.
                App.usuarioActivo = await cwUsuarioServiceImpl.autenticarUsuarioToken(usuarioActivo);

                if (App.usuarioActivo != null && App.usuarioActivo.persona > 0)
                {
                    // string1 carries the server status: "OK" means success, and any other text is
                    // a message for the user.
                    if (App.usuarioActivo.string1.Equals("OK"))
                    {
                        PersonamastJson personamastJson = new PersonamastJson();
                        PersonamastJson resPersonamastJson = new PersonamastJson();

                        personamastJson.documentoIdentidad = App.usuarioActivo.usuario;
                        personamastJson.persona = App.usuarioActivo.persona;

                        // If no person record comes back, the document-type check is skipped and
                        // the session is built only from the authenticated user's data.
                        resPersonamastJson = await _personamastServiceImpl.personaBuscar(personamastJson);

                        if(resPersonamastJson != null) {
                            App.personoLogiadoActivo.correoElectronico = resPersonamastJson.correoElectronico?.Trim();
                            App.personoLogiadoActivo.apellidomaterno = resPersonamastJson.apellidomaterno?.Trim();
                            App.personoLogiadoActivo.apellidopaterno = resPersonamastJson.apellidopaterno.Trim();
                            // Converts the selected picker label to the short code held in the
                            // stored record's tipoDocumentoIdentidad, so a correct number under
                            // the wrong type is rejected.
                            string tipoDocumento = UtilesCommons.tipoDocumentoUnDigit(validarPersona.string1);
                            App.personoLogiadoActivo.nombres = App.usuarioActivo.nombre.Trim();
                            if (!tipoDocumento.Equals(resPersonamastJson.tipoDocumentoIdentidad.Trim()))
                            {
                                alertDialogService.ShowDialogAsync("Información", "Tipo documento incorrecto", "Cerrar");
                                popupLoadingView.IsVisible = false;
                                activityIndicator.IsRunning = false;
                                return;
                            }
                            App.personoLogiadoActivo.correoElectronico = resPersonamastJson.correoElectronico;
                        }

                        App.personoLogiadoActivo.nombrecompleto = App.usuarioActivo.nombre;
                        App.personoLogiadoActivo.persona = App.usuarioActivo.persona;
                        App.personoLogiadoActivo.documento = App.usuarioActivo.usuario;
                        // Cleared before serialization so the password is not written into the
                        // persisted UsuarioActivo JSON.
                        App.personoLogiadoActivo.claveUsuario = null;



                        Application.Current.Properties["porLogin"] = true;

                        Application.Current.Properties["IsLoggedIn"] = true;
                        string jsonString = JsonConvert.SerializeObject(App.personoLogiadoActivo);
                        Application.Current.Properties["UsuarioActivo"] = jsonString;

                        // Writes the properties to storage so the login flags and user JSON
                        // survive an app restart.
                        await Application.Current.SavePropertiesAsync();
                        Constants.isUserLoggedIn = true;
                        // The token-bearing user object is dropped once its data has been copied
                        // into personoLogiadoActivo.
                        App.usuarioActivo = null;
                        await Navigation.PushAsync(new MainPage());
                    }
                    else
                    {
                        // Only this exact server message forces a password renewal. Whichever
                        // button is pressed, the user is taken to RecuperarLogin.
                        if(App.usuarioActivo.string1 == "Hemos renovado nuestra app y web de citas, por favor actualice su contraseña") {
                            popupLoadingView.IsVisible = false;
                            activityIndicator.IsRunning = false;
                            bool res = await alertDialogService.
                                ShowDialogConfirmationAsync("Información", App.usuarioActivo.string1, "Cerrar", "Ok");

                            if (res)
                            {
                                await Navigation.PushAsync(new RecuperarLogin());
                                return;
                            }
                            await Navigation.PushAsync(new RecuperarLogin());
                            return;
                        } else { 
                            // Any other non-OK status text is shown to the user unchanged.
                            popupLoadingView.IsVisible = false;
                        activityIndicator.IsRunning = false;
                        alertDialogService.ShowDialogAsync("Información", App.usuarioActivo.string1, "Cerrar");
                        return;
                        }
                    }
                }
                else
                {
                    popupLoadingView.IsVisible = false;
                    activityIndicator.IsRunning = false;
                    alertDialogService.ShowDialogAsync("Información", "Usuario o contraseña incorrecta", "Cerrar");
                    return;
                }
                // Reached only by the successful path, after MainPage has been pushed.
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
            catch (Exception ex)
            {
                // Service or navigation failures end up here, and the exception message is shown
                // as is.
                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;
                alertDialogService.ShowDialogAsync("Información", ex.Message, "Cerrar");
            }
        }


        /// <summary>
        /// Checks run in order, and the first failure shows its dialog and returns false. The
        /// document type comes from the bound string1, while the number and password are read from
        /// the entries' Text. For type "D", "1234567" (7 characters) fails, "12345678" passes, and
        /// longer values also pass this check.
        /// </summary>
        private bool validarFormulario()
        {
            bool val = true;
            PersonamastJson validarPersona = new PersonamastJson();

            validarPersona = (PersonamastJson)this.BindingContext;

            if (UtilesCommons.esVacio(validarPersona.string1))
            {
                val = false;
                alertDialogService.ShowDialogAsync("Información", "Seleccione tipo documento", "Cerrar");
                return val;
            }

            if (UtilesCommons.esVacio(usernameEntry.Text))
            {
                val = false;
                alertDialogService.ShowDialogAsync("Información", "Ingrese número de documento", "Cerrar");
                return val;
            }

            if (UtilesCommons.esVacio(passwordEntry.Text))
            {
                val = false;
                alertDialogService.ShowDialogAsync("Información", "Ingrese su contraseña", "Cerrar");
                return val;
            }

            if (App.nuevaPersona.tipoDocumento.Equals("D")
                && validarPersona.documento.Length <= 8 && validarPersona.documento.Length < 8)
            {
                val = false;
                alertDialogService.ShowDialogAsync("Información", "DNI, Debe ingresar 8 digitos", "Cerrar");
                return val;
            }

            return val;
        }


        /// <summary>
        /// Pops whichever page is on top of the application's main navigation stack.
        /// </summary>
        private async void OnCancelarButtonClickedAsync(object sender, EventArgs e)
        {
            await Application.Current.MainPage.Navigation.PopAsync();
        }

        private async void OnRecordarButtonClicked(object sender, EventArgs e)
        {
        }

        void usernameEntry_Completed(object sender, EventArgs e)
        {
            usernameEntry.Focus();
        }

        /// <summary>
        /// Opens the password recovery page directly, without checking any form fields.
        /// </summary>
        private async void OnRecuperarButtonClicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new RecuperarLogin());
        }

        /// <summary>
        /// The PDF dialog service opens the terms document with an empty title.
        /// </summary>
        private async void OnTerminosCondBtnClicked(object sender, EventArgs e)
        {
            string url = "";
            string titulo = "";
            url = "https://www.portal-citas.example/store-imagenes/files/TE%CC%81RMINOS%20Y%20CONDICIONES%20DEL%20USO%20DE%20LA%20APP%20Web%20de%20citas%20-%202022%20-%20v3.pdf";

            await alertDialogServicePDF.ShowDialogAsync(titulo, url, "Cerrar");

        }

        /// <summary>
        /// Fills the shared filter and relationship DTO with fixed values before pushing the
        /// registration page, which reads them from App.
        /// </summary>
        private async void OnRegistroButtonClicked(object sender, EventArgs e)
        {
            App.entidadFiltrosAux.tipoProcesoPersona = "PERSONA";
            App.entidadFiltrosAux.bloquePersona = "TODOS";
            App.entidadFiltrosAux.accionActual = "N";
            App.entidadFiltrosAux.dependiente = "N";
            //Parentesco
            App.personaParentescoDTO.objVwPerParentesco.tipoparentesco= "TP_TITU";
            App.personaParentescoDTO.objVwPerParentesco.generarusuario = "S"; 

            await Navigation.PushAsync(new PersonaRegistra("", false));
        }

        /// <summary>
        /// Stores the picker's short code in App.nuevaPersona.tipoDocumento, which the 8-digit DNI
        /// rule in validarFormulario checks.
        /// </summary>
        void OnDocumento_Change(object sender, EventArgs e)
        {
            string item = (string)(sender as Picker).SelectedItem;
            textSelect = UtilesCommons.tipoDocumentoUnDigit(item);

            App.nuevaPersona.tipoDocumento = textSelect;

        }


        /// <summary>
        /// Allows only digits in the document number. "1234a" fails the pattern and is cut to
        /// "1234". Assigning Text raises TextChanged again, so the check repeats on the shortened
        /// text until it matches.
        /// </summary>
        void documento_TextChanged(object sender, TextChangedEventArgs e)
        {
            string text = "";
            string pattern = "";

            Entry switchCell = (Entry)sender;

            text = usernameEntry.Text;
            pattern = @"^[0-9]*$";

            if (!System.Text.RegularExpressions.Regex.IsMatch(text, pattern))
            {
                text = text.Substring(0, text.Length - 1);
                switchCell.Text = text;
            }
            
        }

        private async void OnRegistroAcciones(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Prueba());
        }

        /// <summary>
        /// Toggles password masking and swaps the eye icon to match the new state.
        /// </summary>
        private void OnImagenVer(object sender, EventArgs e)
        {
            passwordEntry.IsPassword = !passwordEntry.IsPassword;
            if (!passwordEntry.IsPassword)
            {
                verImagen.Source = "hidde.jpg";
            }
            else
            {
                verImagen.Source = "ver.jpg";
            }
        }
    }
}
