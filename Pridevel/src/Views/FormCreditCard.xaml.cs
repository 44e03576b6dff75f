// The card form: reads the card, runs the gateway flow and leaves the gateway's answer in configuration.Response.
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Pridevel.Controllers;
using Pridevel.Models;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pridevel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormCreditCard : ContentPage
    {
        readonly ConfigurationController configuration;

        public FormCreditCard(ConfigurationController configuration)
        {
            InitializeComponent();
            this.configuration = App.configuration = configuration;
            var ui = configuration.UserInterface;
            BackgroundColor = Colorear(ui.pageColor);
            imgLogo.Source = ui.logo;
            imgLogo.HeightRequest = ui.logoHeight;
            imgLogo.WidthRequest = ui.logoWidth;
            imgLogo.Margin = new Thickness(0, ui.logoTop, 0, 0);
            lblComercio.Text = ui.nombreComercio;
            lblComercio.IsVisible = ui.nombreComercioShow;
            txtNombre.IsVisible = ui.nombreEnable;
            txtApellido.IsVisible = ui.apellidoEnable;
            txtEmail.IsVisible = ui.correoEnable;
            txtNombre.Text = configuration.Transaction.customer?.firstName;
            txtApellido.Text = configuration.Transaction.customer?.lastName;
            txtEmail.Text = configuration.Transaction.customer?.email;
            btnPagar.Text = ui.buttonPaymentText + (ui.buttonPaymentAmount ? ui.buttonPaymentAmountCurrencyConverted ?? ui.buttonPaymentAmountText : "");
            btnPagar.BackgroundColor = Colorear(ui.buttonPaymentColor);
            btnPagar.TextColor = Colorear(ui.buttonPaymentTextColor);
        }

        static Color Colorear(string color) => string.IsNullOrEmpty(color) ? Color.Default : (Color)new ColorTypeConverter().ConvertFromInvariantString(color);

        static bool Vacio(Entry entry) => entry.IsVisible && string.IsNullOrWhiteSpace(entry.Text);

        async void OnAyudaCvv(object sender, EventArgs e)
        {
            if (App.configuration.CheckPopUp) return;
            App.configuration.CheckPopUp = true;
            await PopupNavigation.Instance.PushAsync(new ModalCvv());
        }

        async void OnPagar(object sender, EventArgs e)
        {
            var numero = (txtNumeroTarjeta.Text ?? "").Replace(" ", "");
            var fecha = Regex.Match(txtFechaExpiracion.Text ?? "", @"^(0[1-9]|1[0-2])/(\d{2})$");
            if (numero == "" || string.IsNullOrEmpty(txtFechaExpiracion.Text) || string.IsNullOrEmpty(txtCvv.Text) || Vacio(txtNombre) || Vacio(txtApellido) || Vacio(txtEmail))
                await DisplayAlert("Información", "Complete todos los campos.", "Aceptar");
            else if (!Regex.IsMatch(numero, @"^\d{13,19}$"))
                await DisplayAlert("Información", "El número de tarjeta no es válido.", "Aceptar");
            else if (!fecha.Success)
                await DisplayAlert("Información", "La fecha de expiración debe tener el formato MM/AA.", "Aceptar");
            else if (!Regex.IsMatch(txtCvv.Text, @"^\d{3,4}$"))
                await DisplayAlert("Información", "El CVV debe tener 3 o 4 dígitos.", "Aceptar");
            else
                await PagarAsync(numero, fecha.Groups[1].Value, "20" + fecha.Groups[2].Value);
        }

        async Task PagarAsync(string numero, string mes, string anio)
        {
            btnPagar.IsEnabled = false;
            var c = configuration;
            c.Ecommerce.card = new Card { cardNumber = numero, expirationMonth = mes, expirationYear = anio, cvv2 = txtCvv.Text };
            c.Ecommerce.cardHolder.firstName = txtNombre.Text;
            c.Ecommerce.cardHolder.lastName = txtApellido.Text;
            c.Ecommerce.cardHolder.email = txtEmail.Text;
            if (c.Session.antifraud == null) c.Session.antifraud = c.AntiFraude;
            try
            {
                var response = c.GetSecurityFromConfiguration();
                if (response.StatusCode != HttpStatusCode.Created) response = await c.GetSecurityAsync();
                if (response.StatusCode == HttpStatusCode.Created) response = await c.CreateSessionAsync();
                if (response.StatusCode == HttpStatusCode.OK) response = await c.GetQueryBin(numero.Substring(0, 6));
                if (response.StatusCode == HttpStatusCode.OK) response = await c.CreateTransactionTokenAsync();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    c.SetTrustDefender();
                    c.Transaction.order.tokenId = c.Transaction.tokenId;
                    response = await c.AuthorizeECommerceAsync();
                    c.Response = await response.Content.ReadAsStringAsync();
                    await Navigation.PopAsync();
                    return;
                }
            }
            catch (Exception)
            {
            }
            btnPagar.IsEnabled = true;
            await DisplayAlert("Información", "No se pudo procesar el pago, intente nuevamente.", "Aceptar");
        }
    }
}
