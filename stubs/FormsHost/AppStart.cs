// The AppPaciente part of the host: the settings into the app's Constants, the camera's picture, the device-profiling stand-in, then new App().
using System;
using AppPaciente.Core.Clinica_Persistence.Domain;
using Pridevel;
using Xamarin.Forms;

namespace FormsHost
{
    public sealed partial class Host
    {
        static Application CrearApp(HostSettings s)
        {
            Constants.urlclinicacitas = Constants.urlclinica = s.ApiUrl.TrimEnd('/') + "/api";
            Pasarela(s.GatewayUrl);
            Plugin.Media.CrossMedia.PictureFile = s.PictureFile;
            DependencyService.RegisterSingleton<ITrustDefender>(new TrustDefender());
            return new AppPaciente.App();
        }

        // The card gateway's addresses: the security call in full, the rest as the host part and the protocol the app puts before it.
        static void Pasarela(string url)
        {
            var u = url.TrimEnd('/');
            Constants.protocoloVisa = new Uri(u).Scheme + "://";
            Constants.pruebaUrlVisaSeguridad = Constants.produccionUrlVisaSeguridad = u + "/api.security/v2/security/keys";
            Constants.pruebaUrlVisaPostCompra = Constants.produccionUrlVisaPostCompra = new Uri(u).Authority + "/";
        }
    }

    // Stands in for the Android device-profiling library: records the call, profiles nothing.
    public sealed class TrustDefender : ITrustDefender
    {
        public static string Token;
        public void InitProfiling(string token) => Token = token;
    }
}
