/*
 * Page that, each time it appears, asks the miscellaneous-values service for a message record and
 * binds the result to the page. The button returns the user to the root of the navigation stack.
 */
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Clinica_Views.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmaSeguro : ContentPage
    {

        public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;
        public ConfirmaSeguro()
        {
            InitializeComponent();
            miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                ModelMensajeJson modelMensaje = new ModelMensajeJson();
                MA_MiscelaneosDetalle miscelaneosDetalle = new MA_MiscelaneosDetalle();

                // The table code is always set. The element code is set only when the filter
                // matches below; otherwise it keeps its default.
                miscelaneosDetalle.codigotabla = Constants.MISHEADER_MSJCITA_CLINICA;
                // All three must hold: branch "0001", variebla2 "TAC_SEG" and indicadorVirtual 2.
                // A null sucursal or variebla2 throws here and ends in the catch.
                if (App.filtroHorarioMedico.sucursal.Equals("0001") && App.filtroHorarioMedico.variebla2.Equals("TAC_SEG") && App.filtroHorarioMedico.indicadorVirtual == 2)
                {
                    miscelaneosDetalle.codigoelemento = Constants.MISDET_MSJCITA_CLINICA_TELECONSULTA_SEGURO_INFO_STEP1;
                }

                modelMensaje = await miscelanioVariosServiceImpl.MensajeRetorno(miscelaneosDetalle);
                // A null reply leaves the existing BindingContext in place.
                if (modelMensaje != null)
                {
                    BindingContext = modelMensaje;
                }

            }
            catch (System.Exception ex)
            {
                // The handler is async void, so any failure is shown as a warning here instead of
                // escaping.
                MessageNotification.ShowMessageWarning(ex.Message);
            }
        }

        private async void Button_OnInicioClickedAsync(object sender, System.EventArgs e)
        {
            // This removes every page stacked above the root page.
            await Navigation.PopToRootAsync();
        }

    }
}
