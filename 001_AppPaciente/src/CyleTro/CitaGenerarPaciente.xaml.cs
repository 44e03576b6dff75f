using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.CyleTro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CitaGenerarPaciente : ContentPage
    {
        public CalendarListResource listaEventos { get; set; }

        public CwPersonaParentescoServiceImpl cwPersonaParentescoServiceImpl;
        public PersonamastServiceImpl personamastServiceImpl;
        public List<VwCwPersonaParentescoJson> listarParientes { get; set; }

        public VwCwPersonaParentescoJson personaSeleccion { get; set; }
        public VwHorarioMedicoFiltroJson temporalSeleccion { get; set; }

        public int Position { get; set; }
        private VwCwPersonaParentescoJson previousItem;
        private VwCwPersonaParentescoJson currentItem;

        private int previousItemPosition;
        private int currentItemPosition;

        public VwHorarioMedicoServiceImpl vwHorarioMedicoServiceImpl;
        private bool dobleclick;
        public CitaGenerarPaciente()
        {
            InitializeComponent();
            dobleclick = false;
            cwPersonaParentescoServiceImpl = new CwPersonaParentescoServiceImpl();
            personamastServiceImpl = new PersonamastServiceImpl();
            personaSeleccion = new VwCwPersonaParentescoJson();
            vwHorarioMedicoServiceImpl = new VwHorarioMedicoServiceImpl();
            listaEventos = new CalendarListResource();
            temporalSeleccion = new VwHorarioMedicoFiltroJson();
            App.filtroHorarioMedicoSeleccion = new VwHorarioMedicoFiltroJson();
            if (App.filtroHorarioMedico.sucursal.Equals("0001"))
            {
                labelTXT.Text = "Agenda tu cita";
            }
            else
            {
                labelTXT.Text = "Adquirir cita";
            }

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            dobleclick = false;
            VwCwPersonaParentescoEnvio consulta = new VwCwPersonaParentescoEnvio();

            if (App.filtroHorarioMedico.validad == null)
            {
                listarParientes = new List<VwCwPersonaParentescoJson>();
                listaEventos = new CalendarListResource();
                try
                {
                    popupLoadingView.IsVisible = true;
                    activityIndicator.IsRunning = true;
                    consulta.personapariente = App.personoLogiadoActivo.persona;
                    consulta.estadoParentesco = "A";
                    consulta.atributoListNotIn = "tipoparentesco";
                    listarParientes = await cwPersonaParentescoServiceImpl.listar(consulta);
                    listadoPaciente.ItemsSource = listarParientes;
                    currentItem = listarParientes.Skip(0).FirstOrDefault();
                    OnPropertyChanged("CurrentItem");  // If not two way binding, we have to raise an event.
                    Position = 0;
                    OnPropertyChanged(nameof(Position));  // If not two way binding, we have to raise an event.
                    UpdateLabels();
                    if (listarParientes != null)
                    {
                        listadoHorarios.ItemsSource = await generarHorario();

                    }
                    popupLoadingView.IsVisible = false;
                    activityIndicator.IsRunning = false;
                }
                catch (Exception ex)
                {
                    MessageNotification.ShowMessageSuccess(ex.Message);
                }
            }

        }
        private async void cargaInicialPaciente()
        {
            VwCwPersonaParentescoEnvio consulta = new VwCwPersonaParentescoEnvio();
            consulta.personapariente = App.usuarioActivo.persona;
            consulta.estadoParentesco = "A";
            consulta.atributoListNotIn = "tipoparentesco";
            listarParientes = await cwPersonaParentescoServiceImpl.listar(consulta);
            listadoPaciente.ItemsSource = listarParientes;
            currentItem = listarParientes.Skip(0).FirstOrDefault();
            OnPropertyChanged("CurrentItem");  // If not two way binding, we have to raise an event.
            Position = 0;
            OnPropertyChanged(nameof(Position));  // If not two way binding, we have to raise an event.
            UpdateLabels();
        }
        public async Task<List<VwHorarioMedicoJson>> generarHorarioReal(string fechaHoy)
        {
            var fechaAgrupadaMedico = (from s in listaEventos.events.OrderBy(x => x.fecha) group s by s.fecha);

            List<VwHorarioMedicoJson> listaHorarios = new List<VwHorarioMedicoJson>();
            VwHorarioMedicoJson horarioMedico = new VwHorarioMedicoJson();
            DateTime fechaTemporal = DateTime.Now;

            foreach (var dato in fechaAgrupadaMedico)
            {
                foreach (var data in dato)
                {
                    this.ltMedicos.Text = data.data.nombreCompleto;
                    this.ltEspecialidad.Text = data.data.nombreEspecialidad;
                    imgFavorito.Source = data.data.string2;
                    temporalSeleccion.medico = data.data.medico;
                    temporalSeleccion.idEspecialidad = data.data.idEspecialidad;
                    temporalSeleccion.idHorario = data.data.idHorario;
                    temporalSeleccion.tiempoPromedioAtencion = data.data.tiempoPromedioAtencion;
                    temporalSeleccion.idServicio = data.data.idServicio;
                    temporalSeleccion.nombreEspecialidad = data.data.nombreEspecialidad;
                    temporalSeleccion.nombres = data.data.nombreCompleto;
                    break;
                }
            }
            for (int i = 1; i <= 31; i++)
            {
                var fechaString = fechaTemporal.ToString("yyyy-MM-dd");
                var fechaCompletaSeleccion = "";
                var border = "";
                var borderTEXT = "";
                var activo = false;
                var borderTxt = "Black";

                foreach (var dato in fechaAgrupadaMedico)
                {
                    if (dato.Key.Equals(fechaString))
                    {
                        border = "White";
                        borderTEXT = "Black";
                        activo = true;
                        borderTxt = "Black";
                        fechaCompletaSeleccion = fechaString;
                        if (dato.Key.Equals(fechaHoy))
                        {
                            borderTEXT = "Red";
                            border = "Red";
                            borderTxt = "White";
                        }
                        break;
                    }
                    else
                    {
                        borderTEXT = "White";
                        border = "Gainsboro";
                        activo = false;
                        borderTxt = "Black";
                    }
                }
                switch ((int)fechaTemporal.DayOfWeek)
                {
                    case 0:
                        horarioMedico.bloSemanaColorDia1 = border;
                        horarioMedico.bloSemanaBorderDia1 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia1 = activo;
                        horarioMedico.bloSemanaDia1 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaFecha1 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia1 = borderTxt;
                        horarioMedico.bloSemanaTxtDia1 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);//dddd Miércoles dd miercoles
                        break;
                    case 1:
                        horarioMedico.bloSemanaColorDia2 = border;
                        horarioMedico.bloSemanaBorderDia2 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia2 = activo;
                        horarioMedico.bloSemanaDia2 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaFecha2 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia2 = borderTxt;
                        horarioMedico.bloSemanaTxtDia2 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    case 2:
                        horarioMedico.bloSemanaColorDia3 = border;
                        horarioMedico.bloSemanaBorderDia3 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia3 = activo;
                        horarioMedico.bloSemanaDia3 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaFecha3 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia3 = borderTxt;
                        horarioMedico.bloSemanaTxtDia3 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    case 3:
                        horarioMedico.bloSemanaColorDia4 = border;
                        horarioMedico.bloSemanaBorderDia4 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia4 = activo;
                        horarioMedico.bloSemanaDia4 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaFecha4 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia4 = borderTxt;
                        horarioMedico.bloSemanaTxtDia4 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    case 4:
                        horarioMedico.bloSemanaColorDia5 = border;
                        horarioMedico.bloSemanaBorderDia5 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia5 = activo;
                        horarioMedico.bloSemanaFecha5 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia5 = borderTxt;
                        horarioMedico.bloSemanaDia5 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaTxtDia5 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    case 5:
                        horarioMedico.bloSemanaColorDia6 = border;
                        horarioMedico.bloSemanaBorderDia6 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia6 = activo;
                        horarioMedico.bloSemanaFecha6 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia6 = borderTxt;
                        horarioMedico.bloSemanaDia6 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaTxtDia6 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        break;
                    case 6:
                        horarioMedico.bloSemanaColorDia7 = border;
                        horarioMedico.bloSemanaBorderDia7 = borderTEXT;
                        horarioMedico.bloSemanaActivoDia7 = activo;
                        horarioMedico.bloSemanaFecha7 = fechaCompletaSeleccion;
                        horarioMedico.bloSemanaTextoColorDia7 = borderTxt;
                        horarioMedico.bloSemanaDia7 = fechaTemporal.Day.ToString();
                        horarioMedico.bloSemanaTxtDia7 = fechaTemporal.ToString("dddd", new CultureInfo("es-ES")).ToUpper().Substring(0, 3);
                        horarioMedico.nombreMes = fechaTemporal.ToString("MMMM", new CultureInfo("es-ES")).ToUpper(); // "MMMM" "dddd" "dd" Miércoles 23
                        horarioMedico.bloSemanaMes = fechaTemporal.Month.ToString();
                        listaHorarios.Add(horarioMedico);
                        horarioMedico = new VwHorarioMedicoJson();
                        border = "";
                        borderTEXT = "";
                        activo = true;
                        break;
                    default:
                        Console.WriteLine("Default case");
                        break;
                }
                fechaTemporal = fechaTemporal.AddDays(1);
            }
            return listaHorarios;
        }
        public async Task<List<VwHorarioMedicoJson>> generarHorario()
        {

            VwHorarioMedicoFiltroJson filtro = new VwHorarioMedicoFiltroJson();
            filtro.fechaInicio = App.filtroHorarioMedico.fechaInicio;
            filtro.sucursal = App.filtroHorarioMedico.sucursal;
            filtro.indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual;
            filtro.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
            filtro.medico = App.filtroHorarioMedico.medico;
            filtro.estado = 2;
            filtro.estadoConsultorio = 2;
            filtro.idGrupoAtencion = 1;
            filtro.idTipoAtencion = 1;
            filtro.string2 = "FECHA_FINAL_NO_PASADA_RANGO";
            filtro.fechaBusqueda = App.filtroHorarioMedico.fechaInicio;

            listaEventos = await vwHorarioMedicoServiceImpl.listadoHorarioMedico(filtro);
            DateTime mifecha = DateTime.Now;
            string fechaHoy = mifecha.ToString("yyyy-MM-dd");
            return await generarHorarioReal(fechaHoy);
        }

        private void OnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            previousItem = e.PreviousItem as VwCwPersonaParentescoJson;
            currentItem = e.CurrentItem as VwCwPersonaParentescoJson;
            UpdateLabels();
        }

        private void OnPositionChanged(object sender, PositionChangedEventArgs e)
        {
            previousItemPosition = e.PreviousPosition;
            currentItemPosition = e.CurrentPosition;
            personaSeleccion = currentItem;
            UpdateLabels();
        }

        private void UpdateLabels()
        {
            if (currentItem != null)
            {
                App.entidadFiltrosAux.persona = currentItem.persona;
                this.temporalSeleccion.pacienteId = currentItem.persona;
                this.temporalSeleccion.tipoPaciente = currentItem.tipoparentesco;
                this.temporalSeleccion.nombreCompleto = currentItem.nombreCompleto;
                this.temporalSeleccion.imgBase64 = currentItem.imgBase64;
            }
        }
        private void OnFrameTapped(object sender, EventArgs e)
        {
        }
        private void OnTap_Favoritos(object sender, EventArgs e)
        {
        }
        async void Button_OnClicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync(true);
        }
        private async void Button_OnRangoClicked(object sender, EventArgs e)
        {
            try
            {
                Button selecionado = (Button)sender;
                VwHorarioMedicoJson item = (VwHorarioMedicoJson)((BindableObject)sender).BindingContext;
                if (selecionado.CommandParameter != null && (selecionado.CommandParameter as string) != "")
                {
                    var commandParameter = ((Button)sender).CommandParameter;
                    var command = commandParameter.ToString();
                    DateTime fecha = DateTime.ParseExact(command, "yyyy-MM-dd HH:mm:ss tt", CultureInfo.InvariantCulture);
                    string fechaCopia = fecha.ToString("yyyy-MM-dd");//2020-07-01
                    string horaCopia = fecha.ToString("hh:mm tt");//09:15 am

                    App.filtroHorarioMedicoSeleccion.string3 = command;
                    App.filtroHorarioMedicoSeleccion.fechaInicio = command;
                    App.filtroHorarioMedicoSeleccion.fechaBusqueda = command;
                    //datos temporal guardado en la selección MEDICO
                    App.filtroHorarioMedicoSeleccion.medico = this.temporalSeleccion.medico;
                    App.filtroHorarioMedicoSeleccion.idEspecialidad = this.temporalSeleccion.idEspecialidad;
                    App.filtroHorarioMedicoSeleccion.idHorario = this.temporalSeleccion.idHorario;
                    App.filtroHorarioMedicoSeleccion.tiempoPromedioAtencion = this.temporalSeleccion.tiempoPromedioAtencion;
                    App.filtroHorarioMedicoSeleccion.idServicio = this.temporalSeleccion.idServicio;
                    //datos carrusel PACIENTE
                    App.filtroHorarioMedicoSeleccion.pacienteId = this.temporalSeleccion.pacienteId;
                    App.filtroHorarioMedicoSeleccion.perReserva = App.personoLogiadoActivo.persona;
                    App.filtroHorarioMedicoSeleccion.perTipoParentesco = this.temporalSeleccion.tipoPaciente;
                    App.filtroHorarioMedicoSeleccion.perTipoParentesco = this.temporalSeleccion.perTipoParentesco;
                    App.filtroHorarioMedicoSeleccion.tcCIFlag = "S";//paciene la consulta lo soportará con  su tarjeta
                    App.filtroHorarioMedicoSeleccion.tcTCFlag = "S";//paciene la consulta lo soportará con  su seguro

                    App.filtroHorarioMedicoSeleccion.nombreCompleto = this.temporalSeleccion.nombreCompleto;
                    App.filtroHorarioMedicoSeleccion.imgBase64 = this.temporalSeleccion.imgBase64;
                    App.filtroHorarioMedicoSeleccion.validad = "S";
                    App.filtroHorarioMedicoSeleccion.nombreEspecialidad = this.temporalSeleccion.nombreEspecialidad;
                    App.filtroHorarioMedicoSeleccion.nombres = this.temporalSeleccion.nombres;
                    List<VwHorarioMedicoJson> listaHorarios = new List<VwHorarioMedicoJson>();
                    listaHorarios = await generarHorarioHoras(horaCopia, fechaCopia);//23:00 pm//2020-07-14

                    listadoRangos.ItemsSource = listaHorarios;
                }
            }
            catch (Exception ex)
            {
                MessageNotification.ShowMessageSuccess(ex.Message);
            }
        }
        public async Task<List<VwHorarioMedicoJson>> generarHorarioHoras(string horaSeleccion, string fechaSeleccionado)
        {
            #region eliminar espacios
            horaSeleccion = horaSeleccion.Replace(".", "");
            horaSeleccion = horaSeleccion.Replace(" ", "");
            String hora = horaSeleccion.Substring(0, 5);
            String copia = horaSeleccion.Substring(horaSeleccion.Length - 2, 2);
            horaSeleccion = hora + " " + copia.ToUpper();
            #endregion
            var fechaAgrupadaMedico = (from s in listaEventos.events.OrderBy(x => x.fecha) group s by s.fecha);

            List<VwHorarioMedicoJson> listaHorarios = new List<VwHorarioMedicoJson>();
            VwHorarioMedicoJson horarioMedico = new VwHorarioMedicoJson();
            foreach (var dato in fechaAgrupadaMedico)
            {
                if (dato.Key.Equals(fechaSeleccionado))
                {
                    var tabla = dato.OrderBy(x => x.title);
                    int numeroDia = 1;
                    horarioMedico = new VwHorarioMedicoJson();
                    string backgound = "";
                    string borderTEXT = "";
                    bool activo = true;
                    foreach (var datavalor in tabla)
                    {
                        if (datavalor.starTime.Equals(horaSeleccion))//aqui verificamops
                        {
                            backgound = "Red";
                            borderTEXT = "White";
                        }
                        else
                        {
                            backgound = "White";
                            borderTEXT = "Black";
                        }
                        if (datavalor.styleClass.Equals("estiloDisponible"))
                        {
                            activo = true;
                        }
                        else
                        {
                            activo = false;
                        }
                        switch (numeroDia)
                        {

                            case 1:
                                horarioMedico.bloSemanaTxtDia1 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha1 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia1 = backgound;
                                horarioMedico.bloSemanaTextoColorDia1 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia1 = activo;
                                break;
                            case 2:
                                horarioMedico.bloSemanaTxtDia2 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha2 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia2 = backgound;
                                horarioMedico.bloSemanaTextoColorDia2 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia2 = activo;
                                break;
                            case 3:
                                horarioMedico.bloSemanaTxtDia3 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha3 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia3 = backgound;
                                horarioMedico.bloSemanaTextoColorDia3 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia3 = activo;
                                break;
                            case 4:
                                horarioMedico.bloSemanaTxtDia4 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha4 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia4 = backgound;
                                horarioMedico.bloSemanaTextoColorDia4 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia4 = activo;
                                break;
                            case 5:
                                horarioMedico.bloSemanaTxtDia5 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha5 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia5 = backgound;
                                horarioMedico.bloSemanaTextoColorDia5 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia5 = activo;
                                break;
                            case 6:
                                horarioMedico.bloSemanaTxtDia6 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha6 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia6 = backgound;
                                horarioMedico.bloSemanaTextoColorDia6 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia6 = activo;
                                break;
                            case 7:
                                horarioMedico.bloSemanaTxtDia7 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha7 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia7 = backgound;
                                horarioMedico.bloSemanaTextoColorDia7 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia7 = activo;
                                break;
                            case 8:
                                horarioMedico.bloSemanaTxtDia8 = datavalor.starTime;
                                horarioMedico.bloSemanaFecha8 = datavalor.fechaCompleto;
                                horarioMedico.bloSemanaColorDia8 = backgound;
                                horarioMedico.bloSemanaTextoColorDia8 = borderTEXT;
                                horarioMedico.bloSemanaEstadoDia8 = activo;
                                listaHorarios.Add(horarioMedico);
                                horarioMedico = new VwHorarioMedicoJson();
                                numeroDia = 0;
                                break;
                        }
                        numeroDia = numeroDia + 1;
                    }
                    if (numeroDia < 8)
                    {
                        listaHorarios.Add(horarioMedico);
                        horarioMedico = new VwHorarioMedicoJson();
                        numeroDia = 0;
                    }
                    break;
                }
            }
            return listaHorarios;
        }
        async void Button_OnContinuarClicked(object sender, EventArgs e)
        {
            if (!dobleclick)
            {
                dobleclick = true;
                if ("S".Equals(App.filtroHorarioMedicoSeleccion.validad))
                {
                    await Navigation.PushAsync(new ConfirmarCita());
                }
                else
                {
                    MessageNotification.ShowMessageSuccess("Debes seleccionar horario de atención.");
                    await Navigation.PopAsync();
                }
            }
            else
            {
                dobleclick = false;
            }
        }
    }
}
