// Stand-in for Xamarin.Forms' Android platform services: one UI thread, timers, Properties file, URI opening.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    // The UI thread: runs posted work one at a time and counts what is pending.
    sealed class UiContext : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> cola = new BlockingCollection<(SendOrPostCallback, object)>();
        public readonly Thread Thread;
        public int Pendientes;
        public long Ultima = Environment.TickCount64;
        public Action AlTerminar;
        public Action<Exception> AlFallar;

        public UiContext()
        {
            Thread = new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var (d, s) in cola.GetConsumingEnumerable())
                {
                    try { d(s); AlTerminar?.Invoke(); }
                    catch (Exception e) { AlFallar?.Invoke(e); }
                    Ultima = Environment.TickCount64;
                    Interlocked.Decrement(ref Pendientes);
                }
            }) { IsBackground = true, Name = "UI" };
            Thread.Start();
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Increment(ref Pendientes);
            try { cola.Add((d, state)); } catch (InvalidOperationException) { }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread) { d(state); return; }
            Exception error = null;
            using var hecho = new ManualResetEventSlim();
            Post(_ => { try { d(state); } catch (Exception e) { error = e; } finally { hecho.Set(); } }, null);
            hecho.Wait();
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        public override SynchronizationContext CreateCopy() => this;

        public void Stop() => cola.CompleteAdding();
    }

    // Counts HTTP requests in flight (HttpClient's diagnostic events).
    sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        public static readonly HttpWatch Instance = new HttpWatch();
        public int EnCurso;
        public long Ultima;
        HttpWatch() => DiagnosticListener.AllListeners.Subscribe(this);
        public void OnNext(DiagnosticListener l) { if (l.Name == "HttpHandlerDiagnosticListener") l.Subscribe(this, (Predicate<string>)(_ => true)); }
        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref EnCurso);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref EnCurso);
            Ultima = Environment.TickCount64;
        }
        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }

    sealed class PlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        readonly UiContext ui;
        readonly Action<string> abrir;
        readonly List<Timer> timers = new List<Timer>();
        public bool Salir;

        public PlatformServices(UiContext ui, Action<string> abrir) { this.ui = ui; this.abrir = abrir; }

        public bool IsInvokeRequired => Thread.CurrentThread != ui.Thread;
        public string RuntimePlatform => Device.Android;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public void BeginInvokeOnMainThread(Action action) => ui.Post(_ => action(), null);
        public Ticker CreateTicker() => throw new NotSupportedException();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Medium => 16, NamedSize.Large => 20,
            NamedSize.Caption => 12, NamedSize.Header => 18, NamedSize.Title => 22, NamedSize.Subtitle => 16, _ => 14
        };
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => abrir(uri.OriginalString);
        public void QuitApplication() => Salir = true;
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer t = null;
            t = new Timer(_ => ui.Post(__ =>
            {
                if (callback()) t.Change(interval, Timeout.InfiniteTimeSpan);
                else lock (timers) { timers.Remove(t); t.Dispose(); }
            }, null));
            lock (timers) timers.Add(t);
            t.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void Stop() { lock (timers) { timers.ForEach(t => t.Dispose()); timers.Clear(); } }
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // Application.Properties kept in a file under the data folder.
    sealed class Deserializer : IDeserializer
    {
        public static string Archivo;

        public Task<IDictionary<string, object>> DeserializePropertiesAsync() =>
            Task.FromResult<IDictionary<string, object>>(File.Exists(Archivo) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(Archivo)) : null);

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            File.WriteAllText(Archivo, JsonConvert.SerializeObject(properties));
            return Task.CompletedTask;
        }
    }
}
