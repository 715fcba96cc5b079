/*
 * A two-tone WPF button whose caption can mark a shortcut letter with an underscore and whose
 * colours follow focus and mouse hover. Titulo splits the caption across the labels, and Fundo
 * paints the panel through GerenciadorCores. The Loaded handler remembers the starting colour in
 * CorDeFundo so that losing focus or the mouse restores it after focus, hover or a click made the
 * panel transparent. The IControleValrazo members report it as always valid, and defineEditavel
 * enables or dims it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para TitaniumButton.xaml
    /// </summary>
    public partial class TitaniumButton : IControleValrazo
    {
        private string _titulo;
        private TitaniumCorFundo _fundo;
        /// <summary>
        /// Colour to return to on LostFocus; set in the Loaded handler only when Fundo is not
        /// Transparente, because focus, hover and click all switch Fundo to Transparente.
        /// </summary>
        private TitaniumCorFundo CorDeFundo;

        public string Atalho
        {
            get => atalhoLabel.Content.ToString();
            // A non-empty shortcut gets horizontal padding; setting an empty one leaves the
            // previous padding in place.
            set
            {
                atalhoLabel.Content = value;
                if (!string.IsNullOrEmpty(value))
                    atalhoLabel.Padding = new Thickness(2, 0, 2, 0);
            }
        }

        public string Titulo
        {
            get => _titulo;
            set
            {
                _titulo = value;
                // Without an underscore, the caption shows in textoLabel. With one, the text
                // before and after the first underscore goes to esquerdaLabel and direitaLabel,
                // and the character right after it becomes the shortcut letter and Atalho. For
                // example, Sa_lvar gives Sa, l and var.
                if (!_titulo.Contains("_"))
                {
                    textoLabel.Content = _titulo;
                    atalhoLabel.Visibility = textoLabel.Visibility = Visibility.Visible;
                    esquerdaLabel.Visibility = direitaLabel.Visibility = letraAtalhoLabel.Visibility = Visibility.Hidden;
                }
                else
                {
                    _titulo = value;
                    esquerdaLabel.Visibility = direitaLabel.Visibility = letraAtalhoLabel.Visibility = Visibility.Visible;
                    atalhoLabel.Visibility = textoLabel.Visibility = Visibility.Hidden;
                    esquerdaLabel.Content = _titulo.Substring(0, _titulo.IndexOf('_'));
                    letraAtalhoLabel.Content = Atalho = _titulo.Substring(_titulo.IndexOf('_') + 1, 1);
                    direitaLabel.Content = _titulo.Substring(_titulo.IndexOf('_') + 2);
                }
                // A caption ending in the shortcut letter, such as Sai_r, leaves direitaLabel
                // empty, so its padding is removed.
                if (direitaLabel.Content.ToString().Length == 0)
                    direitaLabel.Padding = new Thickness(0, 0, 0, 0);
            }
        }

        public bool TamanhoPersonalizado { get; set; }

        public bool TamanhoFonte { get; set; }

        public bool VisivelAoAlterar { get; set; }

        public bool VisivelAoInserir { get; set; }

        public bool VisivelAoVisualizar { get; set; }

        public Brush Frente { get; set; }

        public TitaniumCorFundo Fundo
        {
            get => _fundo;
            set
            {
                // Each assignment builds a fresh gradient brush for the panel; _fundo keeps the
                // enum value for the Loaded and LostFocus handlers.
                var corLinear = new LinearGradientBrush();
                botaoPanel.Background = GerenciadorCores.AplicaCorButton(corLinear, value);
                _fundo = value;
            }
        }

        public TitaniumButton()
        {
            InitializeComponent();
            // The constructor runs before XAML or initializer values are applied, so
            // TamanhoPersonalizado and Frente still hold their defaults here; the Loaded and focus
            // handlers apply Frente later.
            if (!TamanhoPersonalizado)
            {
                FontSize = 15;
                Height = 30;
            }
            atalhoLabel.FontSize = FontSize;
            textoLabel.FontSize = FontSize;
            Fundo = TitaniumCorFundo.AzulNaval;
            textoLabel.Foreground = Frente ?? Brushes.White;
            VisivelAoVisualizar = true;
        }

        /// <summary>
        /// For buttons built in code, Titulo is set before Atalho, so an explicit atalho, even an
        /// empty one, replaces the letter taken from the caption.
        /// </summary>
        public TitaniumButton(string texto, string atalho = "", RoutedEventHandler? e = null) : this()
        {
            Titulo = texto;
            Atalho = atalho;
            if (e != null)
                Click += e;
        }

        public string getMensagemErro()
        {
            return "";
        }

        public bool getValid()
        {
            return true;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e) { }

        public void defineEditavel(bool isEditavel)
        {
            // VisivelAoAlterar keeps the button enabled even when the form is not editable; a
            // disabled button is drawn at half opacity.
            IsEnabled = VisivelAoAlterar | isEditavel;
            Opacity = IsEnabled ? 1 : 0.5;
        }

        /// <summary>
        /// Up and Down move focus to the previous and next element in tab order, while Left and
        /// Right move directionally.
        /// </summary>
        private void TitaniumButton_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var element = e.OriginalSource as UIElement;

            if (e.Key == Key.Up)
            {
                element!.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
            }
            if (e.Key == Key.Left)
            {
                element!.MoveFocus(new TraversalRequest(FocusNavigationDirection.Left));
                e.Handled = true;
            }
            if (e.Key == Key.Down)
            {
                element!.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
            if (e.Key == Key.Right)
            {
                element!.MoveFocus(new TraversalRequest(FocusNavigationDirection.Right));
                e.Handled = true;
            }
        }

        private void TitaniumButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (Fundo != TitaniumCorFundo.Transparente)
                CorDeFundo = Fundo;
            // Without Frente, the text colour is derived from the current Background through
            // GerenciadorCores.ForegroundInversa.
            textoLabel.Foreground = Frente ?? GerenciadorCores.ForegroundInversa(Background);
        }

        /// <summary>
        /// The focused look is a transparent panel, black text, a dark-red shortcut letter and a
        /// two-pixel selection border; TitaniumButton_OnLostFocus undoes each of these.
        /// </summary>
        private void TitaniumButton_OnGotFocus(object sender, RoutedEventArgs e)
        {
            superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            inferiorDireitaBorder.BorderBrush = Brushes.DarkGray;
            Fundo = TitaniumCorFundo.Transparente;
            esquerdaLabel.Foreground = direitaLabel.Foreground = textoLabel.Foreground = Brushes.Black;
            letraAtalhoLabel.Foreground = Brushes.DarkRed;
            bordaSelecaoBorder.BorderBrush = Brushes.WhiteSmoke;
            bordaInterna.Margin = new Thickness(1);
            bordaSelecaoBorder.BorderThickness = new Thickness(2);
        }

        public void TitaniumButton_OnLostFocus(object sender, RoutedEventArgs e)
        {
            superiorEsquerdaBorder.BorderBrush = Brushes.White;
            inferiorDireitaBorder.BorderBrush = Brushes.Black;
            Fundo = CorDeFundo;
            esquerdaLabel.Foreground = direitaLabel.Foreground = Frente ?? Brushes.White;
            textoLabel.Foreground = Frente ?? GerenciadorCores.ForegroundInversa(Background);
            letraAtalhoLabel.Foreground = GerenciadorCores.ForegroundInversa(Foreground);
            bordaSelecaoBorder.BorderBrush = Brushes.Transparent;
            bordaSelecaoBorder.BorderThickness = new Thickness(1);
            bordaInterna.Margin = new Thickness(2, 0, 2, 0);
        }

        /// <summary>
        /// Hover reuses the focus look, so moving the mouse away restores the normal look even
        /// while the button keeps keyboard focus.
        /// </summary>
        private void TitaniumButton_OnMouseEnter(object sender, MouseEventArgs e)
        {
            TitaniumButton_OnGotFocus(null, null);
        }

        private void TitaniumButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            TitaniumButton_OnLostFocus(null, null);
        }

        private void TitaniumButton_OnClick(object sender, RoutedEventArgs e)
        {
            // After a click the panel stays transparent until focus or the mouse leaves.
            Fundo = TitaniumCorFundo.Transparente;
        }
    }
}
