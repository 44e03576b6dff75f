/*
 * Lets a patient request password recovery: they pick a document type, type a digits-only document
 * number, and the form is checked before the request is sent through CwUsuarioServiceImpl. The
 * page binds a fresh PersonamastJson on each appearance and reads the entered values back from it
 * when validating and submitting. The chosen document type code is kept in the shared
 * App.nuevaPersona. On an "OK" reply the page shows the returned message and returns to the root
 * page; otherwise it shows the message and stays.
 */
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecuperarLogin : ContentPage
    {


        /// <summary>
        /// One-letter document type code taken from the picker's selection; reset to empty each
        /// time the page appears.
        /// </summary>
        public String textSelect { get; set; }
        private readonly IAlertDialogService alertDialogService;
        public CwUsuarioServiceImpl cwUsuarioServiceImpl;
        public RecuperarLogin()
        {
            InitializeComponent();
            cwUsuarioServiceImpl = new CwUsuarioServiceImpl();
            // Resolved through DependencyService, so each platform must register an
            // IAlertDialogService implementation.
            alertDialogService = DependencyService.Get<IAlertDialogService>();
        }
        // OnAppearing
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Binding a new object each time clears any values typed before the user left the
            // page.
            this.BindingContext = new PersonamastJson();

            try
            {
                textSelect = "";

                // Defaults the shared person to DNI with code "D", and selects the picker's first
                // entry to match.
                App.nuevaPersona.string1 = "DNI";
                App.nuevaPersona.tipoDocumento = "D";
                dllTipoDocumento.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
            }

        }
        // documento_TextChanged
        void documento_TextChanged(object sender, TextChangedEventArgs e)
        {

            string num = "";
            string patron = "";
            Entry control = (Entry)sender;

            num = usernameEntry.Text;

            // Only the last character is removed when the text is not all digits, e.g. "1234a"
            // becomes "1234". Setting control.Text raises TextChanged again, and that second pass
            // matches and stops.
            patron = @"^[0-9]*$";
            if (!Regex.IsMatch(num, patron))
            {
                num = num.Substring(0, num.Length - 1);
                control.Text = num;
            }

        }
        // OnDocumento_Change
        void OnDocumento_Change(object sender, EventArgs e)
        {

            // The cast assumes the sender is a Picker whose items are strings.
            string tipoDocumentoCompleto = (string)(sender as Picker).SelectedItem;

            textSelect = UtilesCommons.tipoDocumentoUnDigit(tipoDocumentoCompleto);

            App.nuevaPersona.tipoDocumento = textSelect;



        }
        // validarFormulario
        bool validarFormulario()
        {
            // Stops at the first failing check and shows one dialog for it, checked in order:
            // document type, document number, DNI length.
            bool respuesta = true;
            var persona = new PersonamastJson();
            persona = (PersonamastJson)BindingContext;

            if (UtilesCommons.esVacio(persona.string1))
            {
                respuesta = false;
                alertDialogService.ShowDialogAsync("Información", "Seleccione tipo documento", "Cerrar");
                return respuesta;
            }
            if (UtilesCommons.esVacio(usernameEntry.Text))
            {
                respuesta = false;

                alertDialogService.ShowDialogAsync("Información", "Ingrese número documento", "Cerrar");
                return respuesta;
            }
            // Applies only to type "D": "1234567" (7 digits) is rejected, "12345678" passes, and
            // other types skip the length check.
            if (App.nuevaPersona.tipoDocumento.Equals("D") && persona.documento.Length <= 8 && persona.documento.Length < 8)
            {
                respuesta = false;
                alertDialogService.ShowDialogAsync("Información", "DNI, Debe ingresar 8 digitos", "Cerrar");
                return respuesta;
            }

            return respuesta;
        }

        // OnLogin_AccesoClicked
        async void OnLogin_AccesoClicked(object sender, EventArgs e)
        {
            // The loading popup is shown before validation, so every exit path below hides it
            // again.
            popupLoadingView.IsVisible = true; // Mostrar el popup de carga
            activityIndicator.IsRunning = true;
            var respuestaUsuario = new CwUsuarioJson();
            var cwUsuario = new CwUsuarioJson();
            try
            {
                if (!validarFormulario())
                {
                    popupLoadingView.IsVisible = false; // Ocultar el popup de carga
                    activityIndicator.IsRunning = false;
                    return;
                }
                var persona = new PersonamastJson();
                persona = (PersonamastJson)BindingContext;
                // The document number is sent as the user and claveUsuario as the key.
                cwUsuario.usuario = persona.documento;
                cwUsuario.clave = persona.claveUsuario;
                respuestaUsuario = await cwUsuarioServiceImpl.recuperarContrasena(cwUsuario);
                // A null reply is reported as wrong credentials; otherwise the server's estado
                // text is shown, and string1 equal to "OK" sends the user back to the root page.
                if ( respuestaUsuario != null)
                {
                    if (respuestaUsuario.string1.Equals("OK"))
                    {
                        alertDialogService.ShowDialogAsync("Información", respuestaUsuario.estado, "Cerrar");
                        // The dialog is not awaited, so navigation goes ahead while the dialog is
                        // open.
                        await Navigation.PopToRootAsync();
                    }
                    else
                    {
                        alertDialogService.ShowDialogAsync("Información", respuestaUsuario.estado, "Cerrar");
                    }
                       
                }
                else
                {
                    popupLoadingView.IsVisible = false; // Ocultar el popup de carga
                    activityIndicator.IsRunning = false;
                    alertDialogService.ShowDialogAsync("Información", "Usuario o contraseña incorrecta", "Cerrar");
                }

                popupLoadingView.IsVisible = false; // Ocultar el popup de carga
                activityIndicator.IsRunning = false;
            }
            catch (Exception ex)
            {
                popupLoadingView.IsVisible = false; // Ocultar el popup de carga
                activityIndicator.IsRunning = false;
                alertDialogService.ShowDialogAsync("Información", "No se pudo recuperar la contraseña, intente nuevamente", "Cerrar");
            }



        }
        // OnCancelar_AccesoClicked
        async void OnCancelar_AccesoClicked(object sender, EventArgs e)
        {
            // Cancelling returns to the root page without sending anything.
            await Navigation.PopToRootAsync();
        }






    }
}
