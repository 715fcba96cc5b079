/*
 * Icon button with a title, a shortcut label and a gradient background chosen by TitaniumCorFundo,
 * implementing IControleValrazo without validation. Mouse enter, click and focus switch it to a
 * highlighted look with a transparent background and dark text. Mouse leave and lost focus restore
 * the CorDeFundo background with white text. CorDeFundo is copied from Fundo on Loaded, so a Fundo
 * set after loading is replaced at the next restore. Up and Down arrows move keyboard focus.
 */
using System.Windows;
using System.Windows.Input;

namespace Titanium.Controles
{
    using System.Windows.Media;
    using Utilitarios;

    public partial class TitaniumIconeButton : System.Windows.Controls.Button,IControleValrazo
    {
        private string _titulo;

        /// <summary>
        /// The getter calls ToString on the label content and throws when that content is null.
        /// </summary>
        public string Atalho { get => atalhoLabel.Content.ToString(); set => atalhoLabel.Content = value; }
        /// <summary>
        /// The title is kept in a field as well as the label, so reading it does not depend on the
        /// label content.
        /// </summary>
        public string Titulo { get => _titulo; set { _titulo = value; textoLabel.Content = value; } }
        public ImageSource Icone { get => iconeImage.Source; set => iconeImage.Source = value; }
        public bool LarguraPersonalizada { get; set; }
        public bool VisivelAoAlterar { get; set; }
        public bool VisivelAoInserir { get; set; }
        public bool VisivelAoVisualizar { get; set; }

        private TitaniumCorFundo _fundo;
        public TitaniumCorFundo Fundo {
            get => _fundo;
            // Each set builds a new brush for GerenciadorCores to fill for the chosen color, and
            // the value is stored only after the panel is updated.
            set { LinearGradientBrush brush = new LinearGradientBrush();
                  this.botaoPanel.Background = GerenciadorCores.AplicaCorButton(brush,value);
                  _fundo = value;
                }
        }

        /// <summary>
        /// Resting color to restore after hover or focus ends; Fundo itself is overwritten by the
        /// highlight states, so this copy keeps the original.
        /// </summary>
        private TitaniumCorFundo CorDeFundo;
        public TitaniumIconeButton()
        {
            InitializeComponent();
            // AzulNaval applies until a caller or the XAML sets Fundo, and Loaded then records
            // whichever value is current.
            Fundo = TitaniumCorFundo.AzulNaval;
            VisivelAoVisualizar = true;
        }

        /// <summary>
        /// The handler is attached to Click only when one is given; atalho defaults to an empty
        /// string.
        /// </summary>
        public TitaniumIconeButton(string titulo, string atalho="", RoutedEventHandler e = null) : this()
        {
            this.Titulo = titulo;
            this.Atalho = atalho;
            if(e!=null)this.Click += e;
        }
        
        #region Implementação de IControleValrazo
        public string getMensagemErro()
        {
            return "";
        }
        public bool getValid()
        {
            return true;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e){}

        public void defineEditavel(bool isEditavel)
        {
            // VisivelAoAlterar keeps the button enabled even on a read-only form, and a disabled
            // button is drawn at half opacity: VisivelAoAlterar false with isEditavel false gives
            // IsEnabled false and Opacity 0.5.
            IsEnabled = VisivelAoAlterar | isEditavel; 
            Opacity = IsEnabled? 1f : 0.5;
        }

        #endregion

        private void TitaniumIconeButton_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down are marked handled so these keys move focus to the previous or next
            // element instead of going on to other handlers.
            UIElement element = e.OriginalSource as UIElement;
            if (e.Key == Key.Up)
            {
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
            }
            if (e.Key == Key.Down)
            {
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }

        private void TitaniumIconeButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            CorDeFundo = Fundo;
        }

        private void TitaniumIconeButton_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            this.inferiorDireitaBorder.BorderBrush = Brushes.White;
            Fundo = TitaniumCorFundo.Transparente;
            this.textoLabel.Foreground = Brushes.Black;
            atalhoLabel.Foreground = Brushes.DarkRed;
            this.bordaSelecaoBorder.Visibility = Visibility.Visible;

        }


        /// <summary>
        /// Click repeats the hover look except the selection border, so a pressed button stays
        /// highlighted.
        /// </summary>
        private void TitaniumIconeButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            this.inferiorDireitaBorder.BorderBrush = Brushes.White;
            Fundo = TitaniumCorFundo.Transparente;
            this.textoLabel.Foreground = Brushes.Black;
            atalhoLabel.Foreground = Brushes.DarkRed;
        }

        private void TitaniumIconeButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving with the mouse resets the look as if focus were lost, even while the button
            // still has keyboard focus.
            TitaniumIconeButton_OnLostFocus(null, null);
        }

        private void TitaniumIconeButton_OnLostFocus(object sender, RoutedEventArgs e)
        {
            this.superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            this.inferiorDireitaBorder.BorderBrush = Brushes.White;
            Fundo = CorDeFundo;
            this.textoLabel.Foreground = Brushes.White;
            atalhoLabel.Foreground = Brushes.LawnGreen;
            this.bordaSelecaoBorder.Visibility = Visibility.Hidden;
        }

        private void TitaniumIconeButton_OnGotFocus(object sender, RoutedEventArgs e)
        {
            this.superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            // A focused button gets a dark gray lower-right border, where hover and click use
            // white, so keyboard focus looks different from mouse hover.
            this.inferiorDireitaBorder.BorderBrush = Brushes.DarkGray;
            Fundo = TitaniumCorFundo.Transparente;
            this.textoLabel.Foreground = Brushes.Black;
            atalhoLabel.Foreground = Brushes.DarkRed;
            this.bordaSelecaoBorder.Visibility = Visibility.Visible;
        }
    }

}
