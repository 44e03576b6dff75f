/*
 * Lets the signed-in user choose a person from the relatives returned for them, a day from a
 * 31-day calendar and a time slot, then hands the choice to ConfirmarCita. InitializeComponent
 * builds the whole UI in code. OnAppearing loads the relatives carousel and, through
 * generarHorario, fetches the doctor's events into listaEventos and turns them into week rows for
 * listadoHorarios. Tapping a day rebuilds the calendar with that day highlighted and fills
 * listadoRangos with its slots through generarHorarioHoras. Tapping a slot copies patient, doctor
 * and slot data from temporalSeleccion and listaEventos into the shared
 * App.filtroHorarioMedicoSeleccion and sets its validad to "S", which Continuar requires before it
 * navigates on.
 */
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitaGenerarPaciente : ContentPage
    {
        /// <summary>
        /// Events returned by the schedule service in generarHorario. generarHorarioReal,
        /// generarHorarioHoras and Button_OnRangoClicked all read its events list, so it must be
        /// loaded before any of them run.
        /// </summary>
        public CalendarListResource listaEventos { get; set; }

        public CwPersonaParentescoServiceImpl cwPersonaParentescoServiceImpl;
        public PersonamastServiceImpl personamastServiceImpl;
        public List<VwCwPersonaParentescoJson> listarParientes { get; set; }

        public VwCwPersonaParentescoJson personaSeleccion { get; set; }
        /// <summary>
        /// Scratch selection: generarHorarioReal fills the doctor fields and UpdateLabels fills the
        /// patient fields. Button_OnRangoClicked copies both into App.filtroHorarioMedicoSeleccion
        /// when a slot is tapped.
        /// </summary>
        public VwHorarioMedicoFiltroJson temporalSeleccion { get; set; }

        /// <summary>
        /// Index of the selected relative. OnAppearing derives it from
        /// App.filtroHorarioMedico.perReserva and pushes it to the carousel.
        /// </summary>
        public int Position { get; set; }
        /// <summary>
        /// Kept up to date by the carousel event handlers; currentItem is the one UpdateLabels
        /// reads.
        /// </summary>
        private VwCwPersonaParentescoJson previousItem;
        private VwCwPersonaParentescoJson currentItem;

        private int previousItemPosition;
        private int currentItemPosition;

        public VwHorarioMedicoServiceImpl vwHorarioMedicoServiceImpl;
        /// <summary>
        /// Guards Continuar against a second navigation. It is set on the first click and only
        /// cleared in the constructor and OnAppearing, so repeated taps before the page reappears
        /// do nothing.
        /// </summary>
        private bool dobleclick;
        Label labelTXT, ltMedicos, ltEspecialidad, lblLoadingText;
        CarouselView listadoPaciente, listadoHorarios, listadoRangos;
        IndicatorView CarouselViewIndicator;
        Image imgFavorito;
        /// <summary>
        /// Semi-transparent overlay laid over the whole page, shown while service calls run.
        /// </summary>
        ContentView popupLoadingView;
        ActivityIndicator activityIndicator;

        /// <summary>
        /// InitializeComponent runs first because it creates labelTXT, which the branch check below
        /// writes to.
        /// </summary>
        public CitaGenerarPaciente()
        {
            InitializeComponent();
            dobleclick = false;
            cwPersonaParentescoServiceImpl = new CwPersonaParentescoServiceImpl();
            personamastServiceImpl = new PersonamastServiceImpl();
            personaSeleccion = new VwCwPersonaParentescoJson();
            vwHorarioMedicoServiceImpl = new VwHorarioMedicoServiceImpl();
            listaEventos = new CalendarListResource();
            temporalSeleccion = new VwHorarioMedicoFiltroJson();
            // Replaces the shared selection with a fresh object, so OnAppearing's validad check
            // starts from this object rather than a selection left from an earlier visit.
            App.filtroHorarioMedicoSeleccion = new VwHorarioMedicoFiltroJson();
            // The header text depends on whether the branch code in App.filtroHorarioMedico is
            // "0001"; a null sucursal would throw here.
            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                labelTXT.Text = "Agenda tu cita";
            }
            else
            {
                labelTXT.Text = "Adquirir cita";
            }

        }

        /// <summary>
        /// Builds the page in code: a header, the relatives carousel with its indicator, a doctor
        /// card, the day calendar carousel with a colour legend, the slot carousel and the
        /// Continuar button. These are stacked in contenido, and the loading overlay is placed
        /// above them in an AbsoluteLayout, both with proportional bounds covering the full page.
        /// Resources must be set before CrearPlantillaPaciente runs, because that template looks up
        /// Base64ToImageConverter there.
        /// </summary>
        private void InitializeComponent()
        {
            Padding = new Thickness(0, 20, 0, 0);
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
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
            listadoPaciente.ItemTemplate = CrearPlantillaPaciente();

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
                ItemTemplate = CrearPlantillaRango()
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

        /// <summary>
        /// Round 20x20 swatch used by the legend; CornerRadius 10 is half the size, which makes it
        /// a circle. The colours match what generarHorarioReal assigns: White for days with events,
        /// Gainsboro for days without them, and Red for the highlighted day.
        /// </summary>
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

        /// <summary>
        /// Loads relatives and the calendar only while App.filtroHorarioMedicoSeleccion.validad is
        /// null. Once a slot has been chosen (validad "S"), showing the page again keeps the
        /// current lists instead of reloading them.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Re-arms the Continuar button each time the page is shown, since the first click
            // leaves dobleclick set.
            dobleclick = false;
            VwCwPersonaParentescoEnvio consulta = new VwCwPersonaParentescoEnvio();

            if (App.filtroHorarioMedicoSeleccion.validad == null)
            {
                listarParientes = new List<VwCwPersonaParentescoJson>();
                listaEventos = new CalendarListResource();
                try
                {
                    // The overlay is shown before the awaits and hidden only after both the
                    // relatives and the calendar have loaded.
                    popupLoadingView.IsVisible = true;
                    activityIndicator.IsRunning = true;
                    consulta.personapariente = App.personoLogiadoActivo.persona;
                    consulta.estadoParentesco = "A";
                    consulta.atributoListNotIn = "tipoparentesco";
                    // Fetches the relatives of the signed-in person with parentesco state "A";
                    // cargaInicialPaciente builds the same query.
                    listarParientes = await cwPersonaParentescoServiceImpl.listar(consulta);
                    listadoPaciente.ItemsSource = listarParientes;
                    // Preselects the relative whose persona matches
                    // App.filtroHorarioMedico.perReserva. FindIndex returns -1 when none matches,
                    // and Math.Max turns that into 0. For example, no match selects the first
                    // card, and a match at index 2 selects the third card.
                    Position = Math.Max(0, listarParientes.FindIndex(x => x.persona == App.filtroHorarioMedico.perReserva));
                    // Skip and FirstOrDefault give null for an empty list; UpdateLabels then
                    // leaves the patient fields of temporalSeleccion untouched.
                    currentItem = listarParientes.Skip(Position).FirstOrDefault();
                    OnPropertyChanged("CurrentItem");  // If not two way binding, we have to raise an event.
                    // Set on the control as well as through the notification, so the carousel
                    // scrolls to the preselected card.
                    listadoPaciente.Position = Position;
                    OnPropertyChanged(nameof(Position));  // If not two way binding, we have to raise an event.
                    // Ensures temporalSeleccion holds the preselected patient even if the user
                    // never swipes the carousel.
                    UpdateLabels();
                    if (listarParientes != null)
                    {
                        // Fetches the doctor's events and builds the week rows with today
                        // highlighted.
                        listadoHorarios.ItemsSource = await generarHorario();

                    }
                    popupLoadingView.IsVisible = false;
                    activityIndicator.IsRunning = false;
                }
                catch (Exception ex)
                {
                    // Any failure in the load is reported with the exception's message through
                    // MessageNotification.ShowMessageSuccess.
                    MessageNotification.ShowMessageSuccess(ex.Message);
                }
            }

        }
        /// <summary>
        /// Fetches the same relatives list as OnAppearing, but always selects the first card at
        /// position 0 and leaves the calendar alone.
        /// </summary>
        private async void cargaInicialPaciente()
        {
            VwCwPersonaParentescoEnvio consulta = new VwCwPersonaParentescoEnvio();
            consulta.personapariente = App.personoLogiadoActivo.persona;
            consulta.estadoParentesco = "A";
            consulta.atributoListNotIn = "tipoparentesco";
            listarParientes = await cwPersonaParentescoServiceImpl.listar(consulta);
            listadoPaciente.ItemsSource = listarParientes;
            currentItem = listarParientes.Skip(0).FirstOrDefault();
            OnPropertyChanged("CurrentItem");  // If not two way binding, we have to raise an event.
            Position = 0;
            OnPropertyChanged(nameof(Position));  // If not two way binding, we have to raise an event.
            UpdateLabels();
        }
        /// <summary>
        /// Turns listaEventos into week rows for the calendar carousel, covering 31 days starting
        /// today. Each row is a VwHorarioMedicoJson with seven numbered slots, slot 1 for Sunday
        /// through slot 7 for Saturday. A day with events is white and carries its date; a day
        /// without events is Gainsboro with an empty date; the day equal to fechaHoy is red.
        /// fechaHoy is today's date when called from generarHorario but the tapped date when called
        /// from Handle_Clicked_Horario, so in practice it marks the highlighted day.
        /// </summary>
        public async Task<List<VwHorarioMedicoJson>> generarHorarioReal(string fechaHoy)
        {
            // Groups are keyed by the event's fecha string and compared below with dates formatted
            // as yyyy-MM-dd, so the keys must use that format to match.
            var fechaAgrupadaMedico = (from s in listaEventos.events.OrderBy(x => x.fecha) group s by s.fecha);

            List<VwHorarioMedicoJson> listaHorarios = new List<VwHorarioMedicoJson>();
            VwHorarioMedicoJson horarioMedico = new VwHorarioMedicoJson();
            // The calendar always starts at the current day, whatever fechaHoy is.
            DateTime fechaTemporal = DateTime.Now;

            // Copies doctor data from the first event of each date group into the labels and
            // temporalSeleccion. The inner break stops after one event, but the outer loop
            // continues, so the values left are those of the last date group in fecha order. With
            // no events these fields stay as they were.
            foreach (var dato in fechaAgrupadaMedico)
            {
                foreach (var data in dato)
                {
                    this.ltMedicos.Text = data.data.nombreCompleto;
                    this.ltEspecialidad.Text = data.data.nombreEspecialidad;
                    imgFavorito.Source = data.data.string2;
                    temporalSeleccion.medico = data.data.medico;
                    temporalSeleccion.idEspecialidad = data.data.idEspecialidad;
                    temporalSeleccion.idHorario = data.data.idHorario;
                    temporalSeleccion.tiempoPromedioAtencion = data.data.tiempoPromedioAtencion;
                    temporalSeleccion.idServicio = data.data.idServicio;
                    temporalSeleccion.nombreEspecialidad = data.data.nombreEspecialidad;
                    temporalSeleccion.nombres = data.data.nombreCompleto;
                    break;
                }
            }
            // Walks 31 consecutive days. For example, starting on a Wednesday, the first row fills
            // only slots 4 to 7 and the earlier slots stay unset.
            for (int i = 1; i <= 31; i++)
            {
                var fechaString = fechaTemporal.ToString("yyyy-MM-dd");
                var fechaCompletaSeleccion = "";
                var border = "";
                var borderTEXT = "";
                var activo = false;
                var borderTxt = "Black";

                // Searches the groups for this day. A match sets the event-day values and breaks,
                // while each non-matching group resets them to the no-event values, so only the
                // values set by a match survive. With no groups at all the colours stay empty
                // strings.
                foreach (var dato in fechaAgrupadaMedico)
                {
                    if (dato.Key.Equals(fechaString))
                    {
                        border = "White";
                        borderTEXT = "Black";
                        activo = true;
                        borderTxt = "Black";
                        fechaCompletaSeleccion = fechaString;
                        // The highlighted day gets a red fill with white text instead of white
                        // with black text.
                        if (dato.Key.Equals(fechaHoy))
                        {
                            borderTEXT = "Red";
                            border = "Red";
                            borderTxt = "White";
                        }
                        break;
                    }
                    else
                    {
                        borderTEXT = "White";
                        border = "Gainsboro";
                        activo = false;
                        borderTxt = "Black";
                    }
                }
                // DayOfWeek gives 0 for Sunday to 6 for Saturday, which selects slot 1 to 7 of the
                // current row.
                switch ((int)fechaTemporal.DayOfWeek)
                {
                    case 0:
                        horarioMedico.bloSemanaColorDia1 = border;
                        horarioMedico.bloSemanaBorderDia1 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia1 = activo;
                        horarioMedico.bloSemanaDia1 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaFecha1 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia1 = borderTxt;
                        horarioMedico.bloSemanaTxtDia1 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);//dddd Miércoles dd miercoles
                        break;
                    case 1:
                        horarioMedico.bloSemanaColorDia2 = border;
                        horarioMedico.bloSemanaBorderDia2 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia2 = activo;
                        horarioMedico.bloSemanaDia2 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaFecha2 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia2 = borderTxt;
                        horarioMedico.bloSemanaTxtDia2 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    case 2:
                        horarioMedico.bloSemanaColorDia3 = border;
                        horarioMedico.bloSemanaBorderDia3 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia3 = activo;
                        horarioMedico.bloSemanaDia3 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaFecha3 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia3 = borderTxt;
                        horarioMedico.bloSemanaTxtDia3 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    case 3:
                        horarioMedico.bloSemanaColorDia4 = border;
                        horarioMedico.bloSemanaBorderDia4 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia4 = activo;
                        horarioMedico.bloSemanaDia4 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaFecha4 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia4 = borderTxt;
                        horarioMedico.bloSemanaTxtDia4 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    case 4:
                        horarioMedico.bloSemanaColorDia5 = border;
                        horarioMedico.bloSemanaBorderDia5 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia5 = activo;
                        horarioMedico.bloSemanaFecha5 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia5 = borderTxt;
                        horarioMedico.bloSemanaDia5 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaTxtDia5 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    case 5:
                        horarioMedico.bloSemanaColorDia6 = border;
                        horarioMedico.bloSemanaBorderDia6 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia6 = activo;
                        horarioMedico.bloSemanaFecha6 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia6 = borderTxt;
                        horarioMedico.bloSemanaDia6 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaTxtDia6 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    // Saturday closes the row. The month name and number come from that Saturday's
                    // date, then the row is added and a new empty row starts.
                    case 6:
                        horarioMedico.bloSemanaColorDia7 = border;
                        horarioMedico.bloSemanaBorderDia7 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia7 = activo;
                        horarioMedico.bloSemanaFecha7 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia7 = borderTxt;
                        horarioMedico.bloSemanaDia7 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaTxtDia7 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        horarioMedico.nombreMes = fechaTemporal.ToString("MMMM", new CultureInfo("es-ES")).ToUpper(); // "MMMM" "dddd" "dd" Miércoles 23
                        horarioMedico.bloSemanaMes = fechaTemporal.Month.ToString();
                        listaHorarios.Add(horarioMedico);
                        horarioMedico = new VwHorarioMedicoJson();
                        border = "";
                        borderTEXT = "";
                        activo = true;
                        break;
                    default:
                        Console.WriteLine("Default case");
                        break;
                }
                fechaTemporal = fechaTemporal.AddDays(1);
            }
            // After the loop, fechaTemporal is today plus 31 days. If that is a Sunday, the
            // Saturday before it already closed the last row. Otherwise the partly filled last row
            // is still pending and is added here.
            if (fechaTemporal.DayOfWeek != DayOfWeek.Sunday) listaHorarios.Add(horarioMedico);
            return listaHorarios;
        }
        /// <summary>
        /// Builds the schedule query from App.filtroHorarioMedico plus fixed filter values, stores
        /// the result in listaEventos, then builds the calendar with today highlighted.
        /// </summary>
        public async Task<List<VwHorarioMedicoJson>> generarHorario()
        {

            VwHorarioMedicoFiltroJson filtro = new VwHorarioMedicoFiltroJson();
            filtro.fechaInicio = App.filtroHorarioMedico.fechaInicio;
            filtro.sucursal = App.filtroHorarioMedico.sucursal;
            filtro.indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual;
            filtro.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
            filtro.medico = App.filtroHorarioMedico.medico;
            // Fixed filter codes sent with every query; only the date, branch, virtual flag,
            // specialty and doctor vary.
            filtro.estado = 2;
            filtro.estadoConsultorio = 2;
            filtro.idGrupoAtencion = 1;
            filtro.idTipoAtencion = 1;
            filtro.string2 = "FECHA_FINAL_NO_PASADA_RANGO";
            filtro.fechaBusqueda = App.filtroHorarioMedico.fechaInicio;

            // Replaces listaEventos, so the days and slots shown afterwards come from this
            // response.
            listaEventos = await vwHorarioMedicoServiceImpl.listadoHorarioMedico(filtro);
            DateTime mifecha = DateTime.Now;
            string fechaHoy = mifecha.ToString("yyyy-MM-dd");
            return await generarHorarioReal(fechaHoy);
        }

        /// <summary>
        /// Keeps currentItem in step with the carousel and copies the new relative into
        /// temporalSeleccion. An item that is not a VwCwPersonaParentescoJson becomes null, and
        /// UpdateLabels then ignores it.
        /// </summary>
        private void OnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            previousItem = e.PreviousItem as VwCwPersonaParentescoJson;
            currentItem = e.CurrentItem as VwCwPersonaParentescoJson;
            UpdateLabels();
        }

        /// <summary>
        /// Records the old and new positions and mirrors whatever currentItem holds at that moment
        /// into personaSeleccion.
        /// </summary>
        private void OnPositionChanged(object sender, PositionChangedEventArgs e)
        {
            previousItemPosition = e.PreviousPosition;
            currentItemPosition = e.CurrentPosition;
            personaSeleccion = currentItem;
            UpdateLabels();
        }

        /// <summary>
        /// Copies the current relative's id, relationship type, name and photo into
        /// temporalSeleccion, and the id into App.entidadFiltrosAux. Does nothing when no item is
        /// current.
        /// </summary>
        private void UpdateLabels()
        {
            if (currentItem != null)
            {
                App.entidadFiltrosAux.persona = currentItem.persona;
                this.temporalSeleccion.pacienteId = currentItem.persona;
                this.temporalSeleccion.tipoPaciente = currentItem.tipoparentesco;
                this.temporalSeleccion.nombreCompleto = currentItem.nombreCompleto;
                this.temporalSeleccion.imgBase64 = currentItem.imgBase64;
            }
        }
        private void OnFrameTapped(object sender, EventArgs e)
        {
        }
        private void OnTap_Favoritos(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Closes the topmost Rg.Plugins.Popup page with animation.
        /// </summary>
        async void Button_OnClicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync(true);
        }
        /// <summary>
        /// Handles a tap on a slot button created by CrearCeldaDia. Its CommandParameter is the
        /// slot's fechaCompleto. The matching event in listaEventos supplies the end time,
        /// description and schedule ids, and the patient and doctor come from temporalSeleccion.
        /// Everything is written into App.filtroHorarioMedicoSeleccion and validad becomes "S",
        /// which lets Continuar proceed and makes OnAppearing skip its reload. The slot list is
        /// then rebuilt with the tapped slot highlighted.
        /// </summary>
        private async void Button_OnRangoClicked(object sender, EventArgs e)
        {
            try
            {
                Button selecionado = (Button)sender;
                VwHorarioMedicoJson item = (VwHorarioMedicoJson)((BindableObject)sender).BindingContext;
                // Slot positions left empty in a partial row have no date and are skipped.
                if (selecionado.CommandParameter != null && (selecionado.CommandParameter as string) != "")
                {
                    var commandParameter = ((Button)sender).CommandParameter;
                    var command = commandParameter.ToString();
                    // First throws if no event has this fechaCompleto, and ParseExact throws if
                    // the text does not match the pattern. In either case the catch below reports
                    // it before anything is stored.
                    var evento = listaEventos.events.First(x => x.fechaCompleto == command);
                    DateTime fecha = DateTime.ParseExact(command, "yyyy-MM-dd HH:mm:ss tt", CultureInfo.InvariantCulture);
                    string fechaCopia = fecha.ToString("yyyy-MM-dd");//2020-07-01
                    // The hour text is formatted with the current culture, so its AM/PM marker
                    // varies; generarHorarioHoras normalizes it before comparing.
                    string horaCopia = fecha.ToString("hh:mm tt");//09:15 am

                    // The full slot text is stored as string3, fechaInicio and fechaBusqueda
                    // alike.
                    App.filtroHorarioMedicoSeleccion.string3 = command;
                    App.filtroHorarioMedicoSeleccion.fechaInicio = command;
                    App.filtroHorarioMedicoSeleccion.fechaBusqueda = command;
                    App.filtroHorarioMedicoSeleccion.horaFin = evento.end;
                    App.filtroHorarioMedicoSeleccion.descripcionConsultorio = evento.description;
                    App.filtroHorarioMedicoSeleccion.sucursalOpt = App.filtroHorarioMedico.sucursal;
                    //datos temporal guardado en la selección MEDICO
                    App.filtroHorarioMedicoSeleccion.medico = this.temporalSeleccion.medico;
                    App.filtroHorarioMedicoSeleccion.idEspecialidad = this.temporalSeleccion.idEspecialidad;
                    // Schedule ids come from the tapped event rather than from temporalSeleccion,
                    // so they belong to the chosen slot.
                    App.filtroHorarioMedicoSeleccion.idHorario = evento.data.idHorario;
                    App.filtroHorarioMedicoSeleccion.tiempoPromedioAtencion = evento.data.tiempoPromedioAtencion;
                    App.filtroHorarioMedicoSeleccion.idServicio = evento.data.idServicio;
                    //datos carrusel PACIENTE
                    App.filtroHorarioMedicoSeleccion.pacienteId = this.temporalSeleccion.pacienteId;
                    App.filtroHorarioMedicoSeleccion.perReserva = this.temporalSeleccion.pacienteId;
                    App.filtroHorarioMedicoSeleccion.perTipoParentesco = this.temporalSeleccion.tipoPaciente;
                    App.filtroHorarioMedicoSeleccion.tcCIFlag = "S";//paciene la consulta lo soportará con  su tarjeta
                    App.filtroHorarioMedicoSeleccion.tcTCFlag = "S";//paciene la consulta lo soportará con  su seguro

                    App.filtroHorarioMedicoSeleccion.nombreCompleto = this.temporalSeleccion.nombreCompleto;
                    App.filtroHorarioMedicoSeleccion.imgBase64 = this.temporalSeleccion.imgBase64;
                    App.img64Global = this.temporalSeleccion.imgBase64;
                    // Marks the selection complete; Button_OnContinuarClicked and OnAppearing both
                    // test this value.
                    App.filtroHorarioMedicoSeleccion.validad = "S";
                    App.filtroHorarioMedicoSeleccion.nombreEspecialidad = this.temporalSeleccion.nombreEspecialidad;
                    App.filtroHorarioMedicoSeleccion.nombres = this.temporalSeleccion.nombres;
                    List<VwHorarioMedicoJson> listaHorarios = new List<VwHorarioMedicoJson>();
                    // Rebuilds the day's slots with the tapped one in red.
                    listaHorarios = await generarHorarioHoras(horaCopia, fechaCopia);//23:00 pm//2020-07-14

                    listadoRangos.ItemsSource = listaHorarios;
                }
            }
            catch (Exception ex)
            {
                MessageNotification.ShowMessageSuccess(ex.Message);
            }
        }
        /// <summary>
        /// Lays out the slots of one day as rows of eight. horaSeleccion is first reduced to "hh:mm
        /// AM" form: for example, "09:15 a. m." loses its dots and spaces to become "09:15am", then
        /// "09:15 AM". A slot whose starTime equals that text is red with white text; the others
        /// are white with black text. Slots are enabled only when their styleClass is
        /// estiloDisponible. A date with no group yields an empty list.
        /// </summary>
        public async Task<List<VwHorarioMedicoJson>> generarHorarioHoras(string horaSeleccion, string fechaSeleccionado)
        {
            #region eliminar espacios
            horaSeleccion = horaSeleccion.Replace(".", "");
            horaSeleccion = horaSeleccion.Replace(" ", "");
            // Needs at least five characters to remain for the hh:mm part; a shorter string throws
            // here.
            String hora = horaSeleccion.Substring(0, 5);
            String copia = horaSeleccion.Substring(horaSeleccion.Length - 2, 2);
            horaSeleccion = hora + " " + copia.ToUpper();
            #endregion
            var fechaAgrupadaMedico = (from s in listaEventos.events.OrderBy(x => x.fecha) group s by s.fecha);

            List<VwHorarioMedicoJson> listaHorarios = new List<VwHorarioMedicoJson>();
            VwHorarioMedicoJson horarioMedico = new VwHorarioMedicoJson();
            foreach (var dato in fechaAgrupadaMedico)
            {
                if (dato.Key.Equals(fechaSeleccionado))
                {
                    // Slots are ordered by title rather than by start time.
                    var tabla = dato.OrderBy(x => x.title);
                    int numeroDia = 1;
                    horarioMedico = new VwHorarioMedicoJson();
                    string backgound = "";
                    string borderTEXT = "";
                    bool activo = true;
                    foreach (var datavalor in tabla)
                    {
                        if (datavalor.starTime.Equals(horaSeleccion))//aqui verificamops
                        {
                            backgound = "Red";
                            borderTEXT = "White";
                        }
                        else
                        {
                            backgound = "White";
                            borderTEXT = "Black";
                        }
                        if (datavalor.styleClass.Equals("estiloDisponible"))
                        {
                            activo = true;
                        }
                        else
                        {
                            activo = false;
                        }
                        // numeroDia is the next free position, 1 to 8, in the current row.
                        switch (numeroDia)
                        {

                            case 1:
                                horarioMedico.bloSemanaTxtDia1 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha1 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia1 = backgound;
                                horarioMedico.bloSemanaTextoColorDia1 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia1 = activo;
                                break;
                            case 2:
                                horarioMedico.bloSemanaTxtDia2 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha2 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia2 = backgound;
                                horarioMedico.bloSemanaTextoColorDia2 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia2 = activo;
                                break;
                            case 3:
                                horarioMedico.bloSemanaTxtDia3 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha3 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia3 = backgound;
                                horarioMedico.bloSemanaTextoColorDia3 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia3 = activo;
                                break;
                            case 4:
                                horarioMedico.bloSemanaTxtDia4 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha4 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia4 = backgound;
                                horarioMedico.bloSemanaTextoColorDia4 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia4 = activo;
                                break;
                            case 5:
                                horarioMedico.bloSemanaTxtDia5 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha5 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia5 = backgound;
                                horarioMedico.bloSemanaTextoColorDia5 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia5 = activo;
                                break;
                            case 6:
                                horarioMedico.bloSemanaTxtDia6 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha6 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia6 = backgound;
                                horarioMedico.bloSemanaTextoColorDia6 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia6 = activo;
                                break;
                            case 7:
                                horarioMedico.bloSemanaTxtDia7 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha7 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia7 = backgound;
                                horarioMedico.bloSemanaTextoColorDia7 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia7 = activo;
                                break;
                            // The eighth slot completes a row; resetting to 0 lets the increment
                            // below start the next row at 1.
                            case 8:
                                horarioMedico.bloSemanaTxtDia8 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha8 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia8 = backgound;
                                horarioMedico.bloSemanaTextoColorDia8 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia8 = activo;
                                listaHorarios.Add(horarioMedico);
                                horarioMedico = new VwHorarioMedicoJson();
                                numeroDia = 0;
                                break;
                        }
                        numeroDia = numeroDia + 1;
                    }
                    // A partly filled row is still pending when numeroDia is above 1. For example,
                    // 10 slots give one full row and a second row holding slots 1 and 2 (numeroDia
                    // 3). Exactly 8 slots leave numeroDia at 1 and add no empty row.
                    if (numeroDia > 1)
                    {
                        listaHorarios.Add(horarioMedico);
                        horarioMedico = new VwHorarioMedicoJson();
                        numeroDia = 0;
                    }
                    // Only one group can match the date, so the search stops here.
                    break;
                }
            }
            return listaHorarios;
        }
        /// <summary>
        /// Goes on to ConfirmarCita when a slot has been chosen; otherwise it shows a message and
        /// pops this page. dobleclick is set on the first tap, so further taps do nothing until
        /// OnAppearing clears it.
        /// </summary>
        async void Button_OnContinuarClicked(object sender, EventArgs e)
        {
            if (!dobleclick)
            {
                dobleclick = true;
                if ("S".Equals(App.filtroHorarioMedicoSeleccion.validad))
                {
                    await Navigation.PushAsync(new ConfirmarCita());
                }
                else
                {
                    MessageNotification.ShowMessageSuccess("Debes seleccionar horario de atención.");
                    await Navigation.PopAsync();
                }
            }
            else
            {
                dobleclick = true;
            }
        }

        /// <summary>
        /// Handles a tap on a calendar day. Its CommandParameter is the day's yyyy-MM-dd date,
        /// which is empty for days without events. The calendar is rebuilt with that day
        /// highlighted. Then the day's slots are built with "10:00 am" as the preselected time,
        /// which normalizes to "10:00 AM" and turns that slot red if the day has one.
        /// </summary>
        async void Handle_Clicked_Horario(object sender, EventArgs e)
        {
            Button control = (Button)sender;
            Button row = (Button)sender;
            VwHorarioMedicoJson objCandidate = new VwHorarioMedicoJson();
            VwHorarioMedicoJson objCandidate2 = (VwHorarioMedicoJson)control.BindingContext;
            var valorMes = DateTime.Now;
            var variable = valorMes.ToString("yyyy-MM-dd");

            if (control.CommandParameter != null && control.CommandParameter != "")
            {
                var mes = control.CommandParameter;

                var rangosDia = new List<VwHorarioMedicoJson>();
                // Rebuilding the calendar also reruns the doctor loop in generarHorarioReal, so
                // the doctor labels and temporalSeleccion are refreshed from listaEventos.
                rangosDia = await generarHorarioReal(mes.ToString());
                listadoHorarios.ItemsSource = rangosDia;



                // The overlay covers only the slot build; the calendar above is rebuilt without
                // it.
                popupLoadingView.IsVisible = true;
                activityIndicator.IsRunning = true;

                var horariosTemplate1_ = new StackLayout();
                var horariosTemplate2_ = new StackLayout();
                var horariosTemplate3_ = new StackLayout();
                var horariosTemplate_ = new StackLayout
                {
                    Padding = new Thickness(0, 1, 0, 1),
                    BackgroundColor = Color.White,


                };

                Grid grid = new Grid();

                var rangosTiempo = new List<VwHorarioMedicoJson>();
                var objHoras = new VwHorarioMedicoJson();

                string selecTurno = "10:00 am";
                rangosTiempo = await generarHorarioHoras(selecTurno, mes.ToString());

                popupLoadingView.IsVisible = false;
                activityIndicator.IsRunning = false;


                // Replaces any slots shown for a previously tapped day.
                listadoRangos.ItemsSource = rangosTiempo;

            }



        }



        /// <summary>
        /// Template for the relatives carousel: a rounded card with the photo decoded from
        /// imgBase64 and the name below it. The converter is looked up once, first in the page's
        /// Resources, which InitializeComponent fills before calling this, then in the
        /// application's resources. If neither has it, the photo binding gets no converter.
        /// </summary>
        DataTemplate CrearPlantillaPaciente()
        {
            object convertidor;
            if (!Resources.TryGetValue("Base64ToImageConverter", out convertidor) && Application.Current != null)
            {
                Application.Current.Resources.TryGetValue("Base64ToImageConverter", out convertidor);
            }

            return new DataTemplate(() =>
            {
                var contenedor = new StackLayout();

                // Uses the CarouselView visual state names: the centred card rises 10 units and
                // its neighbours fade to a quarter opacity.
                var estadoActual = new VisualState { Name = "CurrentItem" };
                estadoActual.Setters.Add(new Setter { Property = VisualElement.TranslationYProperty, Value = -10d });

                var estadoAnterior = new VisualState { Name = "PreviousItem" };
                estadoAnterior.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.25 });

                var estadoSiguiente = new VisualState { Name = "NextItem" };
                estadoSiguiente.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.25 });

                var grupoEstados = new VisualStateGroup { Name = "CommonStates" };
                grupoEstados.States.Add(estadoActual);
                grupoEstados.States.Add(estadoAnterior);
                grupoEstados.States.Add(estadoSiguiente);
                VisualStateManager.GetVisualStateGroups(contenedor).Add(grupoEstados);

                var marco = new Frame
                {
                    BorderColor = Color.Gray,
                    Margin = new Thickness(8),
                    HasShadow = true,
                    HeightRequest = 100,
                    CornerRadius = 20,
                    IsClippedToBounds = true,
                    OutlineColor = Color.Silver,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                var toqueMarco = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                toqueMarco.Tapped += OnFrameTapped;
                marco.GestureRecognizers.Add(toqueMarco);

                var datosPaciente = new StackLayout();
                Grid.SetRow(datosPaciente, 0);
                Grid.SetColumn(datosPaciente, 0);
                Grid.SetRowSpan(datosPaciente, 3);

                var imgPaciente = new Image { HeightRequest = 70 };
                imgPaciente.SetBinding(Image.SourceProperty, new Binding("imgBase64", converter: convertidor as IValueConverter));
                datosPaciente.Children.Add(imgPaciente);

                var lblNombre = new Label
                {
                    FontSize = 9,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                lblNombre.SetBinding(Label.TextProperty, "nombreCompleto");
                datosPaciente.Children.Add(lblNombre);

                marco.Content = datosPaciente;
                contenedor.Children.Add(marco);

                return contenedor;
            });
        }

        /// <summary>
        /// Template for one row of slots: eight buttons in a 4x2 grid, with slots 1 to 4 on the top
        /// row and 5 to 8 below. This matches the eight-slot rows from generarHorarioHoras.
        /// </summary>
        private DataTemplate CrearPlantillaRango()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                // Arguments are slot number, row, column and alignment; only column 0 is
                // start-aligned.
                grid.Children.Add(CrearCeldaDia(1, 0, 0, LayoutOptions.Start));
                grid.Children.Add(CrearCeldaDia(5, 1, 0, LayoutOptions.Start));
                grid.Children.Add(CrearCeldaDia(2, 0, 1, LayoutOptions.Center));
                grid.Children.Add(CrearCeldaDia(6, 1, 1, LayoutOptions.Center));
                grid.Children.Add(CrearCeldaDia(3, 0, 2, LayoutOptions.Center));
                grid.Children.Add(CrearCeldaDia(7, 1, 2, LayoutOptions.Center));
                grid.Children.Add(CrearCeldaDia(4, 0, 3, LayoutOptions.Center));
                grid.Children.Add(CrearCeldaDia(8, 1, 3, LayoutOptions.Center));

                var contenido = new StackLayout();
                contenido.Children.Add(grid);

                var marco = new Frame
                {
                    BorderColor = Color.Gray,
                    Margin = new Thickness(1),
                    HasShadow = true,
                    HeightRequest = 80,
                    CornerRadius = 20,
                    IsClippedToBounds = false,
                    OutlineColor = Color.Silver,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Content = contenido
                };

                var raiz = new StackLayout();
                raiz.Children.Add(marco);
                return raiz;
            });
        }

        /// <summary>
        /// Builds one slot button whose bindings use the numbered property names; for example, dia
        /// 3 binds bloSemanaTxtDia3, bloSemanaFecha3 and so on. The date goes into CommandParameter
        /// for Button_OnRangoClicked and also into AutomationId.
        /// </summary>
        private StackLayout CrearCeldaDia(int dia, int fila, int columna, LayoutOptions alineacion)
        {
            var boton = new Button
            {
                HeightRequest = 35,
                CornerRadius = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 9,
                BorderWidth = 1
            };
            boton.SetBinding(Button.TextProperty, "bloSemanaTxtDia" + dia);
            boton.SetBinding(Button.TextColorProperty, "bloSemanaTextoColorDia" + dia);
            boton.SetBinding(Button.BorderColorProperty, "bloSemanaBorderDia" + dia);
            boton.SetBinding(VisualElement.BackgroundColorProperty, "bloSemanaColorDia" + dia);
            boton.SetBinding(Button.CommandParameterProperty, "bloSemanaFecha" + dia);
            boton.SetBinding(Element.AutomationIdProperty, "bloSemanaFecha" + dia);
            boton.Clicked += Button_OnRangoClicked;
            // Slots whose estado is false are disabled, so only slots with styleClass
            // estiloDisponible can be tapped.
            boton.SetBinding(VisualElement.IsEnabledProperty, "bloSemanaEstadoDia" + dia);

            var celda = new StackLayout
            {
                HorizontalOptions = alineacion,
                VerticalOptions = alineacion
            };
            Grid.SetRow(celda, fila);
            Grid.SetColumn(celda, columna);
            celda.Children.Add(boton);
            return celda;
        }

        /// <summary>
        /// Builds one calendar week row: seven columns, slot 1 for Sunday through 7 for Saturday,
        /// each with the weekday abbreviation over a round day-number button. Unlike the slot
        /// buttons, these have no IsEnabled binding. Days without events therefore stay tappable,
        /// but they carry an empty date that Handle_Clicked_Horario does not act on.
        /// </summary>
        private View CrearPlantillaHorario()
        {
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            var mes = new Label { FontSize = 9, LineBreakMode = LineBreakMode.MiddleTruncation };
            mes.SetBinding(Label.TextProperty, "nombreMes");
            // The month name sits in the short first row and spans columns 0 to 5.
            grid.Children.Add(new StackLayout { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start, Children = { mes } }, 0, 6, 0, 1);
            for (int dia = 1; dia <= 7; dia++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var texto = new Label { FontSize = 9, HorizontalTextAlignment = TextAlignment.Center, LineBreakMode = LineBreakMode.MiddleTruncation };
                texto.SetBinding(Label.TextProperty, "bloSemanaTxtDia" + dia);
                // Slots 5 to 7, Thursday to Saturday, use bold day numbers.
                var boton = new Button
                {
                    FontSize = 9, CornerRadius = 20, WidthRequest = 35, HeightRequest = 35, BorderWidth = 1,
                    VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center,
                    FontAttributes = dia > 4 ? FontAttributes.Bold : FontAttributes.None
                };
                boton.SetBinding(Button.TextProperty, "bloSemanaDia" + dia);
                boton.SetBinding(Button.TextColorProperty, "bloSemanaTextoColorDia" + dia);
                boton.SetBinding(Button.BorderColorProperty, "bloSemanaBorderDia" + dia);
                boton.SetBinding(VisualElement.BackgroundColorProperty, "bloSemanaColorDia" + dia);
                boton.SetBinding(Button.CommandParameterProperty, "bloSemanaFecha" + dia);
                boton.SetBinding(Element.AutomationIdProperty, "bloSemanaFecha" + dia);
                boton.Clicked += Handle_Clicked_Horario;
                grid.Children.Add(new StackLayout { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, Children = { texto, boton } }, dia - 1, 1);
            }
            var toque = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            toque.Tapped += OnFrameTapped;
            var marco = new Frame
            {
                BorderColor = Color.Gray, Margin = new Thickness(1), HasShadow = true, HeightRequest = 80, CornerRadius = 20,
                IsClippedToBounds = false, OutlineColor = Color.Silver, VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = new StackLayout { Children = { grid } }
            };
            marco.GestureRecognizers.Add(toque);
            return new StackLayout { Spacing = 30, Children = { new StackLayout { Children = { marco } } } };
        }
    }
}
