/*
 * Builds a patient-facing page that shows a loading placeholder and then, each time it appears,
 * fetches the persons linked to the logged-in person and replaces its content with a scrollable
 * view. That view holds a grid with two small buttons, a horizontal carousel of those relatives,
 * and a second carousel of two fixed schedule entries. If anything in that rebuild throws, the
 * content becomes an error message instead. The `objList` property is filled in `OnAppearing` and
 * is also read by `listar`, which builds further carousel layouts over the same list using
 * `GetCarouselTemplate`.
 */
using AppPaciente.Core.Clinica_Business.Service.Impl;
using AppPaciente.Core.Clinica_Persistence.Domain;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace AppPaciente.Clinica_Views.ModuloCitas
{
    /// <summary>
    /// The page's Content is set twice: the constructor sets a loading placeholder, and
    /// `OnAppearing` sets either the built layout or an error message.
    /// </summary>
    public class CitasLineaDispnible : ContentPage
    {
        /// <summary>
        /// Both service instances are created in the constructor; `OnAppearing` calls `listar` on
        /// the relatives service.
        /// </summary>
        public VwHorarioMedicoServiceImpl _vwHorarioMedicoServiceImpl;
        public CwPersonaParentescoServiceImpl cwPersonaParentescoServiceImpl;
        public List<VwHorarioMedicoJson> objListHorarios { get; set; }
        /// <summary>
        /// Holds whatever the relatives service returned; a null result selects the "No hay
        /// registros..." branch in `OnAppearing`.
        /// </summary>
        public List<VwCwPersonaParentescoJson> objList { get; set; }
        /// <summary>
        /// The local of the same name declared in `OnAppearing` is a separate empty layout, so this
        /// field keeps holding the loading placeholder.
        /// </summary>
        StackLayout principalStackLayout;
        /// <summary>
        /// Only builds the placeholder; no data is requested until the page appears.
        /// </summary>
        public CitasLineaDispnible()
        {
            Title = "Seleccione Cita";

            _vwHorarioMedicoServiceImpl = new VwHorarioMedicoServiceImpl();
            cwPersonaParentescoServiceImpl = new CwPersonaParentescoServiceImpl();

            var loadingActivityIndicator = new ActivityIndicator
            {
                Color = Color.Blue,
                IsRunning = true,
            };
            principalStackLayout = new StackLayout
            {
                IsVisible = true,
                Padding = 12,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = {
                    loadingActivityIndicator,
                    new Label
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        Text = "Loading...",
                        TextColor = Color.DodgerBlue,
                    }
                }
            };

            // Proportional bounds of (0, 0, 1, 1) with `AbsoluteLayoutFlags.All` ask for the full
            // width and height of a parent `AbsoluteLayout`. These attached values are read only
            // by such a parent.
            AbsoluteLayout.SetLayoutBounds(principalStackLayout, new Rectangle(0f, 0f, 1f, 1f));
            AbsoluteLayout.SetLayoutFlags(principalStackLayout, AbsoluteLayoutFlags.All);

            // The spinner and "Loading..." label stay visible until `OnAppearing` finishes its
            // await and swaps the Content.
            Content = principalStackLayout;
        }

        /// <summary>
        /// Runs on every appearance, so the request and the whole layout are rebuilt each time.
        /// Exceptions from the awaited call land in the catch below, because the await sits inside
        /// the try.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // This empty list is replaced by the awaited result a few lines below.
                objList = new List<VwCwPersonaParentescoJson>();
                VwCwPersonaParentescoEnvio filters = new VwCwPersonaParentescoEnvio();
                // The filter values are sent as they stand; the related person is the one stored
                // as active at app level.
                filters.personapariente = App.personoLogiadoActivo.persona;
                filters.estadoParentesco = "A";
                filters.atributoListNotIn = "tipoparentesco";
                // Everything below runs only after this call completes, so the placeholder stays
                // up during the request.
                objList = await cwPersonaParentescoServiceImpl.listar(filters);

                //CONTENIDO
                CultureInfo culture = new CultureInfo("en-US");
                var scrollView = new ScrollView();
                StackLayout principalStackLayout = new StackLayout();
                StackLayout mainStacklayout = new StackLayout();
                StackLayout stackLayoutBuscar = new StackLayout();
                // Only null is checked here. An empty list still goes to the carousel builder,
                // which then shows an empty relatives carousel above the fixed schedule carousel.
                if (objList != null)
                {
                    stackLayoutBuscar = crearParientesCarrouselLayout(objList);
                }
                else
                {
                    stackLayoutBuscar = new StackLayout
                    {
                        Children = {
                            new Label
                            {
                                Text = "No hay registros...",
                                TextColor = Color.DodgerBlue,
                                VerticalOptions = LayoutOptions.End,
                                HorizontalOptions = LayoutOptions.Center
                            }
                        }
                    };
                }
                // Order matters for display: the relatives block comes first, then the empty local
                // layout.
                mainStacklayout.Children.Add(stackLayoutBuscar);
                mainStacklayout.Children.Add(principalStackLayout);

                StackLayout footerStackLayout = new StackLayout
                {
                    Padding = 10,
                    Spacing = 10,
                    Children = {
                        new Label
                        {
                            TextColor = Color.FromHex("#0CC6BB"),
                            FontSize = 12,
                        },
                        new BoxView { BackgroundColor=Color.FromHex("#002855"),HeightRequest=1 }
                    }
                };

                // Assigning Content here discards the loading placeholder that the constructor
                // set.
                scrollView = new ScrollView
                {
                    Content = mainStacklayout
                };
                Content = scrollView;



                Title = "Seleccione Cita";

                var logout = new ToolbarItem { Text = "Cancel" };
                logout = new ToolbarItem { Text = "Cerrar sesión" };
                // Clearing first keeps repeated appearances from stacking one more toolbar item
                // each time.
                ToolbarItems.Clear();
                ToolbarItems.Add(logout);

                // The binding path resolves against the page's BindingContext, which this file
                // does not set.
                logout.SetBinding(MenuItem.CommandProperty, "DoneClicked");
                // The handler only flips the stored flag and starts saving. `SavePropertiesAsync`
                // is not awaited, so the handler returns before the save completes, and no
                // navigation happens here.
                logout.Clicked += (object sender, EventArgs e) =>
                {
                    Application.Current.Properties["IsLoggedIn"] = false;
                    Application.Current.SavePropertiesAsync();
                };
            }
            catch (Exception)
            {
                Content = new StackLayout
                {
                    Padding = 12,
                    Children = {
                        new Label
                        {
                            Text = "No se pudo cargar la información.",
                            TextColor = Color.DodgerBlue,
                            HorizontalOptions = LayoutOptions.Center
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Returns a vertical layout: a three-column grid holding buttons A and B, then a nested
        /// layout with the relatives carousel above the schedule carousel. The parameter hides the
        /// `objList` property of the same name.
        /// </summary>
        public StackLayout crearParientesCarrouselLayout(List<VwCwPersonaParentescoJson> objList)
        {
            StackLayout stackLayoutTemplateMedico = new StackLayout();
            StackLayout stackLayoutBuscar = new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            // The outer columns are 30 units wide and the middle one takes the remaining width, so
            // the two buttons sit at the left and right edges with empty space between them.
            Grid gridBotones = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(30, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(30, GridUnitType.Absolute) }
                }
            };
            // `Children.Add(view, left, top)` places this button in column 0 and row 0; the next
            // one goes to column 2.
            gridBotones.Children.Add(new Button
            {
                Text = "A",
                FontSize = 11,
                TextColor = Color.White,
                BackgroundColor = Color.FromHex("#0080FF"),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Command = new Command(() => { return; })
            }, 0, 0);
            gridBotones.Children.Add(new Button
            {
                Text = "B",
                FontSize = 11,
                TextColor = Color.White,
                BackgroundColor = Color.FromHex("#0080FF"),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Command = new Command(() => { return; })
            }, 2, 0);
            stackLayoutBuscar.Children.Add(gridBotones);

            stackLayoutTemplateMedico = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start
            };

            // A `PeekAreaInsets` of 50 lets part of the neighbouring cards show. `MandatorySingle`
            // with `Start` alignment makes each swipe settle on exactly one relative, aligned to
            // the start edge.
            CarouselView carousel = new CarouselView
            {
                ItemsSource = objList,
                PeekAreaInsets = 50,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
                {
                    SnapPointsType = SnapPointsType.MandatorySingle,
                    SnapPointsAlignment = SnapPointsAlignment.Start,
                    ItemSpacing = 5,
                },
                ItemTemplate = new DataTemplate(() =>
                {
                    StackLayout TemplateHorarioTitulos = new StackLayout();
                    StackLayout TemplateHorarioTitulosStack = new StackLayout();
                    Image imgMedico = new Image
                    {
                        BackgroundColor = Color.White,
                        WidthRequest = 64,
                        HeightRequest = 64,
                    };
                    imgMedico.HorizontalOptions = LayoutOptions.Center;
                    imgMedico.VerticalOptions = LayoutOptions.Center;
                    // The Source comes from the item's `imgBase64` value, passed through
                    // `ImageConverter`; whatever that converter returns becomes the image.
                    imgMedico.SetBinding(Image.SourceProperty, new Binding("imgBase64", BindingMode.Default, new ImageConverter()));

                    Label nombresLabel = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                        TextColor = Color.Black,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center

                    };
                    nombresLabel.SetBinding(Label.TextProperty, "nombreCompleto");

                    TemplateHorarioTitulosStack.Children.Add(imgMedico);
                    TemplateHorarioTitulosStack.Children.Add(nombresLabel);

                    // Each relative card is fixed at 150 units high, with rounded corners clipping
                    // the image and name.
                    Frame account_templateMedicoFrame = new Frame
                    {
                        BorderColor = Color.Gray,
                        Margin = new Thickness(8),
                        HasShadow = true,
                        HeightRequest = 150,
                        CornerRadius = 20,
                        IsClippedToBounds = true,
                        OutlineColor = Color.Silver,
                        Content = TemplateHorarioTitulosStack
                    };
                    TemplateHorarioTitulos.Children.Add(account_templateMedicoFrame);

                    return TemplateHorarioTitulos;
                })
            };

            // Carousel to navigate among VwHorarioMedicoJson
            List<VwHorarioMedicoJson> horarios = new List<VwHorarioMedicoJson>();
            // These two entries are built in place rather than fetched, so the schedule carousel
            // shows them whatever the service returned.
            horarios.Add(new VwHorarioMedicoJson{ idEspecialidad=1, medico=1, nombreCompleto="Medico Uno", string1="Lu", string2="1" });
            horarios.Add(new VwHorarioMedicoJson { idEspecialidad = 2, medico = 2, string1 = "Ma", string2 = "2", nombreCompleto = "Medico Dos" });

            // The same snapping as the relatives carousel, but with a smaller peek of 20 so more
            // of the current day card is visible.
            CarouselView carouselHorarios = new CarouselView
            {
                ItemsSource = horarios,
                PeekAreaInsets = 20,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
                {
                    SnapPointsType = SnapPointsType.MandatorySingle,
                    SnapPointsAlignment = SnapPointsAlignment.Start,
                    ItemSpacing=5
                },
                ItemTemplate = new DataTemplate(() =>
                {
                    StackLayout TemplateHorarioTitulos = new StackLayout();
                    StackLayout TemplateHorarioTitulosStack = new StackLayout();
                    TemplateHorarioTitulosStack.HeightRequest = 20;
                    TemplateHorarioTitulosStack.WidthRequest = 20;
                    Label TemplateHorarioTitulosLabel1 = new Label
                    {
                        HorizontalTextAlignment = TextAlignment.Center,
                        LineBreakMode=LineBreakMode.MiddleTruncation
                    };
                    // `string1` holds the short day text of each entry, for example "Lu" for the
                    // first one.
                    TemplateHorarioTitulosLabel1.SetBinding(Label.TextProperty, new Binding("string1"));

                    // A `CornerRadius` of 20 is half of the 40-unit width and height, so the
                    // button is drawn as a circle.
                    Button TemplateHorarioTitulosLabel2 = new Button
                    {
                        WidthRequest = 40,
                        HeightRequest = 40,
                        CornerRadius = 20,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center,
                        BorderWidth = 2,
                        BorderColor = Color.Gray,
                        BackgroundColor = Color.White,
                        Command = new Command(() => { return; })
                    };
                    // The circle's text comes from `string2`, so the two entries show "1" and "2".
                    TemplateHorarioTitulosLabel2.SetBinding(Button.TextProperty, new Binding("string2"));

                    TemplateHorarioTitulosStack.Children.Add(TemplateHorarioTitulosLabel1);
                    TemplateHorarioTitulosStack.Children.Add(TemplateHorarioTitulosLabel2);

                    // Each day card is capped at 50 units high, against 150 for the relative
                    // cards.
                    Frame account_templateTitulos = new Frame
                    {
                        BorderColor = Color.Gray,
                        Margin = new Thickness(8),
                        HasShadow = true,
                        HeightRequest = 50,
                        CornerRadius = 20,
                        IsClippedToBounds = true,
                        OutlineColor = Color.Silver,
                        Content = TemplateHorarioTitulosStack
                    };
                    TemplateHorarioTitulos.Children.Add(account_templateTitulos);

                    return TemplateHorarioTitulos;
                })
            };

            // Adding the relatives carousel first places it above the schedule carousel in this
            // vertical stack.
            stackLayoutTemplateMedico.Children.Add(carousel);
            stackLayoutTemplateMedico.Children.Add(carouselHorarios);


            // The carousels are placed under the button grid, which was added first.
            stackLayoutBuscar.Children.Add(stackLayoutTemplateMedico);
            return stackLayoutBuscar;
        }

        /// <summary>
        /// Returns a template whose root is a rounded frame holding one centered label bound to
        /// `nombreCompleto`; its background is bound to the item's `medico` value. `listar` uses it
        /// for its first carousel.
        /// </summary>
        internal DataTemplate GetCarouselTemplate()
        {
            var carouselTemplate = new DataTemplate(() =>
            {
                var grid = new Grid();
                var nombreLabel = new Label { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, Margin = 6 };
                nombreLabel.SetBinding(Label.TextProperty, "nombreCompleto");
                grid.Children.Add(nombreLabel);

                Frame account_templateMedicoFrame = new Frame
                {
                    BorderColor = Color.Bisque,
                    Margin = new Thickness(8),
                    HasShadow = true,
                    HeightRequest = 150,
                    CornerRadius = 20,
                    IsClippedToBounds = true,
                    OutlineColor = Color.Silver,
                    Content = grid
                };
                account_templateMedicoFrame.SetBinding(BackgroundColorProperty, new Binding("medico"));
                return account_templateMedicoFrame;
            });
            return carouselTemplate;
        }

        /// <summary>
        /// Builds three view trees from local variables and returns nothing. The first is a
        /// carousel over `objList` using `GetCarouselTemplate`. The second is a carousel over
        /// `objList` with an image-only template. The third is a horizontal row with two labels and
        /// an image.
        /// </summary>
        public void listar()
        {
            var layout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
            {
                SnapPointsType = SnapPointsType.MandatorySingle,
                SnapPointsAlignment = SnapPointsAlignment.Start,
                ItemSpacing = 10
            };
            var template = GetCarouselTemplate();
            var carouselView = new CarouselView
            {
                ItemsSource = objList,
                ItemsLayout = layout,
                ItemTemplate = template,
                BackgroundColor = Color.LightGray,
                PeekAreaInsets = new Thickness(0, 0, 100, 0),               
                Margin = new Thickness(12),
                AutomationId = "TheCarouselView"
            };

            // The second carousel shares `objList` as its source, but its items use the template
            // assigned below instead of `GetCarouselTemplate`.
            var carouselQueVaa = new CarouselView
            {
                ItemsSource = objList
            };
            var leeeayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
            {
                SnapPointsType = SnapPointsType.MandatorySingle,
                SnapPointsAlignment = SnapPointsAlignment.Start
            };
            carouselQueVaa.ItemsLayout = leeeayout;
            // Each item becomes a centered `AspectFill` image; the template sets no binding on it.
            carouselQueVaa.ItemTemplate = new DataTemplate(() =>
            {
                var image = new Image { Aspect = Aspect.AspectFill, };
                image.HorizontalOptions = LayoutOptions.Center;
                image.VerticalOptions = LayoutOptions.Center;
                return image;
            });

            var image2 = new Image();

            var label = new Label();
            var label2 = new Label();
            var stacklayout = new StackLayout();
            var stacklayout2 = new StackLayout
            {
                BackgroundColor = Color.Olive
            };


            // The paths `Name`, `Type` and `Image` resolve against whatever BindingContext these
            // views receive.
            label.SetBinding(Label.TextProperty, "Name");
            label2.SetBinding(Label.TextProperty, "Type");
            image2.SetBinding(Image.SourceProperty, "Image");
            // A horizontal orientation with Fill lets the label column take the left side, while
            // `image2`, set to End, sits at the right edge.
            stacklayout2.Orientation = StackOrientation.Horizontal;

            stacklayout2.HorizontalOptions = LayoutOptions.Fill;
            image2.HorizontalOptions = LayoutOptions.End;
            label.FontSize = 24;


            // Nesting order: the two labels stack vertically inside `stacklayout`, which becomes
            // the first child of the horizontal row, followed by the image.
            stacklayout.Children.Add(label);
            stacklayout.Children.Add(label2);
            stacklayout2.Children.Add(stacklayout);
            stacklayout2.Children.Add(image2);
        }
    }
}
