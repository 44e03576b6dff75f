// Stand-in for the Android head and Forms' Android platform: starts the app on a UI thread, shows its top page as text, runs typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public sealed class HostSettings
    {
        public string ApiUrl { get; set; } = "http://127.0.0.1:5080";
        public string GatewayUrl { get; set; } = "http://127.0.0.1:5080";
        public string DataDir { get; set; } = "data";
        public string PictureFile { get; set; }
    }

    public sealed partial class Host : IDisposable
    {
        sealed class Invalido : Exception { public Invalido(string m) : base(m) { } }

        readonly UiContext ui = new UiContext();
        readonly PlatformServices plataforma;
        readonly List<object> dialogos = new List<object>();
        readonly List<string> avisos = new List<string>();
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> plantillas = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        readonly Dictionary<Element, string> nombres = new Dictionary<Element, string>();
        List<Page> mostradas = new List<Page>();
        Application app;
        bool barriendo, cerrado;

        public bool Terminado => cerrado || plataforma.Salir;

        public Host(HostSettings s)
        {
            Directory.CreateDirectory(s.DataDir);
            Deserializer.Archivo = Path.Combine(s.DataDir, "properties.json");
            _ = HttpWatch.Instance;
            plataforma = new PlatformServices(ui, a => Avisar("opened: " + a));
            ui.AlFallar = e => { Avisar("error: " + e.GetBaseException().Message); Console.Error.WriteLine(e); };
            ui.AlTerminar = Barrer;
            Device.PlatformServices = plataforma;
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IDeserializer, Deserializer>();
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (p, a) => dialogos.Add(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (p, a) => dialogos.Add(a));
            ui.Post(_ => { while (PopupNavigation.Instance.PopupStack.Count > 0) PopupNavigation.Instance.PopAsync(); app = CrearApp(s); app.SendStart(); }, null);
            EsperarCalma();
        }

        void Avisar(string a) { lock (avisos) avisos.Add(a); }

        public string Run(string command)
        {
            var partes = (command ?? "").Trim().Split(' ', 2);
            string verbo = partes[0].ToLowerInvariant(), resto = partes.Length > 1 ? partes[1].Trim() : "", nota = "";
            if (verbo == "quit" || cerrado) { Dispose(); return ""; }
            try
            {
                if (verbo == "wait")
                {
                    for (var t0 = Environment.TickCount64; Environment.TickCount64 - t0 < 15000; Thread.Sleep(100))
                    {
                        EsperarCalma();
                        var s = Leer(Pantalla);
                        lock (avisos) if ((s + string.Join("\n", avisos)).Contains(resto, StringComparison.OrdinalIgnoreCase)) return s + Consumir();
                    }
                    nota = "?? not shown: " + resto + "\n";
                }
                else if (verbo != "show" && verbo != "") ui.Send(_ => Hacer(verbo, resto), null);
            }
            catch (Invalido e) { nota = "?? " + e.Message + "\n"; }
            catch (Exception e) { nota = "error: " + e.GetBaseException().Message + "\n"; Console.Error.WriteLine(e); }
            EsperarCalma();
            return Leer(Pantalla) + nota + Consumir();
        }

        string Consumir() { lock (avisos) { var s = string.Concat(avisos.Select(a => a + "\n")); avisos.Clear(); return s; } }

        T Leer<T>(Func<T> f) { T r = default; ui.Send(_ => r = f(), null); return r; }

        // Idle: nothing posted, no HTTP in flight, no work queued on the thread pool (continuations on their way to the UI thread), for a quiet moment (with an overall cap).
        void EsperarCalma()
        {
            long desde = Environment.TickCount64;
            for (var t0 = desde; Environment.TickCount64 - t0 < 30000 && !cerrado; Thread.Sleep(20))
            {
                var ahora = Environment.TickCount64;
                if (ThreadPool.PendingWorkItemCount > 0) desde = ahora;
                if (ui.Pendientes == 0 && HttpWatch.Instance.EnCurso <= 0 && ahora - ui.Ultima > 250 && ahora - HttpWatch.Instance.Ultima > 250 && ahora - desde > 250) return;
            }
        }

        // What the platform does after each piece of UI work: pages it shows are enabled, appear and disappear; carousels get their current item.
        void Barrer()
        {
            if (barriendo || app?.MainPage == null) return;
            barriendo = true;
            try
            {
                for (int i = 0; i < 10; i++)
                {
                    foreach (var p in new[] { app.MainPage }.Concat(app.MainPage.Navigation.ModalStack).Concat(PopupNavigation.Instance.PopupStack).SelectMany(Arbol)) p.IsPlatformEnabled = true;
                    var cadena = Cadena(app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage);
                    if (cadena.SequenceEqual(mostradas)) break;
                    var antes = mostradas;
                    mostradas = cadena;
                    foreach (var p in antes.Except(cadena).Reverse()) p.SendDisappearing();
                    foreach (var p in cadena.Except(antes)) p.SendAppearing();
                }
                foreach (var c in Visibles(Arriba()).OfType<CarouselView>())
                {
                    var items = Lista(c.ItemsSource);
                    if (items.Count > 0 && (c.CurrentItem == null || !items.Contains(c.CurrentItem))) { var p = Math.Clamp(c.Position, 0, items.Count - 1); c.CurrentItem = items[p]; c.Position = p; }
                }
            }
            finally { barriendo = false; }
        }

        static IEnumerable<Page> Arbol(Page p) => new[] { p }.Concat(((IElementController)p).LogicalChildren.OfType<Page>().SelectMany(Arbol));

        static Page Actual(Page p) => p switch
        {
            FlyoutPage f => f.IsPresented ? f.Flyout : f.Detail,
            IPageContainer<Page> c => c.CurrentPage,
            _ => null
        };

        static List<Page> Cadena(Page p) { var l = new List<Page>(); for (; p != null; p = Actual(p)) l.Add(p); return l; }

        List<Page> CadenaArriba() => PopupNavigation.Instance.PopupStack.Count > 0 ? new List<Page> { PopupNavigation.Instance.PopupStack.Last() } : mostradas;

        Page Arriba() => CadenaArriba().LastOrDefault();

        static IList Lista(IEnumerable e) => e == null ? new List<object>() : e as IList ?? e.Cast<object>().ToList();

        static IEnumerable<Element> Hijos(Element e) => e is ListView || e is ItemsView || e is RadioButton ? Enumerable.Empty<Element>() : ((IElementController)e).LogicalChildren;

        static IEnumerable<Element> Visibles(Element e) =>
            e == null || e is VisualElement v && !v.IsVisible ? Enumerable.Empty<Element>() : new[] { e }.Concat(Hijos(e).SelectMany(Visibles));

        // Names: x:Name (StyleId or the declaring page's fields), else AutomationId.
        void Nombrar(Element raiz)
        {
            foreach (var e in Visibles(raiz).Where(x => x.GetType().Assembly != typeof(Element).Assembly))
                for (var t = e.GetType(); t.Assembly != typeof(Element).Assembly; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => typeof(Element).IsAssignableFrom(f.FieldType)))
                        if (f.GetValue(e) is Element x && !nombres.ContainsKey(x)) nombres[x] = f.Name;
        }

        string Nombre(Element e) => !string.IsNullOrEmpty(e.StyleId) ? e.StyleId : nombres.TryGetValue(e, out var n) ? n : string.IsNullOrEmpty(e.AutomationId) ? null : e.AutomationId;

        static TapGestureRecognizer Toque(Element e) => (e as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() ?? (e as Span)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();

        static bool Tocable(Element e) => e is Button || e is ImageButton || e is ToolbarItem || Toque(e) != null;

        static string Texto(Label l) => l.FormattedText != null
            ? string.Concat(l.FormattedText.Spans.Select(s => Toque(s) != null ? "[" + s.Text + "]" : s.Text)) : l.Text;

        static bool Igual(string a, string b) => a != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

        string Pantalla()
        {
            var sb = new StringBuilder();
            var pagina = Arriba();
            if (pagina == null) return "(no page)\n";
            foreach (var p in CadenaArriba()) Nombrar(p);
            sb.Append($"== {pagina.Title} ({pagina.GetType().Name}) ==\n");
            foreach (var t in CadenaArriba().SelectMany(p => p.ToolbarItems)) sb.Append($"[{(string.IsNullOrEmpty(t.Text) ? (t.IconImageSource as FileImageSource)?.File : t.Text)}]\n");
            var lineas = new List<string>();
            Describir(pagina, lineas);
            foreach (var l in lineas) sb.Append(l).Append('\n');
            foreach (var d in dialogos)
                sb.Append(d is AlertArguments a ? $"alert: {a.Title} | {a.Message} |{(a.Accept != null ? " [" + a.Accept + "]" : "")} [{a.Cancel}]\n"
                    : d is ActionSheetArguments s ? $"sheet: {s.Title} |{string.Concat((s.Buttons ?? new string[0]).Append(s.Destruction).Append(s.Cancel).Where(b => b != null).Select(b => " [" + b + "]"))}\n" : "");
            return sb.ToString();
        }

        void Describir(Element e, List<string> res)
        {
            if (e is VisualElement v && !v.IsVisible) return;
            var n = Nombre(e);
            string linea = e switch
            {
                Label l => string.IsNullOrWhiteSpace(Texto(l)) ? null : Toque(l) != null ? $"[{Texto(l)}]" : Texto(l),
                Entry x => $"{n ?? x.Placeholder} = {(x.IsPassword ? new string('*', x.Text?.Length ?? 0) : x.Text)}",
                Editor x => $"{n ?? x.Placeholder} = {x.Text}",
                Picker p => $"{n ?? p.Title}: {(p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "-")} (of {p.Items.Count})",
                DatePicker d => $"{n}: {d.Date:yyyy-MM-dd}",
                Button b => $"[{(string.IsNullOrEmpty(b.Text) ? n : b.Text)}]{(b.IsEnabled ? "" : " (disabled)")}",
                ImageButton b => $"[{n ?? (b.Source as FileImageSource)?.File}]{(b.IsEnabled ? "" : " (disabled)")}",
                CheckBox c => $"{n} ({(c.IsChecked ? "x" : " ")})",
                Switch s => $"{n} ({(s.IsToggled ? "on" : "off")})",
                RadioButton r => $"({(r.IsChecked ? "o" : " ")}) {(r.Content is string t ? t : n)}",
                _ when Toque(e) != null => $"[{n ?? Visibles(e).OfType<Label>().Select(Texto).FirstOrDefault(t => !string.IsNullOrWhiteSpace(t)) ?? "tap"}]",
                _ => null
            };
            if (linea != null) res.Add(linea);
            if (e is ListView || e is ItemsView)
            {
                var items = Lista(e is ListView lv ? lv.ItemsSource : ((ItemsView)e).ItemsSource);
                var marca = e is CarouselView cv ? cv.CurrentItem : (e as ListView)?.SelectedItem ?? (e as SelectableItemsView)?.SelectedItem;
                res.Add($"{n ?? e.GetType().Name}: {items.Count} items");
                if (items.Count == 0 && e is ItemsView { EmptyView: string vacio }) res.Add("  " + vacio);
                for (int i = 0; i < items.Count; i++)
                {
                    var sub = new List<string>();
                    Describir(Item(e, i, items), sub);
                    res.Add($"  #{i}{(marca != null && Equals(items[i], marca) ? "*" : "")}: {string.Join(" | ", sub)}");
                }
            }
            else foreach (var h in Hijos(e)) Describir(h, res);
        }

        // An item's content as the platform would make it from the template, the item its BindingContext.
        Element Item(Element lista, int i, IList items)
        {
            if (lista is ListView lv)
            {
                var cell = ((ITemplatedItemsView<Cell>)lv).TemplatedItems[i];
                return cell is ViewCell vc ? vc.View : cell is TextCell tc ? new Label { Text = tc.Text + (string.IsNullOrEmpty(tc.Detail) ? "" : " | " + tc.Detail) } : (Element)cell;
            }
            var iv = (ItemsView)lista;
            var cache = plantillas.GetOrCreateValue(iv);
            var item = items[i] ?? "";
            if (!cache.TryGetValue(item, out var view))
            {
                var t = iv.ItemTemplate is DataTemplateSelector s ? s.SelectTemplate(item, iv) : iv.ItemTemplate;
                view = t?.CreateContent() as View ?? new Label { Text = item.ToString() };
                view.Parent = iv;
                view.BindingContext = item;
                cache[item] = view;
            }
            return view;
        }

        Element Buscar(Element raiz, string clave, Func<Element, bool> tipo)
        {
            Nombrar(raiz);
            return Visibles(raiz).FirstOrDefault(e => tipo(e) && (Igual(Nombre(e), clave) || Igual(e.AutomationId, clave)))
                ?? throw new Invalido("not found: " + clave);
        }

        T Buscar<T>(string clave) where T : Element => (T)Buscar(Arriba(), clave, e => e is T);

        void Hacer(string verbo, string resto)
        {
            var a = resto.Split(' ', 2);
            string uno = a[0], dos = a.Length > 1 ? a[1] : "";
            switch (verbo)
            {
                case "type":
                    var campo = Buscar(Arriba(), uno, e => e is InputView);
                    ((InputView)campo).Text = dos;
                    break;
                case "tap":
                    var m = Regex.Match(uno, @"^(.+)#(\d+)$");
                    if (m.Success && a.Length > 1)
                    {
                        var lista = Buscar(Arriba(), m.Groups[1].Value, e => e is ListView || e is ItemsView);
                        var items = Lista(lista is ListView lv ? lv.ItemsSource : ((ItemsView)lista).ItemsSource);
                        Tocar(Item(lista, int.Parse(m.Groups[2].Value), items), dos);
                    }
                    else Tocar(Arriba(), resto);
                    break;
                case "pick":
                    var picker = Buscar<Picker>(uno);
                    var idx = picker.Items.ToList().FindIndex(x => Igual(x, dos));
                    picker.SelectedIndex = idx >= 0 ? idx : int.TryParse(dos, out var k) ? k : throw new Invalido("no option: " + dos);
                    break;
                case "check":
                    Nombrar(Arriba());
                    switch (Visibles(Arriba()).FirstOrDefault(e => (e is CheckBox || e is Switch || e is RadioButton) && (Igual(Nombre(e), resto) || Igual((e as RadioButton)?.Content as string, resto))))
                    {
                        case CheckBox c: c.IsChecked = !c.IsChecked; break;
                        case Switch s: s.IsToggled = !s.IsToggled; break;
                        case RadioButton r: r.IsChecked = true; break;
                        default: throw new Invalido("not found: " + resto);
                    }
                    break;
                case "select":
                    var l = Buscar(Arriba(), uno, e => e is ListView || e is ItemsView);
                    var n = int.Parse(dos);
                    var its = Lista(l is ListView lv2 ? lv2.ItemsSource : ((ItemsView)l).ItemsSource);
                    if (n < 0 || n >= its.Count) throw new Invalido("no item " + n);
                    if (l is ListView lv3) lv3.NotifyRowTapped(n, ((ITemplatedItemsView<Cell>)lv3).TemplatedItems[n]);
                    else if (l is CarouselView cv) { cv.CurrentItem = its[n]; cv.Position = n; }
                    else if (l is SelectableItemsView sv) sv.SelectedItem = its[n];
                    break;
                case "date":
                    Buscar<DatePicker>(uno).Date = DateTime.ParseExact(dos, "yyyy-MM-dd", null);
                    break;
                case "answer":
                    var d = dialogos.LastOrDefault() ?? throw new Invalido("no alert");
                    if (d is AlertArguments al && (Igual(al.Accept, resto) || Igual(al.Cancel, resto))) { dialogos.Remove(d); al.SetResult(Igual(al.Accept, resto)); }
                    else if (d is ActionSheetArguments sh && (sh.Buttons ?? new string[0]).Append(sh.Cancel).Append(sh.Destruction).FirstOrDefault(b => Igual(b, resto)) is string boton) { dialogos.Remove(d); sh.SetResult(boton); }
                    else throw new Invalido("no button: " + resto);
                    break;
                case "back":
                    Atras();
                    break;
                default:
                    throw new Invalido("unknown command: " + verbo);
            }
        }

        // Tap by name (x:Name/AutomationId), else by the text of a button, toolbar item, span or label (its nearest tappable parent).
        void Tocar(Element raiz, string clave)
        {
            Nombrar(raiz);
            var todos = Visibles(raiz).Concat(raiz == Arriba() ? CadenaArriba().SelectMany(p => p.ToolbarItems) : new ToolbarItem[0]).ToList();
            var objetivo = todos.FirstOrDefault(e => Tocable(e) && (Igual(Nombre(e), clave) || Igual(e.AutomationId, clave)))
                ?? todos.FirstOrDefault(e => e is Button b && Igual(b.Text, clave) || e is ToolbarItem t && (Igual(t.Text, clave) || Igual((t.IconImageSource as FileImageSource)?.File, clave)));
            Label etiqueta = null;
            if (objetivo == null)
                foreach (var l in todos.OfType<Label>())
                {
                    if (l.FormattedText?.Spans.FirstOrDefault(s => Toque(s) != null && Igual(s.Text, clave)) is Span s) { objetivo = s; etiqueta = l; break; }
                    if (Igual(Texto(l), clave) || Igual(l.Text, clave))
                    {
                        for (Element p = l; p != null && !(p is Page); p = p.Parent) if (Tocable(p)) { objetivo = p; break; }
                        if (objetivo != null) break;
                    }
                }
            switch (objetivo)
            {
                case IButtonController b: b.SendClicked(); break;
                case IMenuItemController t: t.Activate(); break;
                case Span s: Toque(s).SendTapped(etiqueta); break;
                case View v when Toque(v) != null: Toque(v).SendTapped(v); break;
                default: throw new Invalido("nothing to tap: " + clave);
            }
        }

        // The hardware back button: the popup, else the modal page, else the navigation.
        void Atras()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            var modales = app.MainPage.Navigation.ModalStack;
            if (popups.Count > 0) { if (!popups.Last().SendBackButtonPressed()) PopupNavigation.Instance.PopAsync(); }
            else if (modales.Count > 0) { if (!modales.Last().SendBackButtonPressed()) app.MainPage.Navigation.PopModalAsync(); }
            else app.MainPage.SendBackButtonPressed();
        }

        public void Dispose()
        {
            if (cerrado) return;
            if (app != null) { ui.Post(_ => app.SendSleep(), null); EsperarCalma(); }
            cerrado = true;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            plataforma.Stop();
            ui.Stop();
        }
    }
}
