/*
 * Extends the WPF DatePicker with keyboard shortcuts and the same validation members as the
 * ComboBox. Enter moves focus on, Space toggles the calendar and Down opens it. Validity is
 * computed on Loaded and again on LostFocus, which also recolors the border. GotFocus tints the
 * background, and LostFocus resets it to white.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
    class DatePicker : System.Windows.Controls.DatePicker, IControleValrazo
    {
        // Atributos Privados
        private bool isValid;
        private bool rejeitaValor;
        private bool rejeitaNulo;
        private DateTime maiorIgualA;
        private string mensagemErro;
        private string nomeCampo;

        // Atributos Publicos
        public bool RejeitaValor { get => rejeitaValor; set => rejeitaValor = value; }
        public bool RejeitaNulo { get => rejeitaNulo; set => rejeitaNulo = value; }
        public DateTime MaiorIgualA { get => maiorIgualA; set => maiorIgualA = value; }
        public string MensagemErro { get => mensagemErro; set => mensagemErro = value; }
        public string NomeCampo { get => nomeCampo; set => nomeCampo = value; }

        public DatePicker()
        {
            PreviewKeyDown += tabularComTeclaEnter;
            PreviewKeyDown += abrirCalendarioComTeclaEspaco;
            Loaded += verificaValidade;
            LostFocus += ModificaBordas;
            GotFocus += DatePicker_GotFocus;

            FontSize = 12;

            // The watermark is set through reflection on a non-public instance property; if no
            // property by that name is found, nothing happens.
            var nomePropriedade = "Watermark";

            var metodo = GetType().GetProperty(nomePropriedade, BindingFlags.Instance | BindingFlags.NonPublic);
            if (metodo != null)
            {
                metodo.SetValue(this, "Pressione \"espaço\" para abrir o calendário.", null);
            }

            // When disabled, the control shows bold black text on a transparent background with no
            // border.
            var efeitoQuandoDesabilitado = new Style();
            var gatilho = new System.Windows.Trigger { Property = IsEnabledProperty, Value = false };

            //Adicionar ação ao gatilho
            gatilho.Setters.Add(new Setter(BackgroundProperty, Brushes.Transparent));
            gatilho.Setters.Add(new Setter(FontWeightProperty, FontWeights.Bold));
            gatilho.Setters.Add(new Setter(ForegroundProperty, Brushes.Black));
            gatilho.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(0)));
            efeitoQuandoDesabilitado.Triggers.Add(gatilho);

            Style = efeitoQuandoDesabilitado;
        }

        /// <summary>
        /// BorderConverter is not involved: BrushConverter parses the hex ARGB string into the
        /// focus tint, and ModificaBordas undoes it on LostFocus.
        /// </summary>
        private void DatePicker_GotFocus(object sender, RoutedEventArgs e)
        {
            Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#856BEF6B"); ;
        }

        /// <summary>
        /// Editability maps to IsEnabled, so a non-editable picker also takes the disabled style.
        /// </summary>
        public void defineEditavel(bool isEditavel)
        {
            IsEnabled = isEditavel;
            if (!IsEnabled)
                Background = Brushes.Transparent;
            else
                Background = Brushes.White;
        }

        /// <summary>
        /// Empty text with RejeitaNulo on an enabled, visible picker is invalid, with a message
        /// naming NomeCampo. RejeitaValor makes the field invalid whatever the date and leaves
        /// MensagemErro as it was.
        /// </summary>
        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            if (Text == "" && RejeitaNulo && IsEnabled && IsVisible)
            {
                isValid = false;
                MensagemErro = "O campo \"" + NomeCampo + "\" não pode ser nulo.";
            }
            else if (RejeitaValor == true)
            {
                isValid = false;
            }
            else
            {
                DefineValido();
            }
        }

        public void DefineValido()
        {
            isValid = true;
            MensagemErro = null;
            BorderBrush = Brushes.LightSlateGray;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
            Background = Brushes.White;
            verificaValidade(null, null);
            if (isValid)
            {
                BorderBrush = Brushes.LightSlateGray;
            }
            else
            {
                BorderBrush = Brushes.Red;
            }
        }

        public bool getValid()
        {
            return isValid;
        }

        public string getMensagemErro()
        {
            return MensagemErro;
        }

        /// <summary>
        /// Handled is not set, so Enter still reaches the next handlers after focus moves.
        /// </summary>
        private void tabularComTeclaEnter(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var origem = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                origem.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Space toggles the calendar open and closed; Down only opens it.
        /// </summary>
        private void abrirCalendarioComTeclaEspaco(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (IsDropDownOpen)
                {
                    IsDropDownOpen = false;
                }
                else
                {
                    IsDropDownOpen = true;
                }
            }

            else if (e.Key == Key.Down && !IsDropDownOpen)
            {
                IsDropDownOpen = true;
            }
        }
    }
}
