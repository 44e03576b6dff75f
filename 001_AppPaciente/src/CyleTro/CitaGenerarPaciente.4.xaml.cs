using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using AppPaciente.Core.Clinica_Persistence.Domain;

namespace AppPaciente.CyleTro
{
    public partial class CitaGenerarPaciente : ContentPage

    {
       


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
                rangosDia = await generarHorarioReal(mes.ToString());
                listadoHorarios.ItemsSource = rangosDia;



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


                listadoRangos.ItemsSource = rangosTiempo;

            }



        }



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
    }
}
