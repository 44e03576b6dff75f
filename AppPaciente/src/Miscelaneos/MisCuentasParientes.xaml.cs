/*
 * Shows the signed-in person's relatives as a swipeable carousel of cards. Below the carousel it
 * shows account, personal and location details for whichever card is current. The whole page is
 * built in code, and the list is reloaded through CwPersonaParentescoServiceImpl each time the
 * page appears. On every carousel change, UpdateLabels copies the current item into
 * App.personaParentescoDTO and App.entidadFiltrosAux and then rewrites the detail labels. The
 * edit, add, delete and photo handlers read those shared App objects, so they act on whatever item
 * UpdateLabels stored last. A taken photo is uploaded through PersonamastServiceImpl, and then the
 * list is reloaded.
 */
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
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
        /// <summary>
        /// Backing field for CurrentItem. listaParientes, cargaInicialPaciente and
        /// OnCurrentItemChanged write it directly; UpdateLabels skips all work while it is null.
        /// </summary>
        private VwCwPersonaParentescoJson currentItem;
        private int previousItemPosition;
        private int currentItemPosition;
        /// <summary>
        /// Bound by name as the carousel's ItemsSource. This auto-property raises no change
        /// notification, so the loaders also assign listadoPaciente.ItemsSource directly after
        /// replacing the list.
        /// </summary>
        public List<VwCwPersonaParentescoJson> listarParientes { get; set; }
        public VwCwPersonaParentescoJson personaSeleccion { get; set; }
        /// <summary>
        /// Bound by name to the carousel's CurrentItem. The setter raises nothing, so the loaders
        /// set currentItem and then call OnPropertyChanged("CurrentItem") themselves.
        /// </summary>
        public VwCwPersonaParentescoJson CurrentItem { get => currentItem; set => currentItem = value; }
        public int Position { get; set; }

        /// <summary>
        /// OnPositionChanged sets this to false when the current card's tipoparentesco is
        /// "TP_TITU", and to true otherwise.
        /// </summary>
        public Boolean imgBasura = true;

        /// <summary>
        /// Resolved through DependencyService in the constructor; OnEliminarPariente uses it for
        /// its refusal and confirmation dialogs.
        /// </summary>
        private readonly IAlertDialogService alertDialogService;

        /// <summary>
        /// Created in InitializeComponent; the loaders change its ItemsSource and IsSwipeEnabled
        /// directly instead of going through bindings.
        /// </summary>
        private CarouselView listadoPaciente;
        private IndicatorView CarouselViewIndicator;
        /// <summary>
        /// Detail value labels kept as fields so UpdateLabels can assign their Text from the
        /// current item whenever the selection changes.
        /// </summary>
        private Label lbTipoDocumento;
        private Label lbDocumento;
        private Label lbTelefonos;
        private Label lbCorreo;
        private Label lbContrasena;
        private Label lbNombres;
        private Label lbApellidoPaterno;
        private Label lbApellidoMaterno;
        private Label lbEstadoCivil;
        private Label lbNacimiento;
        private Label lbSexo;
        private Label lbPais;
        private Label lbDepartamento;
        private Label lbProvincia;
        private Label lbDistrito;
        private Label lbDireccion;

        /// <summary>
        /// Builds the views and their bindings first, then makes the page its own BindingContext.
        /// Until OnAppearing loads data, the bindings to listarParientes, CurrentItem and Position
        /// resolve to null or zero.
        /// </summary>
        public MisCuentasParientes()
        {
            InitializeComponent();

            BindingContext = this;
            cwPersonaParentescoServiceImpl = new CwPersonaParentescoServiceImpl();
            personamastServiceImpl = new PersonamastServiceImpl();
            personaSeleccion = new VwCwPersonaParentescoJson();

            // Resolved once here, so each page instance keeps the service it got at construction.
            alertDialogService = DependencyService.Get<IAlertDialogService>();
        }

        /// <summary>
        /// Builds the page in code: two toolbar items that both open OnNuevoPariente, a header, the
        /// carousel with its indicator, and three detail grids, each with its own edit icon. The
        /// converter is added to Resources first because the card template later looks it up there
        /// by key.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("Base64ToImageConverter", new ImageConverter());

            var agregarMiembro = new ToolbarItem { Text = "Agregar miembro: " };
            agregarMiembro.Activated += OnNuevoPariente;
            ToolbarItems.Add(agregarMiembro);

            var agregarIcono = new ToolbarItem { IconImageSource = "agregarPaciente.png" };
            agregarIcono.Activated += OnNuevoPariente;
            ToolbarItems.Add(agregarIcono);

            var raiz = new StackLayout { VerticalOptions = LayoutOptions.Start };

            var encabezado = new StackLayout
            {
                Margin = new Thickness(-20, 0, -20, 0),
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Gainsboro,
                HeightRequest = 30
            };
            encabezado.Children.Add(new Label
            {
                Margin = new Thickness(0, 5, 0, 0),
                Text = "Mis datos",
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            });
            raiz.Children.Add(encabezado);

            var carrusel = new StackLayout { Margin = new Thickness(10, 0, 10, 0) };

            CarouselViewIndicator = new IndicatorView
            {
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = Color.Red,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 10)
            };

            listadoPaciente = new CarouselView();
            listadoPaciente.SetBinding(ItemsView.ItemsSourceProperty, "listarParientes");
            listadoPaciente.CurrentItemChanged += OnCurrentItemChanged;
            listadoPaciente.PositionChanged += OnPositionChanged;
            listadoPaciente.SetBinding(CarouselView.CurrentItemProperty, "CurrentItem");
            listadoPaciente.SetBinding(CarouselView.PositionProperty, "Position");
            listadoPaciente.IndicatorView = CarouselViewIndicator;
            listadoPaciente.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
            {
                SnapPointsType = SnapPointsType.MandatorySingle,
                SnapPointsAlignment = SnapPointsAlignment.Start
            };
            listadoPaciente.ItemTemplate = new DataTemplate(CargarPlantillaPariente);

            carrusel.Children.Add(listadoPaciente);
            carrusel.Children.Add(CarouselViewIndicator);
            raiz.Children.Add(carrusel);

            var detalle = new StackLayout { Margin = new Thickness(10, 0, 10, 0) };

            detalle.Children.Add(CrearTitulo("Información de cuenta"));
            var gridCuenta = CrearGrid(5);
            gridCuenta.Children.Add(CrearEtiqueta("Tipo de Doc.", 0));
            lbTipoDocumento = CrearValor("tipoDocumento", 0);
            gridCuenta.Children.Add(lbTipoDocumento);
            gridCuenta.Children.Add(CrearEtiqueta("N° Documento", 1));
            lbDocumento = CrearValor("documento", 1);
            gridCuenta.Children.Add(lbDocumento);
            gridCuenta.Children.Add(CrearEtiqueta("Teléfono", 2));
            lbTelefonos = CrearValor("celular", 2);
            gridCuenta.Children.Add(lbTelefonos);
            gridCuenta.Children.Add(CrearEtiqueta("Correo", 3));
            lbCorreo = CrearValor("correoElectronico", 3);
            gridCuenta.Children.Add(lbCorreo);
            gridCuenta.Children.Add(CrearEtiqueta("Contraseña", 4));
            lbContrasena = CrearValor("clave", 4);
            gridCuenta.Children.Add(lbContrasena);
            gridCuenta.Children.Add(CrearBotonEditar(OnEnviarFormCuenta));
            detalle.Children.Add(gridCuenta);

            detalle.Children.Add(CrearTitulo("Información personal"));
            var gridPersonal = CrearGrid(6);
            gridPersonal.Children.Add(CrearEtiqueta("Nombres", 0));
            lbNombres = CrearValor("tipoDocumento", 0);
            gridPersonal.Children.Add(lbNombres);
            gridPersonal.Children.Add(CrearEtiqueta("Apellido paterno", 1));
            lbApellidoPaterno = CrearValor("documento", 1);
            gridPersonal.Children.Add(lbApellidoPaterno);
            gridPersonal.Children.Add(CrearEtiqueta("Apellido materno", 2));
            lbApellidoMaterno = CrearValor("celular", 2);
            gridPersonal.Children.Add(lbApellidoMaterno);
            gridPersonal.Children.Add(CrearEtiqueta("Estado civil", 3));
            lbEstadoCivil = CrearValor("clave", 3);
            gridPersonal.Children.Add(lbEstadoCivil);
            gridPersonal.Children.Add(CrearEtiqueta("Nacimiento", 4));
            lbNacimiento = CrearValor("clave", 4);
            gridPersonal.Children.Add(lbNacimiento);
            gridPersonal.Children.Add(CrearEtiqueta("Sexo", 5));
            lbSexo = CrearValor("correoElectronico", 5);
            gridPersonal.Children.Add(lbSexo);
            gridPersonal.Children.Add(CrearBotonEditar(OnEnviarFormPersonal));
            detalle.Children.Add(gridPersonal);

            detalle.Children.Add(CrearTitulo("Información de ubicación"));
            var gridUbicacion = CrearGrid(5);
            gridUbicacion.Children.Add(CrearEtiqueta("Pais", 0));
            lbPais = CrearValor("tipoDocumento", 0);
            gridUbicacion.Children.Add(lbPais);
            gridUbicacion.Children.Add(CrearEtiqueta("Departamento", 1));
            lbDepartamento = CrearValor("documento", 1);
            gridUbicacion.Children.Add(lbDepartamento);
            gridUbicacion.Children.Add(CrearEtiqueta("Provincia", 2));
            lbProvincia = CrearValor("celular", 2);
            gridUbicacion.Children.Add(lbProvincia);
            gridUbicacion.Children.Add(CrearEtiqueta("Distrito", 3));
            lbDistrito = CrearValor("correoElectronico", 3);
            gridUbicacion.Children.Add(lbDistrito);
            gridUbicacion.Children.Add(CrearEtiqueta("Dirección", 4));
            lbDireccion = CrearValor("clave", 4);
            gridUbicacion.Children.Add(lbDireccion);
            gridUbicacion.Children.Add(CrearBotonEditar(OnEnviarFormUbicacion));
            detalle.Children.Add(gridUbicacion);

            raiz.Children.Add(detalle);

            Content = raiz;
        }

        /// <summary>
        /// Section heading placed above each detail grid.
        /// </summary>
        private static Label CrearTitulo(string texto)
        {
            return new Label
            {
                Text = texto,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold
            };
        }

        /// <summary>
        /// Makes a detail grid with three columns: a fixed 100-unit caption column, a star-sized
        /// value column, and a 20-unit column for the edit icon. Each of the filas rows is 18 units
        /// high with no spacing, so CrearGrid(5) is 90 units tall.
        /// </summary>
        private static Grid CrearGrid(int filas)
        {
            var grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });
            for (int i = 0; i < filas; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(18) });
            }
            return grid;
        }

        /// <summary>
        /// Caption for a detail row, always placed in column 0 of the given row.
        /// </summary>
        private static Label CrearEtiqueta(string texto, int fila)
        {
            var etiqueta = new Label { Text = texto, FontSize = 11 };
            Grid.SetRow(etiqueta, fila);
            Grid.SetColumn(etiqueta, 0);
            return etiqueta;
        }

        /// <summary>
        /// Value label for column 1. It is given a binding on path ruta against the inherited
        /// context and returned so the caller can keep it for UpdateLabels.
        /// </summary>
        private static Label CrearValor(string ruta, int fila)
        {
            var valor = new Label { FontSize = 11 };
            valor.SetBinding(Label.TextProperty, ruta);
            Grid.SetRow(valor, fila);
            Grid.SetColumn(valor, 1);
            return valor;
        }

        /// <summary>
        /// Edit icon that calls alTocar when tapped. Its AutomationId is the handler's method name,
        /// for example "OnEnviarFormCuenta", so each of the three icons gets a distinct id.
        /// </summary>
        private static Image CrearBotonEditar(EventHandler alTocar)
        {
            var imagen = new Image
            {
                Source = "editarPaciente.png",
                AutomationId = alTocar.Method.Name,
                Margin = new Thickness(-20, 0, 0, 0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start
            };
            // Sits in column 2 from row 0 and spans four rows; the -20 left margin pulls it partly
            // over the value column.
            Grid.SetRow(imagen, 0);
            Grid.SetColumn(imagen, 2);
            Grid.SetRowSpan(imagen, 4);
            var toque = new TapGestureRecognizer();
            toque.Tapped += alTocar;
            imagen.GestureRecognizers.Add(toque);
            return imagen;
        }

        /// <summary>
        /// Factory the carousel calls for each card. A new bw is created per call with root set to
        /// this page, so every card's tap handlers reach this page.
        /// </summary>
        object CargarPlantillaPariente()
        {
            return new bw { root = this }.LoadDataTemplate();
        }

        private sealed partial class bw
        {
            /// <summary>
            /// Page whose Resources and event handlers the card template uses.
            /// </summary>
            internal MisCuentasParientes root;

            /// <summary>
            /// Builds one card: a framed, rounded box with a photo grid (the photo spans four rows
            /// in column 0, a hidden camera icon is in row 1, the delete icon is in row 3) above a
            /// centered name label. The card's binding context is the carousel item, so the paths
            /// imgBase64, imgBasura and nombreCompleto resolve against a VwCwPersonaParentescoJson.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var stlPaciente = new StackLayout();
                var frmCuentaPariente = new Frame();
                var childPaciente = new StackLayout();
                var grdFoto = new Grid();
                var imgPaciente = new Image();
                var imgCamara = new Image();
                var imgEliminar = new Image();
                var grdNombre = new Grid();
                var nombreCompleto = new Label();

                // Each card gets its own NameScope, so the name "imgPaciente" can be registered
                // once per card without clashing between cards.
                var scope = new NameScope();
                NameScope.SetNameScope(stlPaciente, scope);
                ((INameScope)scope).RegisterName("imgPaciente", imgPaciente);
                // StyleId falls back to the registered name only when nothing has set it already.
                if (imgPaciente.StyleId == null)
                {
                    imgPaciente.StyleId = "imgPaciente";
                }

                frmCuentaPariente.BorderColor = Color.Gray;
                frmCuentaPariente.Margin = new Thickness(8D);
                frmCuentaPariente.HasShadow = true;
                frmCuentaPariente.HeightRequest = 150D;
                frmCuentaPariente.CornerRadius = 20F;
                frmCuentaPariente.IsClippedToBounds = true;
                frmCuentaPariente.SetValue(Frame.OutlineColorProperty, Color.Silver);
                frmCuentaPariente.VerticalOptions = LayoutOptions.CenterAndExpand;
                // Single tap anywhere on the frame goes to OnFrameTapped.
                var tapFrame = new TapGestureRecognizer();
                tapFrame.Tapped += root.OnFrameTapped;
                tapFrame.NumberOfTapsRequired = 1;
                frmCuentaPariente.GestureRecognizers.Add(tapFrame);

                grdFoto.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grdFoto.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                grdFoto.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grdFoto.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grdFoto.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grdFoto.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                Grid.SetRow(imgPaciente, 0);
                Grid.SetColumn(imgPaciente, 0);
                Grid.SetRowSpan(imgPaciente, 4);
                object converter;
                // Looks up the converter in the page Resources first, then in the application's
                // resources. If neither has it, converter stays null and the image binding gets no
                // converter.
                if (!root.Resources.TryGetValue("Base64ToImageConverter", out converter) && Application.Current != null)
                {
                    Application.Current.Resources.TryGetValue("Base64ToImageConverter", out converter);
                }
                imgPaciente.SetBinding(Image.SourceProperty, new Binding("imgBase64", converter: converter as IValueConverter));
                // Tapping the photo starts OnTirarFoto, which uploads a new picture for the person
                // in App.entidadFiltrosAux.persona.
                var tapFoto = new TapGestureRecognizer();
                tapFoto.Tapped += root.OnTirarFoto;
                imgPaciente.GestureRecognizers.Add(tapFoto);
                grdFoto.Children.Add(imgPaciente);

                Grid.SetRow(imgCamara, 1);
                Grid.SetColumn(imgCamara, 1);
                imgCamara.Source = "icoCapFotos.png";
                imgCamara.Aspect = Aspect.AspectFit;
                imgCamara.HorizontalOptions = LayoutOptions.Start;
                imgCamara.VerticalOptions = LayoutOptions.Start;
                // Camera icon is hidden and disabled, but it still occupies row 1 of column 1.
                imgCamara.IsVisible = false;
                imgCamara.IsEnabled = false;
                grdFoto.Children.Add(imgCamara);

                // Delete icon visibility comes from the item's own imgBasura value, because the
                // binding resolves against the card's item.
                imgEliminar.SetBinding(VisualElement.IsVisibleProperty, new Binding("imgBasura"));
                Grid.SetRow(imgEliminar, 3);
                Grid.SetColumn(imgEliminar, 1);
                imgEliminar.Source = "eliminarPaciente.png";
                imgEliminar.AutomationId = "imgEliminar";
                imgEliminar.Aspect = Aspect.AspectFit;
                imgEliminar.HorizontalOptions = LayoutOptions.Start;
                imgEliminar.VerticalOptions = LayoutOptions.End;
                var tapEliminar = new TapGestureRecognizer();
                tapEliminar.Tapped += root.OnEliminarPariente;
                imgEliminar.GestureRecognizers.Add(tapEliminar);
                grdFoto.Children.Add(imgEliminar);
                childPaciente.Children.Add(grdFoto);

                grdNombre.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grdNombre.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                grdNombre.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });

                Grid.SetRow(nombreCompleto, 0);
                Grid.SetColumn(nombreCompleto, 0);
                Grid.SetRowSpan(nombreCompleto, 3);
                nombreCompleto.SetBinding(Label.TextProperty, new Binding("nombreCompleto"));
                nombreCompleto.FontSize = 12D;
                nombreCompleto.FontAttributes = FontAttributes.Bold;
                nombreCompleto.HorizontalTextAlignment = TextAlignment.Center;
                grdNombre.Children.Add(nombreCompleto);
                childPaciente.Children.Add(grdNombre);

                frmCuentaPariente.Content = childPaciente;
                stlPaciente.Children.Add(frmCuentaPariente);
                return stlPaciente;
            }
        }

        #region Carousel Populate and Event

        /// <summary>
        /// Reloads the list every time the page appears, so returning from the edit or add pages
        /// shows fresh data. Because this is async void, load errors are caught here and shown as a
        /// warning.
        /// </summary>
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

        /// <summary>
        /// Loads the relatives and selects the first one. It replaces App.personaParentescoDTO with
        /// a fresh instance before loading, so anything stored there for the previous selection is
        /// discarded until UpdateLabels refills it.
        /// </summary>
        private async System.Threading.Tasks.Task listaParientes()
        {
            App.personaParentescoDTO = new PersonaParentescoDTO();

            VwCwPersonaParentescoEnvio objPersonasParentescoEnvio = new VwCwPersonaParentescoEnvio();
            listarParientes = new List<VwCwPersonaParentescoJson>();
            // Query filter: the signed-in person as personapariente, state "A", and
            // "tipoparentesco" as atributoListNotIn.
            objPersonasParentescoEnvio.personapariente = App.personoLogiadoActivo.persona;
            objPersonasParentescoEnvio.estadoParentesco = "A";
            objPersonasParentescoEnvio.atributoListNotIn = "tipoparentesco";


            listarParientes = await cwPersonaParentescoServiceImpl.listar(objPersonasParentescoEnvio);

            listadoPaciente.ItemsSource = listarParientes;

            // Swiping is disabled only when exactly one relative is returned; for example, 1 item
            // gives false, while 0 or 3 items give true.
            if (listarParientes.Count() == 1)
            {
                listadoPaciente.IsSwipeEnabled = false;
            }
            else
            {
                listadoPaciente.IsSwipeEnabled = true;
            }

            // FirstOrDefault gives the first relative, or null for an empty list; with null,
            // UpdateLabels leaves the labels as they were.
            currentItem = listarParientes.Skip(0).FirstOrDefault();
            // These notifications push the new values into the carousel through its CurrentItem
            // and Position bindings.
            OnPropertyChanged("CurrentItem");

            Position = 0;

            OnPropertyChanged("Position");


            // Called directly so the labels and App state match the first item even when no
            // carousel change event fires.
            UpdateLabels();
        }

        /// <summary>
        /// Same load as listaParientes, but it keeps the existing App.personaParentescoDTO
        /// instance. Being async void, its callers cannot await it.
        /// </summary>
        private async void cargaInicialPaciente()
        {
            VwCwPersonaParentescoEnvio objPersonasParentescoEnvio = new VwCwPersonaParentescoEnvio();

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

        /// <summary>
        /// Runs after swipes and programmatic selection changes. A value that is not a
        /// VwCwPersonaParentescoJson becomes null, and UpdateLabels then does nothing.
        /// </summary>
        void OnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            previousItem = e.PreviousItem as VwCwPersonaParentescoJson;
            currentItem = e.CurrentItem as VwCwPersonaParentescoJson;
            UpdateLabels();
        }

        /// <summary>
        /// Reads the item last stored in currentItem rather than anything from e. Its result
        /// therefore depends on which item the selection handlers stored most recently.
        /// </summary>
        void OnPositionChanged(object sender, PositionChangedEventArgs e)
        {
            previousItemPosition = e.PreviousPosition;
            currentItemPosition = e.CurrentPosition;
            personaSeleccion = currentItem;

            // The "TP_TITU" value is the one OnEliminarPariente also refuses to delete.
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


        /// <summary>
        /// Publishes the current card to shared state: the item goes into
        /// App.personaParentescoDTO.objVwPerParentesco and its persona into
        /// App.entidadFiltrosAux.persona, which the edit, delete and photo handlers later read. It
        /// then fills every detail label, using an empty string for any missing value.
        /// </summary>
        void UpdateLabels()
        {

            if (currentItem != null)
            {
                #region Variables

                App.personaParentescoDTO.objVwPerParentesco = currentItem;
                App.entidadFiltrosAux.persona = currentItem.persona;

                #endregion


                // Codes are trimmed before lookup, so "D " becomes "D" and displays "DNI"; a null
                // or unknown code displays as empty.
                lbTipoDocumento.Text = traeDocumento(currentItem?.tipoDocumento?.Trim() ?? "");
                lbDocumento.Text = currentItem?.documento ?? "";
                lbTelefonos.Text = currentItem?.celular ?? "";
                lbCorreo.Text = currentItem?.correoElectronico ?? "";
                lbContrasena.Text = currentItem?.claveUsuario ?? "";
                lbNombres.Text = currentItem?.nombres ?? "";
                lbApellidoPaterno.Text = currentItem?.apellidoPaterno ?? "";
                lbApellidoMaterno.Text = currentItem?.apellidoMaterno ?? "";

                lbSexo.Text = traeEstadoSexo(currentItem?.sexo?.Trim() ?? "");
                lbEstadoCivil.Text = traeEstadoCivil(currentItem?.estadoCivil?.Trim() ?? "");

                // Birth date is shown exactly as the item's string1 text, with no parsing or
                // formatting.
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

        /// <summary>
        /// Takes a picture and uploads it for the current card's person. The media plugin is
        /// initialized before its capability flags are read. Any exception in the body pops the
        /// navigation stack back to its root page with no message.
        /// </summary>
        async void OnTirarFoto(object sender, EventArgs e)
        {

            await CrossMedia.Current.Initialize();

            try
            {
                // Both photo capture support and an available camera are required; if either is
                // missing, the user gets an alert and nothing is taken.
                if (!CrossMedia.Current.IsTakePhotoSupported || !CrossMedia.Current.IsCameraAvailable)
                {
                    await DisplayAlert("Ops", "Nenhuma câmera detectada.", "OK");
                    return;
                }

                // The file name comes from codigoGen, a date plus a random suffix, with ".jpg"
                // appended.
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
                    // The uploaded value is the Base64 text of the whole file as read from its
                    // saved path.
                    var base64 = Convert.ToBase64String(File.ReadAllBytes(file.Path));
                    Console.WriteLine("Base 64 Encoded File : {0}", base64);

                    byte[] fileBytes = Convert.FromBase64String(base64);
                    string base64String;
                    using (var streamFoto = file.GetStream())
                    {
                        base64String = Convert.ToBase64String(new byte[streamFoto.Length]);
                    }

                        //actualizar la Imagen

                        PersonamastJson personaMast2 = new PersonamastJson();
                        // App.entidadFiltrosAux.persona was set by UpdateLabels, so the photo is
                        // attached to the card currently shown.
                        personaMast2.persona = App.entidadFiltrosAux.persona;
                        personaMast2.imgBase64 = base64;

                        personaMast2.string4 = "APP";
                        personaMast2.string5 = "FOTO";

                        PersonamastJson personaMast = new PersonamastJson();

                        await personamastServiceImpl.updatePersona(personaMast2);
                        // Not awaited, because cargaInicialPaciente is async void; the handler
                        // continues before the reload finishes.
                        cargaInicialPaciente();

                }

                var image = ImageSource.FromStream(() =>
                {
                    var stream = file.GetStream();
                    file.Dispose();
                    return stream;
                });

                file?.Dispose();

            }
            catch (Exception ex)
            {
                await Navigation.PopToRootAsync();

            }

        }

        /// <summary>
        /// Builds a name as yyyyMMdd followed by a random number from zero up to, but not
        /// including, the sum of year, month and day. With a four-digit year that bound is just
        /// over two thousand, so the suffix has at most four digits.
        /// </summary>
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

        /// <summary>
        /// Gallery counterpart of OnTirarFoto: picks an existing image and uploads it the same way,
        /// but it does not reload the list afterwards.
        /// </summary>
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




            // Cancelling the picker returns null, which ends the handler before any upload.
            if (file == null)
                return;

            if (file != null)
            {
                var base64 = Convert.ToBase64String(File.ReadAllBytes(file.Path));
                Console.WriteLine("Base 64 Encoded File : {0}", base64);

                byte[] fileBytes = Convert.FromBase64String(base64);
                string base64String;
                using (var streamFoto = file.GetStream())
                {
                    base64String = Convert.ToBase64String(new byte[streamFoto.Length]);
                }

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
            file.Dispose();
        }

        #endregion

        #region Eventos del Formulario 

        /// <summary>
        /// Marks the shared filters for an update ("U") of the CUENTA block of a non-dependent
        /// person and sets generarusuario to "N" on the stored current item. Only then does it push
        /// the account editor, so the new page is built after this state is in place.
        /// </summary>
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

        /// <summary>
        /// Same preparation as the account editor, but for the PERSONAL block; this push is not
        /// awaited.
        /// </summary>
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

        /// <summary>
        /// Same preparation for the UBICACION block before opening the location editor.
        /// </summary>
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

        /// <summary>
        /// Prepares a new-record action ("N") for a dependent ("S") starting at the CUENTA block.
        /// It still writes generarusuario on the currently stored item object.
        /// </summary>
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

        /// <summary>
        /// Deletes the stored current relative after confirmation, unless that relative is the
        /// titular. On success it awaits listaParientes, which resets the DTO and selects the first
        /// remaining card.
        /// </summary>
        async void OnEliminarPariente(object sender, EventArgs e)
        {

            if (App.personaParentescoDTO.objVwPerParentesco.tipoparentesco.Equals("TP_TITU"))
            {
                // The dialog is not awaited; the method returns as soon as it is shown.
                alertDialogService.ShowDialogAsync("Información", "No puede eliminar al titular", "Cerrar");
                return;
            }

            // Deletion goes ahead only when the confirmation dialog returns true.
            if (await alertDialogService.ShowDialogConfirmationAsync("Información", "¿Desea eliminar el miembro selecionado?", "NO", "SI"))
            {
                try
                {
                    // The whole DTO is sent, so the deleted relative is whatever UpdateLabels
                    // stored in objVwPerParentesco.
                    await cwPersonaParentescoServiceImpl.eliminar(App.personaParentescoDTO);

                    await listaParientes();
                }
                catch (Exception ex)
                {
                    MessageNotification.ShowMessageWarning(ex.Message);
                }
            }

        }


        #endregion

        private void cboSeleccionPersona(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Maps a one-letter document code to its display text; any unmatched code, including
        /// empty, gives "".
        /// </summary>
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

        /// <summary>
        /// Only "M" and "F" are recognised; everything else displays as empty.
        /// </summary>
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

        /// <summary>
        /// Marital status codes form a separate table from the document codes: here "C" means
        /// "Casado (a)", while in traeDocumento it means the foreign-resident card.
        /// </summary>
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
