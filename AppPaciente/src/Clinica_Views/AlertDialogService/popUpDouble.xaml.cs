/*
 * Shows a popup with a title, message labels, two tappable links and buttons, and reports the
 * user's choice through the async callback. OK reports true; Cancel and Close report false.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Clinica_Views.AlertDialogService
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popUpDouble : PopupPage
    {
        readonly Func<bool, Task> callback;
        public string url02;
        public string url03;

        // Constructor
        public popUpDouble(string title, string message, string cancel, string ok, Func<bool, Task> callback,string m02,string m04,string m05,string url,string url02,string m06)
        {
            this.callback = callback;
            // The field url02 gets the url argument and url03 gets the url02 argument, because
            // inside the constructor the name url02 means the parameter.
            this.url02 = url;
            url03 = url02;

            InitializeComponent();

            LbTitle.Text = title;
            LbMessage02.Text = m02;
            LbMessage05.Text = m05;

            LbMessage04.Text = m04;
            LbMessage06.Text = m06;

            LbMessage.Text = message;
            // Cancel is hidden when its text is null, empty or whitespace.
            BtCancel.IsVisible = !string.IsNullOrWhiteSpace(cancel);
            LbMessage02.TextColor = Color.Red;
            LbMessage05.TextColor = Color.Red;
            BtOk.Text = ok;
            BtCancel.Text = cancel;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // For example, a 200-high LbMessage03 with 10 padding and 5 margin on each side gives
            // 200+150+20+10 = 380.
            FrContent.HeightRequest = LbMessage03.Height +150+ FrContent.Padding.HorizontalThickness +
                                      GrContent.Margin.HorizontalThickness;
            FrContent.Opacity = 1;
        }

        private void OnLabelTapped(object sender, EventArgs e)
        {
            // new Uri throws on a null or malformed address.
            Device.OpenUri(new Uri(url02));
        }
        private void OnLabelTapped02(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(url03));

        }

        async void BtCancel_Clicked(System.Object sender, System.EventArgs e)
        {
            await callback.Invoke(false);
        }

        async void BtOk_Clicked(System.Object sender, System.EventArgs e)
        {
            await callback.Invoke(true);
        }

        async void BtClose_Clicked(System.Object sender, System.EventArgs e)
        {
            await callback.Invoke(false);
        }
    }
}
