/*
 * Lays out the start times of one day's events as small buttons in a grid when the previous-date
 * button is tapped. The button's command parameter picks the day: events are grouped by their
 * fecha text, and only the matching group is laid out. Its events are sorted by title and placed
 * five per row.
 */
using System;
using AppPaciente.Core.Clinica_Persistence.Domain;
using System.Linq;
using AppPaciente.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using AppPaciente.CyleTro;
namespace AppPaciente.CyleTro
{
    public partial class CitaGenerarPaciente : ContentPage
    {
        //button prev date handler
        void Button_OnClickedAnt(object sender, EventArgs e)
        {
            // The sender must be a Button whose BindingContext is a VwHorarioMedicoJson or null,
            // or the casts throw InvalidCastException; its CommandParameter must be non-null for
            // ToString to succeed.
            var btnTime = (Button)sender;
            VwHorarioMedicoJson horario = new VwHorarioMedicoJson();
            VwHorarioMedicoJson item = (VwHorarioMedicoJson)btnTime.BindingContext;

            //GET VALUES PARAMS BUTTON
            var valorComando = ((Button)sender).CommandParameter.ToString();

            // i is the grid column and j the grid row for the next time button.
            int i = 0;
            int j = 0;
            int k = 0;

            StackLayout stackMaster = new StackLayout();
            StackLayout stackTime = new StackLayout();
            StackLayout stackDay = new StackLayout();

            stackMaster = new StackLayout
            {
                BackgroundColor = Color.White,
                Padding = new Thickness(0, 1, 0, 1) // 0 left, 1 top, 0 right, 1 bottom
            };

            Grid newgrid = new Grid();
            // Groups come out in fecha order; the first whose key equals the command parameter is
            // laid out, then the loop breaks, so no other day is shown.
            foreach (IGrouping<string, CalendarResource> value in from x in listaEventos.events orderby x.fecha select x into x group x by x.fecha)
            {
                if (value.Key.Equals(valorComando))
                {
                    System.Console.WriteLine("Key: " + value.Key);
                    int it = 0;
                    foreach (var eve in from x in value orderby x.title select x)
                    {
                        // With 7 events, the first five go to row 0, columns 0 to 4; at the sixth,
                        // it is 5, so j becomes 1 and i resets, giving cells (0,1) and (1,1).
                        if (it==0)
                        {
                            //FIRST ROW
                            newgrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
                        }else if (it == 5)
                        {
                            //FIVE COLUMNS, NEXT ROW
                            j += 1;
                            it = 0;
                            i = 0;
                        }
                        //beginning code snippet FOR
                        if (j == 0)
                        {
                            // Columns are defined only while filling row 0, so at most five
                            // columns of width 70 exist and later rows reuse them.
                            newgrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 70 });
                        }

                        // Each button's command is empty, so tapping a time does nothing.
                        newgrid.Children.Add(new Button
                        {
                            Text = eve.starTime,
                            FontSize = 10,
                            TextColor = Color.White,
                            BackgroundColor = Color.FromHex("#01c7f8"),
                            VerticalOptions = LayoutOptions.Start,
                            HorizontalOptions = LayoutOptions.Start,
                            Command = new Command(() => { })

                        }, i, j);
                        //ending code snippet FOR
                        i++;
                        it++;
                    }
                    stackMaster.Children.Add(newgrid);

                    break;
                }
            }

        }//end method
    }
}
