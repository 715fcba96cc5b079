/*
 * Button that implements IControleValrazo with a fixed font size and height and a code-built
 * style. Its validation members report valid with an empty message, ModificaBordas does nothing,
 * and defineEditavel only toggles IsEnabled. RejeitaNulo, RejeitaNaoNumeros, MensagemErro and
 * NomeCampo only store values; this class does not read them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Titanium.Controles
{
    
    public class Button : System.Windows.Controls.Button, IControleValrazo
    {
        private bool rejeitaNulo;

        public bool RejeitaNulo
        {
            get { return rejeitaNulo; }
            set { rejeitaNulo = value; }
        }

        private bool rejeitaNaoNumeros;

        public bool RejeitaNaoNumeros
        {
            get { return rejeitaNaoNumeros; }
            set { rejeitaNaoNumeros = value; }
        }

        private string mensagemErro;

        public string MensagemErro
        {
            get { return mensagemErro; }
            set { mensagemErro = value; }
        }

        private string nomeCampo;

        public string NomeCampo
        {
            get { return nomeCampo; }
            set { nomeCampo = value; }
        }
        public Button()
        {
            FlowDirection = FlowDirection.LeftToRight;
            FontSize = 13;
            Height = 28;

            //Estilo
            var style = new Style();
            // The setters apply only while IsEnabled is true, giving a transparent background,
            // bold text and no border; a disabled button keeps the default template look.
            var trigger = new Trigger
            {
                Property = IsEnabledProperty,
                Value = true
            };
            trigger.Setters.Add(new Setter(BackgroundProperty, Brushes.Transparent));
            trigger.Setters.Add(new Setter(FontWeightProperty, FontWeights.Bold));
            trigger.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(0)));
            style.Triggers.Add(trigger);
            Style = style;
        }


        public void defineEditavel(bool isEditavel)
        {
            IsEnabled = isEditavel;
        }

        public string getMensagemErro()
        {
            return "";
        }

        public bool getValid()
        {
            return true;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
        }
    }
}
