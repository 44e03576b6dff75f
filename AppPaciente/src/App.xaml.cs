using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Clinica_Views.AlertDialogServiceHtml;
using AppPaciente.Clinica_Views.AlertDialogServiceIconHtml;
using AppPaciente.Clinica_Views.AlertDialogServicePDF;
using AppPaciente.Core.Clinica_Persistence.Domain;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public static PersonamastJson nuevaPersona = new PersonamastJson();
        public static PersonamastJson personoLogiadoActivo = new PersonamastJson();
        public static PersonamastJson nuevaPersonaEmpleada = new PersonamastJson();
        public static CwUsuarioJson usuarioActivo = new CwUsuarioJson();
        public static EntidadFiltros entidadFiltrosAux = new EntidadFiltros();
        public static PersonaParentescoDTO personaParentescoDTO = new PersonaParentescoDTO();
        public static VwHorarioMedicoFiltroJson filtroHorarioMedico = new VwHorarioMedicoFiltroJson();
        public static VwHorarioMedicoFiltroJson filtroHorarioMedicoSeleccion = new VwHorarioMedicoFiltroJson();
        public static VwHorarioMedicoFiltroJson filtroHorarioMedFavorSeleccion = new VwHorarioMedicoFiltroJson();
        public static VwCitaMedicaJson filtroCitaPagos = new VwCitaMedicaJson();
        public static string cbBusqueda;
        public static string img64Global;

        public App()
        {
            InitializeComponent();
            DependencyService.Register<IAlertDialogService, AlertDialogService>();
            DependencyService.Register<IAlertDialogServicePDF, AlertDialogServicePDF>();
            DependencyService.Register<IAlertDialogServiceHtml, AlertDialogServiceHtml>();
            DependencyService.Register<IAlertDialogServiceIconHtml, AlertDialogServiceIconHtml>();

            // Login keeps the session in Properties: IsLoggedIn and the logged-in person (UsuarioActivo).
            if (Properties.TryGetValue("IsLoggedIn", out var logueado) && (bool)logueado && Properties.TryGetValue("UsuarioActivo", out var usuario))
            {
                personoLogiadoActivo = JsonConvert.DeserializeObject<PersonamastJson>((string)usuario);
                MainPage = new NavigationPage(new AppPuente());
            }
            else
                MainPage = new NavigationPage(new Login());
        }
    }
}
