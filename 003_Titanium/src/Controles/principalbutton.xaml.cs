/*
 * A main-menu WPF button that shows a title with one underlined shortcut letter, hides itself
 * unless an access parameter is switched on, and opens or closes a list of PrincipalSubButton
 * entries when clicked. The three ParametroAcesso setters each read a parameter for the registered
 * company or client and set Visibility, and Recarrega replays them. A click toggles EstaExpandido,
 * resets the other PrincipalButton instances found in the sibling panels under the grandparent
 * panel, then shows the sub-buttons in this button's colour or hides them. Focus and mouse-over
 * thicken the template's Chrome border and narrow the padding while returning other main buttons
 * to their idle look, and a one-minute timer runs while this button holds focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    ///     Interaction logic for PrincipalButton.xaml
    /// </summary>
    public partial class PrincipalButton : System.Windows.Controls.Button
    {
        private string _parametroAcesso1;

        /// <summary>
        /// A new timer is created on each GotFocus; LostFocus closes whichever one the field holds
        /// at that moment.
        /// </summary>
        public Timer Temporizador;
        private string _parametroAcesso2;
        private string _parametroAcesso3;

        public string ParametroAcesso1
        {
            get { return _parametroAcesso1; }
            set
            {
                _parametroAcesso1 = value;
                try
                {
                    // A name starting with E is looked up for Login.EmpresaRegistrada, one
                    // starting with C for Login.ClienteValrazo; only the value "S" shows the
                    // button, and any other prefix or value hides it. A null name throws inside
                    // the try and the exception is swallowed, leaving Visibility unchanged.
                    if (value.StartsWith("E") && GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" ||
                        value.StartsWith("C") && GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
                        Visibility = Visibility.Visible;
                    else
                        Visibility = Visibility.Hidden;
                }
                catch
                {
                }
            }
        }

        public string ParametroAcesso2
        {
            get { return _parametroAcesso2; }
            set
            {
                _parametroAcesso2 = value; 
                try
                {
                    // Same rule as ParametroAcesso1, writing the same Visibility, so whichever of
                    // the three setters runs last decides whether the button shows.
                    if (value.StartsWith("E") && GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" ||
                        value.StartsWith("C") && GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
                        Visibility = Visibility.Visible;
                    else
                        Visibility = Visibility.Hidden;
                }
                catch
                {
                }
            }
        }

        public string ParametroAcesso3
        {
            get { return _parametroAcesso3; }
            set
            {
                _parametroAcesso3 = value;
                try
                {
                    if (value.StartsWith("E") && GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" ||
                        value.StartsWith("C") && GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
                        Visibility = Visibility.Visible;
                    else
                        Visibility = Visibility.Hidden;
                }
                catch
                {
                }
            }
        }

        private string _titulo;
        public List<PrincipalSubButton> SubMenu { get; set; }

        public string Titulo
        {
            get { return _titulo; }
            set
            {
                // The title marks its shortcut with an underscore: "Ca_dastro" shows "Ca", an
                // underlined 21pt "d", then "astro". With no underscore IndexOf gives -1 and
                // Substring(0, -1) throws, after _titulo has already been stored.
                _titulo = value.ToString();
                var paragrafo = new Paragraph();

                paragrafo.Inlines.Add(value.ToString().Substring(0, value.ToString().IndexOf('_')));

                var letra = new Span();
                var CorPersonalizada = "";

                // If the logged-in user has a hexa_cor_botao, the letter gets no colour or weight
                // of its own and inherits them from the paragraph; otherwise it is bold LawnGreen.
                if (Login.UsuarioRegistrado != null)
                {
                    if (!string.IsNullOrEmpty(Login.UsuarioRegistrado.hexa_cor_botao))
                    {
                        CorPersonalizada = Login.UsuarioRegistrado.hexa_cor_botao;
                    }
                }
                if (string.IsNullOrEmpty(CorPersonalizada))
                {
                    letra.Foreground = Brushes.LawnGreen;
                    letra.FontWeight = FontWeights.Bold;
                }
                letra.TextDecorations = TextDecorations.Underline;
                letra.FontSize = 21;
                letra.FontStretch = FontStretches.UltraExpanded;
                letra.Inlines.Add(value.ToString().Substring(value.ToString().IndexOf('_') + 1, 1));
                paragrafo.Inlines.Add(letra);
                paragrafo.Inlines.Add(value.ToString().Substring(value.ToString().IndexOf('_') + 2));

                // Each assignment appends another paragraph to textoMenu; paragraphs from earlier
                // titles stay in place.
                textoMenu.Blocks.Add(paragrafo);
            }
        }

        public string Atalho
        {
            // The same character the Titulo setter underlines, upper-cased: "Ca_dastro" gives "D".
            get { return Titulo.Substring(Titulo.IndexOf('_') + 1, 1).ToUpper(); }
        }

        public Image Imagem
        {
            get { return imagem; }
            set { imagem = value; }
        }

        private TitaniumCorFundo _fundo;

        public event EventHandler ExpandidoOuRecolhido;

        public TitaniumCorFundo Fundo
        {
            get { return _fundo; }
            set
            {
                // The gradient runs from (0.5, 0.3) to (0.7, 1) in relative coordinates;
                // AplicaCorButton receives it with the chosen colour, and its result becomes
                // Background.
                var corFundo = new LinearGradientBrush();
                corFundo.StartPoint = new Point(0.5, 0.3);
                corFundo.EndPoint = new Point(0.7, 1);
                Background = GerenciadorCores.AplicaCorButton(corFundo, value);
                _fundo = value;
            }
        }

        public bool EstaExpandido;

        public PrincipalButton()
        {
            SubMenu = new List<PrincipalSubButton>();
            InitializeComponent();
            // The title colour is derived once from the Background left by InitializeComponent;
            // later Fundo assignments do not recompute it.
            titulo1.Foreground = GerenciadorCores.ForegroundInversa(Background);
        }

        private void PrincipalButton_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a logged-in access point the height stays at 155, with no screen check and
            // no scaling.
            Height = 155;
            if (Login.PontoDeAcesso == null) return;
            //verifica a resolução de tela
            if (((System.Windows.Forms.SystemInformation.VirtualScreen.Width.ToString() + "x" + System.Windows.Forms.SystemInformation.VirtualScreen.Height.ToString()).Contains("x7")))
            {
                // The string is built as width + "x" + height, so the test matches heights whose
                // first digit is 7: 1366x768 gives 130, while 1920x1080 keeps 155.
                Height = 130;
            }
            //verifica o ponto de acesso, se estiver configurado um escala diferente aplica ao botão principal
            double tamanho = Login.PontoDeAcesso.perc_escala_botao_menu / 100;
            // perc_escala_botao_menu is treated as a percentage, so a value of 100 leaves the
            // height unchanged.
            Height = Height * tamanho;
        }

        public void Recarrega()
        {
            // Reassigning each non-blank parameter reruns its setter against current parameter
            // values, in the order 1, 2, 3, so the last non-blank one sets Visibility.
            if (!String.IsNullOrWhiteSpace(ParametroAcesso1))
                ParametroAcesso1 = ParametroAcesso1;
            if (!String.IsNullOrWhiteSpace(ParametroAcesso2))
                ParametroAcesso2 = ParametroAcesso2;
            if (!String.IsNullOrWhiteSpace(ParametroAcesso3))
                ParametroAcesso3 = ParametroAcesso3;
        }

        public void PrincipalButton_OnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            EstaExpandido = !EstaExpandido;
            Focus();
            // Chrome is looked up by name in the control template and may be absent, hence the
            // null check.
            var border = (Border)Template.FindName("Chrome", this);
            if (border != null)
                border.BorderThickness = new Thickness(10);

            if (SubMenu.Count > 0)
            {
                // Sibling main buttons are the PrincipalButton children of every Panel under this
                // button's grandparent; both the parent and the grandparent must be Panels for
                // these casts to work.
                if (Parent != null)
                foreach (var panel in ((((Parent as Panel).Parent) as Panel).Children).OfType<Panel>())
                {
                    foreach (var principalButton in panel.Children.OfType<PrincipalButton>().Where(p => p != this))
                    {
                        // With a submenu, fully opaque siblings are closed with no border, while
                        // dimmed ones are brought back to full opacity and given a GreenYellow
                        // border.
                        if (principalButton.Opacity == 1)
                        {
                            principalButton.EstaExpandido = false;
                            principalButton.BorderBrush = Brushes.Transparent;
                        }
                        else
                        {
                            principalButton.Opacity = 1;
                            principalButton.BorderBrush = Brushes.GreenYellow;
                        }
                    }
                }
            }
            else
                foreach (var panel in ((((Parent as Panel).Parent) as Panel).Children).OfType<Panel>())
                {
                    // Without a submenu, every sibling is restored to full opacity, closed and
                    // given a transparent border.
                    foreach (var principalButton in panel.Children.OfType<PrincipalButton>().Where(p => p != this))
                    {
                        principalButton.Opacity = 1;
                        principalButton.EstaExpandido = false;
                        principalButton.BorderBrush = Brushes.Transparent;
                    }
                }
            foreach (var sub in SubMenu)
            {
                if (EstaExpandido)
                {
                    // Sub-buttons take this button's colour, then Recarrega reapplies their own
                    // access parameters and title, so an entry whose parameter is off is hidden
                    // again.
                    sub.Fundo = Fundo;
                    sub.Visibility = Visibility.Visible;
                    sub.Recarrega();
                    
                }
                else
                    sub.Visibility = Visibility.Hidden;
            }
            // Focus moves to the first sub-button whether the menu was just opened or closed.
            if (SubMenu.Any())
                SubMenu.First().Focus();
        }

        private void PrincipalButton_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var border = (Border)Template.FindName("Chrome", this);
            if (border != null)
                border.BorderThickness = new Thickness(10);
            Padding = new Thickness(5,Padding.Top,Padding.Right,5);

            if (Parent != null)
            foreach (var panel in ((((Parent as Panel).Parent) as Panel).Children).OfType<Panel>())
            {
                foreach (var principalButton in panel.Children.OfType<PrincipalButton>().Where(p => !Equals(p, this)))
                {
                    // The lost-focus handler ignores its arguments, so it is called directly with
                    // nulls to reset the other buttons' border, padding and timer.
                    principalButton.PrincipalButton_OnLostFocus(null, null);
                }
            }

            Temporizador = new Timer();
            Temporizador.Interval = 60000;
            Temporizador.Enabled = true;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the access to
            // Login.ContextoTitanium is sent to the UI thread through Dispatcher.Invoke.
            Temporizador.Elapsed += delegate (object o, ElapsedEventArgs args)
            {
                if (Temporizador.Interval == 60000)
                {
                        Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate ()
                        {
                            if (Login.ContextoTitanium != null)
                                Login.ContextoTitanium.GetHashCode();
                        }));
                }
            };
            Temporizador.Start();
        }

        private void PrincipalButton_OnLostFocus(object sender, RoutedEventArgs e)
        {
            var border = (Border)Template.FindName("Chrome", this);
            if (border != null)
                border.BorderThickness = new Thickness(0);
            Padding = new Thickness(15, Padding.Top, Padding.Right, 15);
            if (Temporizador != null) Temporizador.Close();
        }

        private void PrincipalButton_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var border = (Border)Template.FindName("Chrome", this);

            if (border != null)
                border.BorderThickness = new Thickness(10);
            Padding = new Thickness(5, Padding.Top, Padding.Right, 5);
            // Focus() raises GotFocus, which repeats this styling and starts a timer, so the
            // sibling reset below runs a second time.
            Focus();
            if (Parent != null)
            foreach (var panel in ((((Parent as Panel).Parent) as Panel).Children).OfType<Panel>())
            {
                foreach (var principalButton in panel.Children.OfType<PrincipalButton>().Where(p => !Equals(p, this)))
                {
                    principalButton.PrincipalButton_OnLostFocus(null, null);
                }
            }
        }

        private void PrincipalButton_OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var border = (Border)Template.FindName("Chrome", this);
            if (border != null)
                border.BorderThickness = new Thickness(0);
            // Moving the mouse away drops the hover look even while the button keeps focus; the
            // timer keeps running until focus is lost.
            Padding = new Thickness(15, Padding.Top, Padding.Right, 15);
        }
    }
}
