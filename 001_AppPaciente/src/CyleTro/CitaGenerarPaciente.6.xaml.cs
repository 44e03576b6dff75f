using System.Collections.Generic;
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

            this.RangoHorario = new List<RangoCitaMedicoResponse>();
            this.RangoHorarioTipo = new List<RangoCitaMedicoResponse>();
            this.ListaAtencionesDisponibles = new List<Reserva>();
            this.aux_vlist_especialidad_tp1 = null;
            this.aux_vlist_especialidad_tp2 = null;
            this.aux_vlist_especialidad_tp3 = null;
            this.Inicializar();
        }

        private DataTemplate CrearPlantillaSemana()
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
            boton.Clicked += Button_OnRangoClicked;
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
    }
}
