// Stand-in for the Android head's entry point: settings from arguments or environment, then the app as text, driven by commands on standard input.
using System;

namespace FormsHost
{
    static class Program
    {
        static void Main(string[] args)
        {
            string Opcion(string nombre, string variable, string porDefecto)
            {
                var i = Array.IndexOf(args, "--" + nombre);
                return i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable(variable) ?? porDefecto;
            }
            var s = new HostSettings();
            s.ApiUrl = Opcion("api", "FORMSHOST_API", s.ApiUrl);
            s.GatewayUrl = Opcion("gateway", "FORMSHOST_GATEWAY", s.GatewayUrl);
            s.DataDir = Opcion("data", "FORMSHOST_DATA", s.DataDir);
            s.PictureFile = Opcion("picture", "FORMSHOST_PICTURE", s.PictureFile);
            using var host = new Host(s);
            Console.Write(host.Run("show"));
            string linea;
            while (!host.Terminado && (linea = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + linea);
                Console.Write(host.Run(linea));
            }
        }
    }
}
