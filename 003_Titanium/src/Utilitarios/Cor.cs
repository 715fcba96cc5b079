/*
 * Pairs a display name with a WPF solid brush and keeps the brush colour's text form as its code.
 */
using System.Windows.Media;

namespace Titanium.Utilitarios
{
    public class Cor
    {
        public string Nome { get; set; }
        public string Codigo { get; set; }
        public SolidColorBrush Brush { get; set; }

        public Cor(string _nome, SolidColorBrush _brush)
        {
            Nome = _nome;
            Brush = _brush;
            // Codigo is read once here, so a later change to Brush leaves it out of step.
            Codigo = _brush.Color.ToString();
        }
    }
}
