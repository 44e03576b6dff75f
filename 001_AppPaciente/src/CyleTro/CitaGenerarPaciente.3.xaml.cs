using System.Collections.Generic;
using AppPaciente.CyleTro;
using Newtonsoft.Json;
using Pridevel;
using Pridevel.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitaGenerarPaciente : ContentPage
    {
        public CitaGenerarPaciente()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "Base64ToImageConverter", new ImageConverter() }
            };

            // Encabezado
            labelTXT = new Label
            {
                Margin = new Thickness(0, 5, 0, 0),
                Text = "Adquirir cita",
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            var encabezado = new StackLayout
            {
                Margin = new Thickness(-20, 0, -20, 0),
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Gainsboro,
                HeightRequest = 30
            };
            encabezado.Children.Add(labelTXT);

            // Pacientes
            CarouselViewIndicator = new IndicatorView
            {
                IndicatorColor = Color.LightGray,
                SelectedIndicatorColor = Color.DarkGray,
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
            listadoPaciente.PeekAreaInsets = new Thickness(10);
            listadoPaciente.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepLastItemInView;
            listadoPaciente.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
            {
                SnapPointsType = SnapPointsType.MandatorySingle,
                SnapPointsAlignment = SnapPointsAlignment.Center
            };
            listadoPaciente.ItemTemplate = new DataTemplate(CrearPlantillaPaciente);

            var seccionPacientes = new StackLayout
            {
                Margin = new Thickness(5, 0, 5, 0),
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            seccionPacientes.Children.Add(listadoPaciente);
            seccionPacientes.Children.Add(CarouselViewIndicator);

            // Medico
            var gridMedico = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 5,
                Padding = new Thickness(0)
            };
            gridMedico.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
            gridMedico.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
            gridMedico.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
            gridMedico.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridMedico.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            gridMedico.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridMedico.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            ltMedicos = new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(ltMedicos, 0);
            Grid.SetRow(ltMedicos, 0);
            Grid.SetColumnSpan(ltMedicos, 2);
            ltMedicos.SetBinding(Label.TextProperty, "labelMedico");
            gridMedico.Children.Add(ltMedicos);

            ltEspecialidad = new Label
            {
                TextColor = Color.Black,
                FontFamily = "OpenSans-Light",
                FontSize = 10,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End
            };
            ltEspecialidad.SetBinding(Label.TextProperty, "nombreEspecialidad");
            Grid.SetColumn(ltEspecialidad, 0);
            Grid.SetRow(ltEspecialidad, 1);
            Grid.SetColumnSpan(ltEspecialidad, 2);
            gridMedico.Children.Add(ltEspecialidad);

            imgFavorito = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End
            };
            imgFavorito.SetBinding(Image.SourceProperty, "string3");
            Grid.SetColumn(imgFavorito, 3);
            Grid.SetRow(imgFavorito, 0);
            Grid.SetRowSpan(imgFavorito, 2);
            var tapFavorito = new TapGestureRecognizer();
            tapFavorito.Tapped += OnTap_Favoritos;
            tapFavorito.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            tapFavorito.NumberOfTapsRequired = 1;
            imgFavorito.GestureRecognizers.Add(tapFavorito);
            gridMedico.Children.Add(imgFavorito);

            var marcoMedico = new Frame
            {
                Padding = new Thickness(0),
                BorderColor = Color.Transparent,
                HasShadow = true,
                CornerRadius = 10,
                Content = gridMedico
            };
            var seccionMedico = new StackLayout
            {
                Margin = new Thickness(10, 0, 10, 0)
            };
            seccionMedico.Children.Add(marcoMedico);

            // Fecha
            var seccionFecha = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0, 10, 0)
            };
            seccionFecha.Children.Add(new Label
            {
                Text = "Escoge una fecha para la cita",
                TextColor = Color.Black
            });
            seccionFecha.Children.Add(new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Color = Color.FromRgb(238, 18, 0)
            });

            // Horarios
            var seccionHorarios = new StackLayout
            {
                Margin = new Thickness(5, 0, 5, 0)
            };
            listadoHorarios = new CarouselView
            {
                PeekAreaInsets = new Thickness(1),
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
                {
                    SnapPointsType = SnapPointsType.MandatorySingle,
                    SnapPointsAlignment = SnapPointsAlignment.Start
                },
                ItemTemplate = new DataTemplate(CrearPlantillaHorario)
            };
            seccionHorarios.Children.Add(listadoHorarios);

            // Leyenda
            var seccionLeyenda = new StackLayout
            {
                Margin = new Thickness(5, 0, 5, 0)
            };
            seccionLeyenda.Children.Add(new Label
            {
                Text = "Leyenda : ",
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start
            });

            var gridLeyenda = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            gridLeyenda.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            for (int i = 0; i < 6; i++)
            {
                gridLeyenda.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            }

            AgregarLeyenda(gridLeyenda, CrearMarcaLeyenda(Color.White), 0);
            AgregarLeyenda(gridLeyenda, new Label { Text = "Disponible" }, 1);
            AgregarLeyenda(gridLeyenda, CrearMarcaLeyenda(Color.Gainsboro), 3);
            AgregarLeyenda(gridLeyenda, new Label { Text = "No Disponible" }, 4);
            AgregarLeyenda(gridLeyenda, CrearMarcaLeyenda(Color.Red), 5);
            AgregarLeyenda(gridLeyenda, new Label { Text = "Selección" }, 6);

            seccionLeyenda.Children.Add(gridLeyenda);
            seccionHorarios.Children.Add(seccionLeyenda);

            // Rangos
            var seccionRangos = new StackLayout
            {
                Margin = new Thickness(5, 0, 5, 0)
            };
            listadoRangos = new CarouselView
            {
                PeekAreaInsets = new Thickness(1),
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical)
                {
                    SnapPointsType = SnapPointsType.MandatorySingle,
                    SnapPointsAlignment = SnapPointsAlignment.Center
                },
                ItemTemplate = new DataTemplate(CrearPlantillaRango)
            };
            seccionRangos.Children.Add(listadoRangos);

            // Continuar
            var seccionContinuar = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(5, 0, 5, 10),
                BackgroundColor = Color.Transparent
            };
            var btnContinuar = new Button
            {
                Text = "Continuar",
                TextColor = Color.White,
                TextTransform = TextTransform.None,
                Padding = new Thickness(5, 0, 5, 0),
                FontSize = 14,
                BackgroundColor = Color.FromRgb(238, 66, 56),
                StyleClass = new List<string> { "Link" },
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(btnContinuar, 0);
            Grid.SetColumn(btnContinuar, 1);
#pragma warning disable CS0618
            btnContinuar.BorderRadius = 40;
#pragma warning restore CS0618
            btnContinuar.Clicked += Button_OnContinuarClicked;
            seccionContinuar.Children.Add(btnContinuar);

            // Contenido principal
            var contenido = new StackLayout
            {
                BackgroundColor = Color.Azure
            };
            AbsoluteLayout.SetLayoutBounds(contenido, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(contenido, AbsoluteLayoutFlags.All);
            contenido.Children.Add(encabezado);
            contenido.Children.Add(seccionPacientes);
            contenido.Children.Add(seccionMedico);
            contenido.Children.Add(seccionFecha);
            contenido.Children.Add(seccionHorarios);
            contenido.Children.Add(seccionRangos);
            contenido.Children.Add(seccionContinuar);

            // Cargando
            activityIndicator = new ActivityIndicator
            {
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Color = Color.Black,
                WidthRequest = 30,
                HeightRequest = 30
            };
            lblLoadingText = new Label
            {
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Text = "Cargando..."
            };
            var cajaCargando = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HeightRequest = 150,
                WidthRequest = 200,
                BackgroundColor = Color.Transparent
            };
            cajaCargando.Children.Add(activityIndicator);
            cajaCargando.Children.Add(lblLoadingText);
            var centroCargando = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            centroCargando.Children.Add(cajaCargando);

            popupLoadingView = new ContentView
            {
                BackgroundColor = Color.FromRgba(128, 128, 128, 192),
                Padding = new Thickness(10, 0),
                IsVisible = false,
                Content = centroCargando
            };
            AbsoluteLayout.SetLayoutBounds(popupLoadingView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(popupLoadingView, AbsoluteLayoutFlags.All);

            var raiz = new AbsoluteLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            raiz.Children.Add(contenido);
            raiz.Children.Add(popupLoadingView);

            Content = raiz;
        }

        private static Button CrearMarcaLeyenda(Color color)
        {
            return new Button
            {
                WidthRequest = 20,
                HeightRequest = 20,
                CornerRadius = 10,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = color
            };
        }

        private static void AgregarLeyenda(Grid grid, View vista, int columna)
        {
            Grid.SetRow(vista, 0);
            Grid.SetColumn(vista, columna);
            grid.Children.Add(vista);
        }
    }
}
