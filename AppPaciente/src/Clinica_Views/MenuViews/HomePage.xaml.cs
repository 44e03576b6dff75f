/*
 * Home screen of the patient app, shown after login. Each time it appears it asks BaseAppValidar
 * whether an update is pending. If one is, or loading fails with a message containing "expirado.",
 * it shows a dialog, clears the session and swaps the root for a Login page. Otherwise it greets
 * the logged-in person and loads document types and relative types into public properties. Tab
 * handlers push other pages behind the dobleclick flag, which OnAppearing resets; the remaining
 * handlers use Plugin.Media for the camera and gallery and Xamarin.Essentials for the browser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Core.Clinica_Business.Service;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.CyleTro;
using AppPaciente.Miscelaneos;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Plugin.Media.Abstractions;
using AppPaciente.Core.Clinica_Persistence.Domain;

namespace AppPaciente.Clinica_Views.MenuViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        #region CAMPOS PRIVADOS
        /// <summary>
        /// Performs the update check at the start of every OnAppearing.
        /// </summary>
        private readonly BaseAppValidar appValidar;
        /// <summary>
        /// Set by a tab handler when it pushes a page, so a second quick tap does not push a
        /// duplicate; OnAppearing clears it when the user comes back to this page.
        /// </summary>
        private bool dobleclick;
        #endregion
        #region PROPIEDADES PUBLICAS
        public PersonamastServiceImpl personamastServiceImpl;
        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;
        public List<VwTablamaestrodetalleJson> objListtipoParientes { get; set; }
        public TablaMiscelaniosServiceImpl tablaMiscelaniosServiceImpl;
        public List<Documentos> tipoDocumento { get; set; }
        public string textSelect { get; set; }
        private readonly IAlertDialogService alertDialogService;
        /// <summary>
        /// Guards the logout closure queued on the main thread so the stack cleanup and root swap
        /// run once per queued request.
        /// </summary>
        public bool isActionExecuted = false;
        #endregion
        #region CONSTRUCTOR
        public HomePage()
        {
            InitializeComponent();
            appValidar = new BaseAppValidar();

            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            personamastServiceImpl = new PersonamastServiceImpl();
            tablaMiscelaniosServiceImpl = new TablaMiscelaniosServiceImpl();
            alertDialogService = DependencyService.Get<IAlertDialogService>();
            // Replaces the shared static filter object on App whenever a new HomePage is built, so
            // filters from an earlier session start fresh.
            App.entidadFiltrosAux = new EntidadFiltros();
        }
        #endregion

        #region Eventos del Ciclo de vida de la pagina
        /// <summary>
        /// Runs every time the page becomes visible, including on return from pages pushed by the
        /// tab handlers.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            bool bandera =await appValidar.VerificarActualizacion();
           
            try
            {
                if (bandera == true)
                {
                    alertDialogService.ShowDialogAsync("Información", "Se detectó una nueva actualización. Por favor actualice la aplicación.", "Cerrar");
                    // Page removal and replacing MainPage touch the UI, so the logout sequence is
                    // queued on the main thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (!isActionExecuted)
                        {
                            isActionExecuted = true;

                            // The stack is copied with ToList before pages are removed, so the
                            // collection being enumerated is not modified during the loop.
                            foreach (var page in this.Navigation.NavigationStack.ToList())
                            {
                                // The current page stays in the stack; it is dropped as a whole
                                // when MainPage is replaced below.
                                if (page != this)
                                {
                                    this.Navigation.RemovePage(page);
                                }
                            }

                            // Marking the user logged out and removing the token, then saving,
                            // makes the logout persist in the application properties.
                            Application.Current.Properties["IsLoggedIn"] = false;
                            Application.Current.Properties.Remove("token");
                            await Application.Current.SavePropertiesAsync();
                            Application.Current.MainPage = new NavigationPage(new Login());
                        }
                        
                    });
                    isActionExecuted = false;
                    return;
                }

                isActionExecuted = false;
                dobleclick = false;

                DateTime.Now.ToString("hh:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                DateTime.Now.ToString("hh:mm:ss", new System.Globalization.CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                // Requires App.personoLogiadoActivo to be set by the login flow; if it were null,
                // the catch below would show the generic load error.
                txtNombre.Text = "Sr(a) " + App.personoLogiadoActivo.nombrecompleto.Trim();
                // Any exception from the service calls reaches the catch below, which chooses
                // between the expired-session path and the generic message.
                await funcionApearing();

            }
            catch (System.Exception o)
            {
                // Expiry is detected only by text: a message containing "expirado." triggers the
                // same logout sequence as the update path, and any other error just shows a
                // dialog.
                if (o.Message.Contains("expirado."))
                {
                    alertDialogService.ShowDialogAsync("Información", "Sesión Expirada, vuelva a iniciar sesión.", "Cerrar");
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (!isActionExecuted)
                        {
                            isActionExecuted = true;

                            foreach (var page in this.Navigation.NavigationStack.ToList())
                            {
                                if (page != this)
                                {
                                    this.Navigation.RemovePage(page);
                                }
                            }

                            Application.Current.Properties["IsLoggedIn"] = false;
                            Application.Current.Properties.Remove("token");
                            await Application.Current.SavePropertiesAsync();
                            Application.Current.MainPage = new NavigationPage(new Login());
                        }

                    });
                    isActionExecuted = false;
                    return;
                }
                alertDialogService.ShowDialogAsync("Información", "Ocurrió un error al cargar la información.", "Cerrar");
            }
            
        }

        /// <summary>
        /// Fills tipoDocumento and objListtipoParientes for later use by this page; the two service
        /// calls run one after the other.
        /// </summary>
        private async Task funcionApearing()
        {

            Documentos entidadFiltroPac = new Documentos();
            var objPaciente = new PersonamastJson();
            var objFiltro = new VwTablamaestrodetalleJson();


            try
            {
                // An empty Documentos instance is passed as the filter.
                tipoDocumento = await personamastServiceImpl.tipoDocumentos(entidadFiltroPac);
 
                textSelect = "";

                // Codes listed here are excluded, so the titular type "TP_TITU" is left out of the
                // relative types.
                string[] listaCodigos = new string[] { "TP_TITU" };

                // The filter names the master table "TIPOPARIENTID", status 2, and removes rows
                // whose "codigo" attribute appears in listStringNotIn.
                objFiltro.codigoTabla = "TIPOPARIENTID";
                objFiltro.estadoMaestroDet = 2;
                objFiltro.atributoListNotIn = "codigo";
                objFiltro.listStringNotIn = listaCodigos;


                objListtipoParientes = await tablaMiscelaniosServiceImpl.listaTipoParientes(objFiltro);
            }
            catch (Exception ex)
            {
                // Rethrows so OnAppearing decides how to report the failure.
                throw;
            }
        }
        #endregion

        #region EVENTOS DE CLICK
        /// <summary>
        /// Opens CitasSucursal with false as its argument.
        /// </summary>
        private void OnTabAgendarCita(object sender, System.EventArgs e)
        {

            if (!dobleclick)
            {
                dobleclick = true;
                Navigation.PushAsync(new CitasSucursal(false));
            }
            else
            {
                dobleclick = true;

            }
        }
        /// <summary>
        /// Builds a file name from today's date as yyyyMMdd plus a random number. Example: with
        /// month 3 and day 7, month and day are padded to "03" and "07", and r.Next gets a bound of
        /// year + 3 + 7, so the suffix is an integer from 0 up to that sum minus one.
        /// </summary>
        public String codigoGen()
        {
            DateTime fecha = DateTime.Now;

            Random r = new Random();
            string anio = fecha.Year.ToString();
            string meses = fecha.Month.ToString().PadLeft(2, '0');
            string dias = fecha.Day.ToString().PadLeft(2, '0');
            string codigoGen = (anio + meses + dias) + r.Next(fecha.Year + fecha.Month + fecha.Day).ToString();
            return codigoGen;
        }
        /// <summary>
        /// Takes a photo with the device camera and saves it under the "Royal" directory, named by
        /// codigoGen, and to the album as well.
        /// </summary>
        private async void OnTirarFoto(object sender, System.EventArgs e)
        {
            // Plugin.Media must be initialized before its capability flags are read.
            await CrossMedia.Current.Initialize();
            // Both photo-capture support and an available camera are required; otherwise a message
            // is shown and nothing is captured.
            if (!CrossMedia.Current.IsTakePhotoSupported || !CrossMedia.Current.IsCameraAvailable)
            {
                await DisplayAlert("Ops", "Nenhuma câmera detectada.", "OK");
                return;
            }
            else
            {
                var media = CrossMedia.Current;
                var options = new StoreCameraMediaOptions
                {
                    PhotoSize = PhotoSize.Medium,
                    MaxWidthHeight = 30,
                    Directory = "Royal",
                    Name = codigoGen() + ".jpg",
                    SaveToAlbum = true
                };
                var file = await media.TakePhotoAsync(options);
            }
        }


        /// <summary>
        /// Lets the user pick an existing photo from the gallery at medium size.
        /// </summary>
        private async void EscolherFoto(object sender, System.EventArgs e)
        {
            await CrossMedia.Current.Initialize();
            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                await DisplayAlert("Ops", "Galeria de fotos não suportada.", "OK");
                return;
            }
            var options = new PickMediaOptions
            {
                PhotoSize = PhotoSize.Medium
            };
            var file = await CrossMedia.Current.PickPhotoAsync(options);
            // No file is read when the picker returns nothing.
            if (file != null)
            {
                var base64 = Convert.ToBase64String(File.ReadAllBytes(file.Path));
                Console.WriteLine("Base 64 Encoded File : {0}", base64);
                var bytes = Convert.FromBase64String(base64);
                byte[] bytes1;
                using (var stream = file.GetStream())
                    bytes1 = new byte[stream.Length];
                var base641 = Convert.ToBase64String(bytes1);
                file.Dispose();
            }
        }

        private void OnTabMisCitas(object sender, System.EventArgs e)
        {
            if (!dobleclick)
            {
                dobleclick = true;
                Navigation.PushAsync(new MisCitasHistorial());
            }
            else
            {
                dobleclick = true;
            }
        }

        /// <summary>
        /// Unlike the other tab handlers, this one awaits the push and ignores any exception it
        /// throws.
        /// </summary>
        private async void OnTabMisCuentas(object sender, System.EventArgs e)
        {
            if (!dobleclick)
            {
                try
                {
                    dobleclick = true;
                    await Navigation.PushAsync(new MisCuentasParientes());
                }
                catch (Exception)
                {
                }
            }
            else
            {
                dobleclick = false;
            }
        }
        private void OnTabFavoritos(object sender, System.EventArgs e)
        {
            if (!dobleclick)
            {
                dobleclick = true;
                Navigation.PushAsync(new MisMedicosFavoritos());
            }
            else
            {
                dobleclick = true;
            }
        }

        #endregion
        #region Logica de Eventos BASE
        private Uri uri;

        /// <summary>
        /// Opens the given address in the system-preferred browser; a null argument falls back to a
        /// fixed default address, and any exception from the launch is ignored.
        /// </summary>
        public async void OpenBrowser(Uri uri)
        {
            try
            {
                uri = uri ?? new Uri("http://xamarin.com");
                await Browser.OpenAsync(uri, new BrowserLaunchOptions
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show,
                    PreferredToolbarColor = System.Drawing.Color.Black,
                    PreferredControlColor = System.Drawing.Color.DeepPink
                });

            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
