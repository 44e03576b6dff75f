/*
 * A Xamarin.Forms page where a patient finds appointment availability either by specialty or by
 * doctor, within the branch and virtual flag held in the shared App.filtroHorarioMedico filter.
 * Each time the page appears it loads that branch's specialties into a picker and restores the
 * search mode saved in App.cbBusqueda. The radio buttons switch modes and clear the results. The
 * search button lists specialty cards or doctor rows. Tapping a result writes the chosen specialty
 * and doctor ids into App.filtroHorarioMedico and then pushes the next page. A dobleclick flag
 * ignores repeat taps until the page appears again.
 */
using AppPaciente.Clinica_Views.AlertDialogService;
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using AppPaciente.Core.Utilitarios;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppPaciente.Clinica_Views.CyleTro
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BusquedaEspeOrMedico : ContentPage
	{
		public cbEspecialidades cbEspecia = new cbEspecialidades();
		public List<SsGeEspecialidadJson> especialidadListarJson { get; set; }
		public SsGeEspecialidadServiceImpl especialidadServiceImpl;
		/// <summary>
		/// Set to true on the first tap of a result button so that later taps are ignored. It is
		/// reset to false in OnAppearing, in the search methods, and when a rule message blocks
		/// navigation.
		/// </summary>
		private bool dobleclick;
		private ViewCell lastCell;
		private readonly IAlertDialogService alertDialogService;
		/// <summary>
		/// True in specialty mode and false in doctor mode; OnBuscarMedicos_Clicked uses it to
		/// choose which search runs.
		/// </summary>
		private bool tipoActivoRadio;
		/// <summary>
		/// medicoActual02 is the doctor row last selected in ltMedicos. A fresh object has medico
		/// 0, which OnTap_Favoritos treats as no selection.
		/// </summary>
		public VwHorarioMedicoJson medicoActual = new VwHorarioMedicoJson();
		public VwHorarioMedicoJson medicoActual02 = new VwHorarioMedicoJson();
		public SsGeEspecialidadJson medicoActual03 = new SsGeEspecialidadJson();
		public int tipoCita { get; set; }
		public string tipoPaciente { get; set; }
		/// <summary>
		/// Picker name used only to check that a specialty was chosen; especialidadBusqueda02 holds
		/// its id, where 0 means none chosen.
		/// </summary>
		public string especialidadBusqueda { get; set; }
		public int especialidadBusqueda02 { get; set; }
		public VwHorarioMedicoServiceImpl vwHorarioMedicoServiceImpl;
		public MedicosFavoritosServiceImpl medicosFavoritosServiceImpl;
		public List<VwHorarioMedicoJson> listadoMedicos { get; set; }
		public MiscelanioVariosServiceImpl miscelanioVariosServiceImpl;
		/// <summary>
		/// Specialties for the current branch, kept in the same order as the cboEspecialidad items,
		/// so a picker index maps straight into this list.
		/// </summary>
		public List<VwListEspecialidad> listaCb = new List<VwListEspecialidad>();

		/// <summary>
		/// Shows the loading overlay and hides both result stacks until OnAppearing has data.
		/// Clearing App.cbBusqueda makes a new page open in specialty mode.
		/// </summary>
		public BusquedaEspeOrMedico()
		{
			InitializeComponent();
			popupLoadingView.IsVisible = true;
			activityIndicator.IsRunning = true;
			stackEspecialidad.IsVisible = false;
			stackMedico.IsVisible = false;
			App.cbBusqueda = null;
			especialidadBusqueda = "";
			especialidadBusqueda02 = 0;
			dobleclick = false;

			especialidadServiceImpl = new SsGeEspecialidadServiceImpl();
			especialidadListarJson = new List<SsGeEspecialidadJson>();
			ltEspecialidad.ItemsSource = new List<SsGeEspecialidadJson>();
			alertDialogService = DependencyService.Get<IAlertDialogService>();
			vwHorarioMedicoServiceImpl = new VwHorarioMedicoServiceImpl();
			medicosFavoritosServiceImpl = new MedicosFavoritosServiceImpl();
			miscelanioVariosServiceImpl = new MiscelanioVariosServiceImpl();
		}

		private async void OnInicioMenu(object sender, EventArgs e)
		{
			await Navigation.PopToRootAsync();
		}

		/// <summary>
		/// Fetches the specialties for the filter's sucursal and indicadorVirtual into listaCb and
		/// clears the picker choice. It does not fill the picker; OnAppearing does that afterwards.
		/// </summary>
		public async Task CargarCbEspec()
		{
			popupLoadingView.IsVisible = true;
			activityIndicator.IsRunning = true;
			especialidadBusqueda = "";
			especialidadBusqueda02 = 0;
			listaCb = await especialidadServiceImpl.ListadoEspecialidadSucursal(App.filtroHorarioMedico.sucursal, App.filtroHorarioMedico.indicadorVirtual);

			// Branch code "0001" gets the "Agenda tu cita" title, and every other branch gets
			// "Adquirir cita".
			if (App.filtroHorarioMedico.sucursal.Equals("0001"))
			{
				labelTXT.Text = "Agenda tu cita";
			}
			else
			{
				labelTXT.Text = "Adquirir cita";
			}

			popupLoadingView.IsVisible = false;
			activityIndicator.IsRunning = false;
		}

		/// <summary>
		/// Runs every time the page becomes visible, including on return from a pushed page, so
		/// selections and lists are wiped and listaCb is reloaded. When App.cbBusqueda is
		/// "Especialidad" or null, the page shows specialty mode; any other value shows doctor
		/// mode.
		/// </summary>
		protected async override void OnAppearing()
		{
			dobleclick = false;
			await CargarCbEspec();
			ltEspecialidad.ItemsSource = new List<SsGeEspecialidadJson>();
			medicoActual02 = new VwHorarioMedicoJson();
			medicoActual03 = new SsGeEspecialidadJson();

			if (App.cbBusqueda != null)
			{
				if (App.cbBusqueda == "Especialidad")
				{
					panelEspecialidad.IsVisible = true;
					tipoActivoRadio = true;
					panelMedicos.IsVisible = false;
					stackEspecialidad.IsVisible = true;
					stackMedico.IsVisible = false;
					// Cleared before refilling so repeat appearances do not duplicate names, and
					// filled in listaCb order to keep the index alignment. In doctor mode the
					// picker is not refilled here.
					cboEspecialidad.Items.Clear();
					foreach (VwListEspecialidad x in listaCb)
					{
						cboEspecialidad.Items.Add(x.nombre);
					}
				}
				else
				{
					panelEspecialidad.IsVisible = false;
					tipoActivoRadio = false;
					panelMedicos.IsVisible = true;
					stackEspecialidad.IsVisible = false;
					stackMedico.IsVisible = true;
				}

				try
				{
					ltMedicos.ItemsSource = new List<VwHorarioMedicoJson>();
					ltEspecialidad.ItemsSource = new List<SsGeEspecialidadJson>();
					BuscadorTexto.Text = "";
					var p = new VwHorarioMedicoJson();
					// The labels show the texts held in string1 and string2 of the shared filter.
					sucursal.Text = App.filtroHorarioMedico.string1;
					distrito.Text = App.filtroHorarioMedico.string2;
					popupLoadingView.IsVisible = false;
					activityIndicator.IsRunning = false;
				}
				catch (Exception ex)
				{
					MessageNotification.ShowMessageWarning(ex.Message);

					popupLoadingView.IsVisible = false;
					activityIndicator.IsRunning = false;
				}
			}
			else
			{
				panelEspecialidad.IsVisible = true;
				tipoActivoRadio = true;
				panelMedicos.IsVisible = false;
				stackEspecialidad.IsVisible = true;
				stackMedico.IsVisible = false;
				cboEspecialidad.Items.Clear();

				foreach (VwListEspecialidad x in listaCb)
				{
					cboEspecialidad.Items.Add(x.nombre);
				}

				try
				{
					BuscadorTexto.Text = "";
					var p = new VwHorarioMedicoJson();
					sucursal.Text = App.filtroHorarioMedico.string1;
					distrito.Text = App.filtroHorarioMedico.string2;

					popupLoadingView.IsVisible = false;
					activityIndicator.IsRunning = false;
				}
				catch (Exception ex)
				{
					MessageNotification.ShowMessageWarning(ex.Message);

					popupLoadingView.IsVisible = false;
					activityIndicator.IsRunning = false;
				}
			}

			popupLoadingView.IsVisible = false;
			activityIndicator.IsRunning = false;
		}

		/// <summary>
		/// Switching mode drops the specialty and doctor ids from the shared filter and clears the
		/// search text and both lists. The mode is saved in App.cbBusqueda so OnAppearing restores
		/// it. Any content other than "Especialidad" selects doctor mode.
		/// </summary>
		private async void OnTipoBuscadorCheckedChangedAsync(object sender, Xamarin.Forms.CheckedChangedEventArgs e)
		{
			var radioButton = sender as RadioButton;
			App.filtroHorarioMedico.idEspecialidad = 0;
			App.filtroHorarioMedico.medico = 0;
			BuscadorTexto.Text = "";

			if (ltEspecialidad.ItemsSource != null)
			{
				ltEspecialidad.ItemsSource = new List<SsGeEspecialidadJson>();
			}

			if (ltMedicos.ItemsSource != null)
			{
				ltMedicos.ItemsSource = new List<VwHorarioMedicoJson>();
			}

			if (radioButton.Content.Equals("Especialidad"))
			{
				App.cbBusqueda = "Especialidad";
				panelEspecialidad.IsVisible = true;
				tipoActivoRadio = true;
				panelMedicos.IsVisible = false;
				stackEspecialidad.IsVisible = true;
				stackMedico.IsVisible = false;
			}
			else
			{
				App.cbBusqueda = "Medico";
				tipoActivoRadio = false;
				panelMedicos.IsVisible = true;
				panelEspecialidad.IsVisible = false;
				stackEspecialidad.IsVisible = false;
				stackMedico.IsVisible = true;
			}
		}

		/// <summary>
		/// Stores the selected specialty card and copies its id into the shared filter. If
		/// SelectedItem is null, medicoActual03 becomes null and reading the id throws. The empty
		/// catch discards the error, so idEspecialidad keeps its previous value.
		/// </summary>
		void onSelect_Especialidad(object sender, SelectedItemChangedEventArgs e)
		{
			try
			{
				var p = new SsGeEspecialidadJson();
				var objetoSeleccionado = e.SelectedItem as SsGeEspecialidadJson;
				medicoActual03 = objetoSeleccionado;
				App.filtroHorarioMedico.idEspecialidad = objetoSeleccionado.idEspecialidad;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds a filter with fixed status 2, attention type and group 1, and the
		/// "FECHA_FINAL_NO_PASADA_RANGO" marker, then binds the returned specialty cards to
		/// ltEspecialidad. It is async void, so its caller cannot await it. On any exception it
		/// shows the message and pops to the root page.
		/// </summary>
		private async void buscarEspecialidades()
		{
			dobleclick = false;
			var f = new VwHorarioMedicoJson();

			try
			{
				popupLoadingView.IsVisible = true;
				activityIndicator.IsRunning = true;

				sucursal.Text = App.filtroHorarioMedico.string1;
				distrito.Text = App.filtroHorarioMedico.string2;

				f.estado = 2;
				f.sucursal = App.filtroHorarioMedico.sucursal;
				f.estadoConsultorio = 2;
				f.idTipoAtencion = 1;
				f.idGrupoAtencion = 1;
				f.string2 = "FECHA_FINAL_NO_PASADA_RANGO";
				// Comes from CboEspecialidad_OnSelectedIndexChanged and narrows the cards to the
				// chosen specialty.
				f.idEspecialidad = especialidadBusqueda02;
				f.indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual;
				JsonConvert.SerializeObject(f);
				especialidadListarJson = await especialidadServiceImpl.ListadoEspecialidadTarjeta(f);
				ltEspecialidad.ItemsSource = especialidadListarJson;

				popupLoadingView.IsVisible = false;
				activityIndicator.IsRunning = false;
			}
			catch (Exception ex)
			{
				MessageNotification.ShowMessageWarning(ex.Message);
				await Navigation.PopToRootAsync();
			}
		}

		/// <summary>
		/// Queries doctor schedules with the same fixed values plus the shared filter and the
		/// search text, and binds the rows as returned. Unlike buscarMedicoFavoritoAsync, it does
		/// not map favorite icons.
		/// </summary>
		private async Task buscarMedicos()
		{
			dobleclick = false;
			var f = new VwHorarioMedicoFiltroJson();

			try
			{
				popupLoadingView.IsVisible = true;
				activityIndicator.IsRunning = true;
				f.sucursal = App.filtroHorarioMedico.sucursal;
				f.estado = 2;
				f.estadoConsultorio = 2;
				f.idGrupoAtencion = 1;
				f.idTipoAtencion = 1;
				f.string2 = "FECHA_FINAL_NO_PASADA_RANGO";
				f.indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual;
				f.fechaInicio = App.filtroHorarioMedico.fechaInicio;
				f.string1 = App.filtroHorarioMedico.string1;
				f.string2 = "FECHA_FINAL_NO_PASADA_RANGO";
				f.string4 = App.filtroHorarioMedico.string2;
				f.string5 = App.filtroHorarioMedico.string5;
				f.horaInicioBusqueda = App.filtroHorarioMedico.horaInicioBusqueda;
				f.medicoBusqueda = BuscadorTexto.Text;
				// This later assignment overwrites the string5 value copied from the filter, so
				// the service receives "APP".
				f.string5 = "APP";
				f.perReservo = App.filtroHorarioMedico.perReserva;
				f.personaSesion = App.personoLogiadoActivo.persona;
				listadoMedicos = new List<VwHorarioMedicoJson>();
				JsonConvert.SerializeObject(f);
				listadoMedicos = await vwHorarioMedicoServiceImpl.listadoMedicos(f);
				ltMedicos.ItemsSource = listadoMedicos;
				popupLoadingView.IsVisible = false;
				activityIndicator.IsRunning = false;
			}
			catch (Exception ex)
			{
				MessageNotification.ShowMessageWarning(ex.Message);
				await Navigation.PopToRootAsync();
			}
		}

		/// <summary>
		/// The button's BindingContext is the specialty card, and its id goes into the shared
		/// filter before CitasMedicos is pushed. The push is not awaited, so the list, listaCb and
		/// the picker fields are cleared at once; OnAppearing reloads them on return.
		/// </summary>
		private async void OnEspecialidad_Clicked(object sender, EventArgs e)
		{
			if (!dobleclick)
			{
				dobleclick = true;
				var v = (Button)sender;
				var especialidad = new SsGeEspecialidadJson();
				especialidad = (SsGeEspecialidadJson)v.BindingContext;
				App.filtroHorarioMedico.idEspecialidad = especialidad.idEspecialidad;
				Navigation.PushAsync(new AppPaciente.CyleTro.CitasMedicos());
				ltEspecialidad.ItemsSource = new List<SsGeEspecialidadJson>();
				listaCb = new List<VwListEspecialidad>();
				especialidadBusqueda = "";
				especialidadBusqueda02 = 0;
			}
			else
			{
				dobleclick = true;
			}
		}

		void ViewCell_Tapped(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Records the selected row, or a fresh empty one when the selection clears, which makes
		/// OnTap_Favoritos ignore taps. It also copies the row's specialty and doctor ids into the
		/// filter. On a null selection, reading the ids throws and the empty catch discards the
		/// error.
		/// </summary>
		void onSelect_Medicos(object sender, SelectedItemChangedEventArgs e)
		{
			try
			{
				var p = new VwHorarioMedicoFiltroJson();
				var objetoSeleccionado = e.SelectedItem as VwHorarioMedicoJson;
				medicoActual02 = objetoSeleccionado ?? new VwHorarioMedicoJson();
				App.filtroHorarioMedico.idEspecialidad = objetoSeleccionado.idEspecialidad;
				App.filtroHorarioMedico.medico = objetoSeleccionado.medico;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Acts only when a row is selected and the tapped icon belongs to that same row, so the
		/// user must select a doctor before tapping its icon. It saves a favorite record for the
		/// logged-in person, with the person's documento as the last user.
		/// </summary>
		private async void OnTap_Favoritos(object sender, EventArgs e)
		{
			if (medicoActual02.medico == 0)
			{
				return;
			}

			var image = (Image)sender;
			var medico = new VwHorarioMedicoJson();
			medico = (VwHorarioMedicoJson)image.BindingContext;

			if (medicoActual02.medico != medico.medico)
			{
				return;
			}

			popupLoadingView.IsVisible = true;
			activityIndicator.IsRunning = true;

			var vwcw = new VwCwMedicosFavoritosJson();
			var f = new VwCwMedicosFavoritos();
			var filtroHorario = App.filtroHorarioMedico;
			var per = App.personoLogiadoActivo;
			vwcw.persona = per.persona;
			vwcw.idMedico = medico.medico;
			vwcw.idEspecialidad = filtroHorario.idEspecialidad;
			vwcw.indicadorVirtual = filtroHorario.indicadorVirtual;
			vwcw.sede = filtroHorario.sucursal;
			vwcw.ultimoUsuario = per.documento;
			// fechaAtencion is DateTime.MinValue here; the current time travels as text in
			// fechaAtencionAPP, formatted dd/MM/yyyy HH:mm:ss.
			vwcw.fechaAtencion = new DateTime();
			vwcw.string1 = "APPMOVIL";
			vwcw.fechaAtencionAPP = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

			// Rows with an idCita above 0 are sent without estado, and all other rows are sent
			// with estado "A"; both cases go through crear.
			if (medico.idCita > 0)
			{
				JsonConvert.SerializeObject(vwcw);
				await medicosFavoritosServiceImpl.crear(vwcw);
			}
			else
			{
				vwcw.estado = "A";
				JsonConvert.SerializeObject(vwcw);
				await medicosFavoritosServiceImpl.crear(vwcw);
			}

			// Reloads the list so the icons show the new state, then resets the selection so the
			// next tap needs a fresh selection.
			await buscarMedicoFavoritoAsync();
			medicoActual02 = new VwHorarioMedicoJson();
		}

		/// <summary>
		/// Sends the same doctor filter as buscarMedicos, with string5 ending as "APP". A null
		/// result binds an empty list and shows a "no available schedules" dialog. Service
		/// exceptions are not caught here and reach the awaiting handler.
		/// </summary>
		private async Task buscarMedicoFavoritoAsync()
		{
			popupLoadingView.IsVisible = true;
			activityIndicator.IsRunning = true;
			var p = new VwHorarioMedicoJson();
			var f = new VwHorarioMedicoFiltroJson();
			f.sucursal = App.filtroHorarioMedico.sucursal;
			f.estado = 2;
			f.estadoConsultorio = 2;
			f.idGrupoAtencion = 1;
			f.idTipoAtencion = 1;
			f.indicadorVirtual = App.filtroHorarioMedico.indicadorVirtual;
			f.fechaInicio = App.filtroHorarioMedico.fechaInicio;
			f.string1 = App.filtroHorarioMedico.string1;
			f.string2 = "FECHA_FINAL_NO_PASADA_RANGO";
			f.medicoBusqueda = BuscadorTexto.Text;
			f.string4 = App.filtroHorarioMedico.string2;
			f.string5 = App.filtroHorarioMedico.string5;
			f.perReservo = App.filtroHorarioMedico.perReserva;
			f.personaSesion = App.personoLogiadoActivo.persona;
			f.horaInicioBusqueda = App.filtroHorarioMedico.horaInicioBusqueda;
			f.string5 = "APP";
			listadoMedicos = new List<VwHorarioMedicoJson>();
			JsonConvert.SerializeObject(f);
			List<VwHorarioMedicoJson> listaMedico = await vwHorarioMedicoServiceImpl.listadoMedicos(f);

			// validacion del medico si tiene horario disponible
			if (listaMedico == null)
			{
				ltMedicos.ItemsSource = listadoMedicos;
				popupLoadingView.IsVisible = false;
				activityIndicator.IsRunning = false;
				alertDialogService.ShowDialogAsync("Información", "El médico no tiene horarios disponibles.", "Cerrar");
				return;
			}

			foreach (VwHorarioMedicoJson item in listaMedico)
			{
				// string3 carries the icon file name: boolMedFav true gives "favoritoMedico.png",
				// while false or null gives "medicosFavoritosOff.png".
				item.string3 = item.boolMedFav == true ? "favoritoMedico.png" : "medicosFavoritosOff.png";
				listadoMedicos.Add(item);
			}

			ltMedicos.ItemsSource = listadoMedicos;
			popupLoadingView.IsVisible = false;
			activityIndicator.IsRunning = false;
		}

		/// <summary>
		/// Writes the tapped row's ids into the shared filter before validation, so they remain
		/// even if navigation is blocked. validarReglaAmbaSede then checks the doctor, specialty
		/// and branch.
		/// </summary>
		private async void OnMedico_Clicked(object sender, EventArgs e)
		{
			if (!dobleclick)
			{
				dobleclick = true;
				var filtroHorarioMedico = new VwHorarioMedicoJson();
				var mensajeReglaAmbaSede = new ModelMensajeJson();
				var mis = new MA_MiscelaneosDetalle();
				var v = (Button)sender;
				var medicoSeleccionado = new VwHorarioMedicoJson();
				medicoSeleccionado = (VwHorarioMedicoJson)v.BindingContext;
				App.filtroHorarioMedico.idEspecialidad = medicoSeleccionado.idEspecialidad;
				App.filtroHorarioMedico.medico = medicoSeleccionado.medico;
				filtroHorarioMedico.idEspecialidad = App.filtroHorarioMedico.idEspecialidad;
				filtroHorarioMedico.medico = App.filtroHorarioMedico.medico;
				filtroHorarioMedico.sucursal = App.filtroHorarioMedico.sucursal;
				mensajeReglaAmbaSede = await miscelanioVariosServiceImpl.validarReglaAmbaSede(filtroHorarioMedico);

				// A result of Constants.NO_DISPONIBLE_MISCELANEO or "TELE" triggers a
				// branch-specific follow-up call. If that call returns an object, its message is
				// shown, dobleclick is reset so the user can pick another doctor, and navigation
				// stops. In every other case, including a null message, CitaGenerarPaciente is
				// pushed.
				if (mensajeReglaAmbaSede.mensaje != null)
				{
					if (mensajeReglaAmbaSede.mensaje == Constants.NO_DISPONIBLE_MISCELANEO)
					{
						var mensajePediatriaNoDispo = await miscelanioVariosServiceImpl.mensajeReglaAmbaSedePediatriaDisp(App.filtroHorarioMedico.sucursal);

						if (mensajePediatriaNoDispo != null)
						{
							alertDialogService.ShowDialogAsync("Información", mensajePediatriaNoDispo.mensaje, "Cerrar");
							dobleclick = false;
							return;
						}
					}
					else if (mensajeReglaAmbaSede.mensaje == "TELE")
					{
						var mensajePoliNoDispo = await miscelanioVariosServiceImpl.mensajeReglaPoliNoDisp(App.filtroHorarioMedico.sucursal);

						if (mensajePoliNoDispo != null)
						{
							alertDialogService.ShowDialogAsync("Información", mensajePoliNoDispo.mensaje, "Cerrar");
							dobleclick = false;
							return;
						}
					}
				}

				Navigation.PushAsync(new AppPaciente.CyleTro.CitaGenerarPaciente());
				medicoActual02 = new VwHorarioMedicoJson();
			}
			else
			{
				dobleclick = true;
			}
		}

		/// <summary>
		/// Clears both selections and both lists before searching. In specialty mode, a missing
		/// picker choice (empty or null name) shows a warning and stops. Doctor mode runs
		/// buscarMedicoFavoritoAsync so that favorite icons are set, and an empty search text is
		/// passed through as is.
		/// </summary>
		private async void OnBuscarMedicos_Clicked(object sender, EventArgs e)
		{
			medicoActual02 = new VwHorarioMedicoJson();
			medicoActual03 = new SsGeEspecialidadJson();

			if (ltEspecialidad.ItemsSource != null)
			{
				ltEspecialidad.ItemsSource = new List<SsGeEspecialidadJson>();
			}

			if (ltMedicos.ItemsSource != null)
			{
				ltMedicos.ItemsSource = new List<VwHorarioMedicoJson>();
			}

			if (especialidadBusqueda == "" || especialidadBusqueda == null)
			{
				if (stackEspecialidad.IsVisible)
				{
					MessageNotification.ShowMessageWarning("Debe seleccionar una especialidad.");
					return;
				}
			}

			if (tipoActivoRadio)
			{
				buscarEspecialidades();
			}
			else
			{
				await buscarMedicoFavoritoAsync();
			}
		}

		/// <summary>
		/// Saves the chosen name and, through the same index, its id from listaCb. For example,
		/// picker index 2 gives listaCb[2].idEspecialidad. When the items are cleared, SelectedItem
		/// is null, so the name becomes null and the id is left unchanged; the null check prevents
		/// listaCb from being read at index -1.
		/// </summary>
		private void CboEspecialidad_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboEspecialidad != null)
			{
				if (cboEspecialidad.SelectedIndex <= cboEspecialidad.Items.Count)
				{
					var nombre = (string)cboEspecialidad.SelectedItem;
					especialidadBusqueda = nombre;

					if (nombre != null)
					{
						var c = listaCb[cboEspecialidad.SelectedIndex];
						especialidadBusqueda02 = c.idEspecialidad;
					}
				}
			}
		}
	}
}
