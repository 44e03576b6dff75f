using AppPaciente.Views;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Miscelaneos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisCuentasParientes : ContentPage
    {
        private CarouselView listadoPaciente;
        private IndicatorView CarouselViewIndicator;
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

        private static Label CrearTitulo(string texto)
        {
            return new Label
            {
                Text = texto,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold
            };
        }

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

        private static Label CrearEtiqueta(string texto, int fila)
        {
            var etiqueta = new Label { Text = texto, FontSize = 11 };
            Grid.SetRow(etiqueta, fila);
            Grid.SetColumn(etiqueta, 0);
            return etiqueta;
        }

        private static Label CrearValor(string ruta, int fila)
        {
            var valor = new Label { FontSize = 11 };
            valor.SetBinding(Label.TextProperty, ruta);
            Grid.SetRow(valor, fila);
            Grid.SetColumn(valor, 1);
            return valor;
        }

        private static Image CrearBotonEditar(EventHandler alTocar)
        {
            var imagen = new Image
            {
                Source = "editarPaciente.png",
                Margin = new Thickness(-20, 0, 0, 0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetRow(imagen, 0);
            Grid.SetColumn(imagen, 2);
            Grid.SetRowSpan(imagen, 4);
            var toque = new TapGestureRecognizer();
            toque.Tapped += alTocar;
            imagen.GestureRecognizers.Add(toque);
            return imagen;
        }
    }
}
