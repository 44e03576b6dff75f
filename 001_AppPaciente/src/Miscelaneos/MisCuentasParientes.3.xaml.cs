using AppPaciente.Core;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace AppPaciente.Miscelaneos
{
    public partial class MisCuentasParientes : ContentPage
    {
        private sealed partial class bw
        {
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

                var scope = new NameScope();
                NameScope.SetNameScope(stlPaciente, scope);
                ((INameScope)scope).RegisterName("imgPaciente", imgPaciente);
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
                if (!root.Resources.TryGetValue("Base64ToImageConverter", out converter) && Application.Current != null)
                {
                    Application.Current.Resources.TryGetValue("Base64ToImageConverter", out converter);
                }
                imgPaciente.SetBinding(Image.SourceProperty, new Binding("imgBase64", converter: converter as IValueConverter));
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
                imgCamara.IsVisible = false;
                imgCamara.IsEnabled = false;
                grdFoto.Children.Add(imgCamara);

                imgEliminar.SetBinding(VisualElement.IsVisibleProperty, new Binding("imgBasura"));
                Grid.SetRow(imgEliminar, 3);
                Grid.SetColumn(imgEliminar, 1);
                imgEliminar.Source = "eliminarPaciente.png";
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
    }
}
