using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.IO;
using Plugin.Media;
using Plugin.Media.Abstractions;
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Clinica_Views.Maestros;

namespace AppPaciente.Miscelaneos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisCuentasParientes : ContentPage
    {
        public CwPersonaParentescoServiceImpl cwPersonaParentescoServiceImpl;
        public PersonamastServiceImpl personamastServiceImpl;
        private VwCwPersonaParentescoJson previousItem;
        private VwCwPersonaParentescoJson currentItem;
        private int previousItemPosition;
        private int currentItemPosition;
        public List<VwCwPersonaParentescoJson> listarParientes { get; set; }
        public VwCwPersonaParentescoJson personaSeleccion { get; set; }
        public int Position { get; set; }

        public Boolean imgBasura = true;

        private readonly IAlertDialogService alertDialogService;

        public MisCuentasParientes()
        {
            InitializeComponent();

            BindingContext = this;
            cwPersonaParentescoServiceImpl = new CwPersonaParentescoServiceImpl();
            personamastServiceImpl = new PersonamastServiceImpl();
            personaSeleccion = new VwCwPersonaParentescoJson();

            alertDialogService = DependencyService.Get<IAlertDialogService>();
        }

        #region Carousel Populate and Event

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                await listaParientes();
            }catch(Exception e)
            {
                MessageNotification.ShowMessageWarning(e.Message);
            }
        }

        private async System.Threading.Tasks.Task listaParientes()
        {
            App.personaParentescoDTO = new PersonaParentescoDTO();

            VwCwPersonaParentescoEnvio objPersonasParentescoEnvio = new VwCwPersonaParentescoEnvio();
            listarParientes = new List<VwCwPersonaParentescoJson>();
            objPersonasParentescoEnvio.personapariente = App.personoLogiadoActivo.persona;
            objPersonasParentescoEnvio.estadoParentesco = "A";
            objPersonasParentescoEnvio.atributoListNotIn = "tipoparentesco";


            listarParientes = await cwPersonaParentescoServiceImpl.listar(objPersonasParentescoEnvio);

            listadoPaciente.ItemsSource = listarParientes;

            if (listarParientes.Count() == 1)
            {
                listadoPaciente.IsSwipeEnabled = false;
            }
            else
            {
                listadoPaciente.IsSwipeEnabled = true;
            }

            currentItem = listarParientes.Skip(0).FirstOrDefault();
            OnPropertyChanged("CurrentItem");

            Position = 0;

            OnPropertyChanged("Position");


            UpdateLabels();
        }

        private async void cargaInicialPaciente()
        {
            VwCwPersonaParentescoEnvio objPersonasParentescoEnvio = new VwCwPersonaParentescoEnvio();

            objPersonasParentescoEnvio.personapariente = App.personoLogiadoActivo.persona;
            objPersonasParentescoEnvio.estadoParentesco = "A";
            objPersonasParentescoEnvio.atributoListNotIn = "tipoparentesco";

            listarParientes = await cwPersonaParentescoServiceImpl.listar(objPersonasParentescoEnvio);

            listarParientes.Reverse();

            listadoPaciente.ItemsSource = listarParientes;


            if (listarParientes.Count() == 1)
            {
                listadoPaciente.IsSwipeEnabled = false;
            }
            else
            {
                listadoPaciente.IsSwipeEnabled = true;
            }

            currentItem = listarParientes.Skip(0).FirstOrDefault();
            OnPropertyChanged("CurrentItem");

            Position = 0;

            OnPropertyChanged("Position");


            UpdateLabels();
        }

        void OnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            previousItem = e.PreviousItem as VwCwPersonaParentescoJson;
            currentItem = e.CurrentItem as VwCwPersonaParentescoJson;
            UpdateLabels();
        }

        void OnPositionChanged(object sender, PositionChangedEventArgs e)
        {
            previousItemPosition = e.PreviousPosition;
            currentItemPosition = e.CurrentPosition;
            personaSeleccion = currentItem;

            if (personaSeleccion.tipoparentesco.Equals("TP_TITU"))
            {
                imgBasura = false;
            }
            else
            {
                imgBasura = true;
            }

            UpdateLabels();
        }


        void UpdateLabels()
        {

            if (currentItem != null)
            {
                #region Variables

                App.personaParentescoDTO.objVwPerParentesco = currentItem;
                App.entidadFiltrosAux.persona = currentItem.persona;

                #endregion


                lbTipoDocumento.Text = traeDocumento(currentItem?.tipoDocumento.Trim() ?? "");
                lbDocumento.Text = currentItem?.documento ?? "";
                lbTelefonos.Text = currentItem?.celular ?? "";
                lbCorreo.Text = currentItem?.correoElectronico ?? "";
                lbContrasena.Text = currentItem?.claveUsuario ?? "";
                lbNombres.Text = currentItem?.nombres ?? "";
                lbApellidoPaterno.Text = currentItem?.apellidoPaterno ?? "";
                lbApellidoMaterno.Text = currentItem?.apellidoMaterno ?? "";

                lbSexo.Text = traeEstadoSexo(currentItem?.sexo.Trim() ?? "");
                lbEstadoCivil.Text = traeEstadoCivil(currentItem?.estadoCivil.Trim() ?? "");

                lbNacimiento.Text = currentItem?.string1 ?? "";
                lbPais.Text = currentItem?.txtPais ?? "";
                lbDepartamento.Text = currentItem?.txtDepartamento ?? "";
                lbProvincia.Text = currentItem?.txtProvincia ?? "";
                lbDistrito.Text = currentItem?.txtDistrito ?? "";
                lbDireccion.Text = currentItem?.direccion ?? "";
            }

           
        }

        #endregion

        #region Codigo Foto

        void OnFrameTapped(object sender, EventArgs e)
        {

        }

        async void OnTirarFoto(object sender, EventArgs e)
        {

            await CrossMedia.Current.Initialize();

            try
            {
                if (!CrossMedia.Current.IsTakePhotoSupported || !CrossMedia.Current.IsCameraAvailable)
                {
                    await DisplayAlert("Ops", "Nenhuma câmera detectada.", "OK");
                    return;
                }

                var mediaOptions = new StoreCameraMediaOptions
                {
                    PhotoSize = PhotoSize.Medium,
                    MaxWidthHeight = 30,
                    Directory = "Royal",
                    Name = codigoGen() + ".jpg",
                    SaveToAlbum = true
                };

                var file = await CrossMedia.Current.TakePhotoAsync(mediaOptions);

                if (file != null)
                {
                    var base64 = Convert.ToBase64String(File.ReadAllBytes(file.Path));
                    Console.WriteLine("Base 64 Encoded File : {0}", base64);

                    byte[] fileBytes = Convert.FromBase64String(base64);
                    string base64String = Convert.ToBase64String(new byte[file.GetStream().Length]);

                        //actualizar la Imagen

                        PersonamastJson personaMast2 = new PersonamastJson();
                        personaMast2.persona = App.entidadFiltrosAux.persona;
                        personaMast2.imgBase64 = base64;

                        personaMast2.string4 = "APP";
                        personaMast2.string5 = "FOTO";

                        PersonamastJson personaMast = new PersonamastJson();

                        await personamastServiceImpl.updatePersona(personaMast2);
                        cargaInicialPaciente();

                }

                var image = ImageSource.FromStream(() =>
                {
                    var stream = file.GetStream();
                    file.Dispose();
                    return stream;
                });


            }
            catch (Exception ex)
            {
                await Navigation.PopToRootAsync();

            }

        }

        public string codigoGen()
        {
            DateTime now = DateTime.Now;
            Random rm = new Random();
            string codigo;
            string year = now.Year.ToString();
            string months = now.Month.ToString().PadLeft(2, '0');
            string days = now.Day.ToString().PadLeft(2, '0');
            codigo = year + months + days + rm.Next(now.Year + now.Month + now.Day);
            return codigo;
        }

        async void EscolherFoto(object sender, EventArgs e)
        {

            await CrossMedia.Current.Initialize();


            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                await DisplayAlert("Ops", "Galeria de fotos não suportada.", "OK");
                return;
            }

            var file = await CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions()
            {
                PhotoSize = Plugin.Media.Abstractions.PhotoSize.Medium
            });




            if (file == null)
                return;

            if (file != null)
            {
                var base64 = Convert.ToBase64String(File.ReadAllBytes(file.Path));
                Console.WriteLine("Base 64 Encoded File : {0}", base64);

                byte[] fileBytes = Convert.FromBase64String(base64);
                string base64String = Convert.ToBase64String(new byte[file.GetStream().Length]);

                //actualizar la Imagen

                PersonamastJson personaMast2 = new PersonamastJson();
                personaMast2.persona = App.entidadFiltrosAux.persona;
                personaMast2.imgBase64 = base64;

                personaMast2.string4 = "APP";
                personaMast2.string5 = "FOTO";

                PersonamastJson personaMast = new PersonamastJson();

                await personamastServiceImpl.updatePersona(personaMast2);
            }




            ImageSource.FromStream(() =>
            {
                var stream = file.GetStream();
                file.Dispose();
                return stream;
            });
        }

        #endregion

        #region Eventos del Formulario 

        async void OnEnviarFormCuenta(object sender, EventArgs e)
        {
            #region Variables

            App.entidadFiltrosAux.tipoProcesoPersona = "PERSONA";
            App.entidadFiltrosAux.accionActual = "U";
            App.entidadFiltrosAux.bloquePersona = "CUENTA";
            App.entidadFiltrosAux.dependiente = "N";

            App.personaParentescoDTO.objVwPerParentesco.generarusuario = "N";

            #endregion

            await Navigation.PushAsync(new PersonaRegistra("Editar Perfil", true));
        }

        void OnEnviarFormPersonal(object sender, EventArgs e)
        {
            #region Variables

            App.entidadFiltrosAux.tipoProcesoPersona = "PERSONA";
            App.entidadFiltrosAux.accionActual = "U";
            App.entidadFiltrosAux.bloquePersona = "PERSONAL";
            App.entidadFiltrosAux.dependiente = "N";

            App.personaParentescoDTO.objVwPerParentesco.generarusuario = "N";

            #endregion

            Navigation.PushAsync(new AppPaciente.Maestros.PersonaRegistraDos());

        }

        async void OnEnviarFormUbicacion(object sender, EventArgs e)
        {
            #region Variables

            App.entidadFiltrosAux.tipoProcesoPersona = "PERSONA";
            App.entidadFiltrosAux.accionActual = "U";
            App.entidadFiltrosAux.bloquePersona = "UBICACION";
            App.entidadFiltrosAux.dependiente = "N";


            App.personaParentescoDTO.objVwPerParentesco.generarusuario = "N";

            #endregion

            await Navigation.PushAsync(new AppPaciente.Maestros.PersonaRegistraTres());
        }

        async void OnNuevoPariente(object sender, EventArgs e)
        {

            #region Variables

            App.entidadFiltrosAux.tipoProcesoPersona = "PERSONA";
            App.entidadFiltrosAux.accionActual = "N";
            App.entidadFiltrosAux.bloquePersona = "CUENTA";
            App.entidadFiltrosAux.dependiente = "S";

            App.personaParentescoDTO.objVwPerParentesco.generarusuario = "N";

            #endregion


            await Navigation.PushAsync(new PersonaRegistra("Nuevo Miembro", false));
        }

        async void OnEliminarPariente(object sender, EventArgs e)
        {

            if (App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU"))
            {
                alertDialogService.ShowDialogAsync("Información", "No puede eliminar al titular", "Cerrar");
                return;
            }

            if (await alertDialogService.ShowDialogConfirmationAsync("Información", "¿Desea eliminar el miembro selecionado?", "NO", "SI"))
            {
                await cwPersonaParentescoServiceImpl.eliminar(App.personaParentescoDTO);

                listaParientes();
            }

        }


        #endregion

        private void cboSeleccionPersona(object sender, EventArgs e)
        {

        }

        private string traeDocumento(string tipo)
        {
            string txtTitulo = "";

            switch (tipo)
            {
                case "D":
                    txtTitulo = "DNI";
                    break;
                case "C":
                    txtTitulo = "Carnet de extranjería";
                    break;
                case "P":
                    txtTitulo = "Pasaporte";
                    break;
                case "N":
                    txtTitulo = "Partida Nacimiento";
                    break;
                case "O":
                    txtTitulo = "Otros";
                    break;

            }

            return txtTitulo;
        }

        private string traeEstadoSexo(string tipo)
        {
            string txtTitulo = "";

            switch (tipo)
            {
                case "M":
                    txtTitulo = "Masculino";
                    break;
                case "F":
                    txtTitulo = "Femenino";
                    break;

            }

            return txtTitulo;
        }

        private string traeEstadoCivil(string tipo)
        {
            string txtTitulo = "";

            switch (tipo)
            {
                case "S":
                    txtTitulo = "Soltero (a)";
                    break;
                case "C":
                    txtTitulo = "Casado (a)";
                    break;
                case "V":
                    txtTitulo = "Viudo (a)";
                    break;
                case "D":
                    txtTitulo = "Divorciado (a)";
                    break;
                case "O":
                    txtTitulo = "Otros";
                    break;

            }

            return txtTitulo;
        }
    }
}
