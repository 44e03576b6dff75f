// Stand-in for Xamarin.Essentials (its netstandard build throws off a phone): Launcher and Browser hand the address to Device.OpenUri, which the platform (the host) opens.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            Device.OpenUri(new Uri(uri));
            return Task.CompletedTask;
        }
    }

    public static class Browser
    {
        public static Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
        {
            Device.OpenUri(uri);
            return Task.FromResult(true);
        }
    }

    public enum BrowserLaunchMode { SystemPreferred }
    public enum BrowserTitleMode { Show }

    public class BrowserLaunchOptions
    {
        public BrowserLaunchMode LaunchMode { get; set; }
        public BrowserTitleMode TitleMode { get; set; }
        public System.Drawing.Color? PreferredToolbarColor { get; set; }
        public System.Drawing.Color? PreferredControlColor { get; set; }
    }
}
