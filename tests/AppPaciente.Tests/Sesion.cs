// Test helper: ClinicaApi and the app under FormsHost, in-process, on a free loopback port and a fresh data folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ClinicaApi;
using FormsHost;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppPaciente.Tests
{
    public sealed class Sesion : IDisposable
    {
        public WebApplication Api;
        public readonly string Url, Carpeta;
        public Host Host;
        public string Pantalla;

        public Sesion(string foto = null)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Api = Server.Start(Url);
            Carpeta = Path.Combine(Path.GetTempPath(), "apppaciente-" + Guid.NewGuid().ToString("N"));
            Iniciar(foto);
        }

        public Datos D => Api.Services.GetRequiredService<Datos>();

        public void Iniciar(string foto = null)
        {
            Host?.Dispose();
            Host = new Host(new HostSettings { ApiUrl = Url, GatewayUrl = Url, DataDir = Carpeta, PictureFile = foto });
            Pantalla = Host.Run("show");
        }

        // Runs the commands in turn; returns the last screen.
        public string Run(params string[] comandos)
        {
            foreach (var c in comandos) Pantalla = Host.Run(c);
            return Pantalla;
        }

        public string Entrar(string documento = "45678912", string clave = "Clave123") =>
            Run("type usernameEntry " + documento, "type passwordEntry " + clave, "tap Acceder ahora", "wait Sr(a)");

        public void Dispose()
        {
            Host?.Dispose();
            Api.StopAsync().Wait();
            try { Directory.Delete(Carpeta, true); } catch (IOException) { }
        }
    }
}
