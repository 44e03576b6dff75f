/*
 * Shows a notice page before a polyclinic appointment is booked. When the page appears, it asks
 * the miscellaneous-values service for a message using two table/element constants. It then
 * overwrites that message's text with a fixed policy notice and binds the model to the page. One
 * button pops back to the navigation root. The other pushes CitasSucursalTipos, and the dobleclick
 * flag lets that happen once per appearance. A helper converts a string containing one HTML anchor
 * into labelled spans.
 */
using System;
using System.Linq;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Xamarin.Forms;

namespace AppPaciente.Clinica_Views.CyleTro
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class CitasPoliAviso : ContentPage
    {
        /// <summary>
        /// The label text depends on App.filtroHorarioMedico.sucursal: "0001" gets "Agenda tu
        /// cita", and any other value gets "Adquirir cita". Equals is called on sucursal, so it
        /// must be non-null when the page is constructed.
        /// </summary>
        public CitasPoliAviso()
        {
            InitializeComponent();
            dobleclick = false;
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                labelTXT.Text = "Agenda tu cita";
            }
            else
            {
                labelTXT.Text = "Adquirir cita";
            }
        }

        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;

        /// <summary>
        /// Set to true on the first tap of the especialidad button, which blocks further pushes
        /// until OnAppearing clears it.
        /// </summary>
        private bool dobleclick;
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Clearing the flag here lets the user push the next page again after navigating back
            // to this one.
            dobleclick = false;
            ModelMensajeJson modelMensajeJson = new ModelMensajeJson();

            VwHorarioMedicoJson vwHorarioMedicoJson = new VwHorarioMedicoJson();
            MA_MiscelaneosDetalle ma_MiscelaneosDetalle = new MA_MiscelaneosDetalle();
            try
            {
                
               
                ma_MiscelaneosDetalle.codigotabla = Core.Clinica_Persistence.Domain.Constants.MISHEADER_MSJCITA_POLICLINICO;
                ma_MiscelaneosDetalle.codigoelemento = Core.Clinica_Persistence.Domain.Constants.MISDET_MSJCITA_POLICLINICO_INICIO;
                modelMensajeJson = new ModelMensajeJson();
                // If the service call throws, the catch shows the exception message and
                // BindingContext keeps its previous value.
                modelMensajeJson = await miscelanioVariosServiceImpl.MensajeRetorno(ma_MiscelaneosDetalle);
                // Whatever text the service returned is replaced here, while the returned model
                // object and its other members are kept.
                modelMensajeJson.mensaje =
                    "" +
                    "La inasistencia y solicitud de devolución o reprogramación de citas ambulatorias y servicios de psicología deben realizarse como mínimo con 2 días hábiles de anticipación a la fecha de la cita para no generar cargos." +
                    "" +
                    "\n\n" +
                    "•De no hacerlo se aplicará un cargo administrativo de S/. 5.00." +
                    "\n" +
                    "•El pago de la consulta implica la aceptación de esta política."+
                    "" +
                    "" +
                    "\n\n" +
                    "Pacientes que cuenten con algún tipo de descuento deberán adquirir su cita llenando el formulario en <a href=\"https://clinic.example/ficha-solicita-cita/form_contacto.php\"  target=\"_blank\"/>www.clinic.example</a> o enviando un mail a teleconsultas@clinic.example de lo contrario continue con el proceso. " +
                    "" +
                    "" +
                    "\n " +
                    "\n" +
                    "Por este medio solo se emiten Boletas y no procede ningún cambio posterior del comprobante a Factura. En caso de requerir una Factura, deberá adquirir su cita por otro medio: llenando el formulario en www.clinic.example o enviando un mail a teleconsultas@clinic.example" +
                    "" +
                    "" +
                    "" +
                    "" +
                    "" +
                    "" +
                    "" +
                    "" +
                    "" +
                    "";

                this.BindingContext = modelMensajeJson;
                
            }
            catch (Exception e)
            {
                MessageNotification.ShowMessageWarning(e.Message);
            }

        }

        /// <summary>
        /// Splits on the first "&lt;a href='" marker. For example, "Ver &lt;a
        /// href='u'&gt;aqui&lt;/a&gt; fin" gives a rest of "u'&gt;aqui&lt;/a&gt; fin". The URL is
        /// "u" (text up to the quote), and the link text is "aqui" (the last '&gt;' piece before
        /// '&lt;'). Only "Ver " and the link become spans, so the text after the anchor and any
        /// later anchors are dropped. A string without the marker becomes one span.
        /// </summary>
        private FormattedString HtmlToFormattedText(string html)
        {
            FormattedString formattedString = new FormattedString();

            var parts = html.Split(new[] { "<a href='" }, StringSplitOptions.None);

            if (parts.Length > 1)
            {
                string beforeLink = parts[0];
                string rest = parts[1];

                string linkUrl = rest.Split('\'')[0];
                string linkText = rest.Split('<')[0].Split('>').Last();

                var link = new Span
                {
                    Text = linkText,
                    TextColor = Color.Blue,
                    TextDecorations = TextDecorations.Underline,
                    GestureRecognizers =
                    {
                        new TapGestureRecognizer
                        {
                            // The Uri is built only when the span is tapped, so a non-absolute
                            // linkUrl throws at tap time.
                            Command = new Command(() => Device.OpenUri(new Uri(linkUrl)))
                        }
                    }
                };

                formattedString.Spans.Add(new Span { Text = beforeLink });
                formattedString.Spans.Add(link);
            }
            else
            {
                formattedString.Spans.Add(new Span { Text = html });
            }

            return formattedString;
        }
        async void Button_OnInicioClickedAsync(object sender, EventArgs e)
        {
            await Navigation.PopToRootAsync();
        }

        void Button_OnEspecialidadClicked(object sender, EventArgs e)
        {

            if (!dobleclick)
            {
                dobleclick = true;
                // PushAsync is not awaited, so the flag is what stops a quick second tap from
                // pushing a duplicate page.
                Navigation.PushAsync(new CitasSucursalTipos());

            }
            else
            {
                // The flag stays true, so repeated taps do nothing until the page appears again.
                dobleclick = true;
            }
        }

    }

}
