using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Background of Titanium's buttons (Fundo). Transparente is the focused and hovered look.
    /// </summary>
    public enum TitaniumCorFundo
    {
        AzulNaval,
        Transparente
    }

    public class GerenciadorCores
    {
        /// <summary>
        /// Every named WPF colour, offered for the contact groups. Codigo is "#AARRGGBB".
        /// </summary>
        public List<Cor> Cores { get; } = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static)
            .Select(p => new Cor(p.Name, new SolidColorBrush((Color)p.GetValue(null)))).ToList();

        /// <summary>
        /// Fills the gradient with the colour, lighter at its start, and returns it. AzulNaval
        /// gives way to the user's own button colour (hexa_cor_botao, chosen in MeuPerfil).
        /// </summary>
        public static Brush AplicaCorButton(LinearGradientBrush gradiente, TitaniumCorFundo cor)
        {
            var corBase = Colors.Transparent;
            if (cor == TitaniumCorFundo.AzulNaval)
            {
                corBase = Colors.Navy;
                var corUsuario = Login.UsuarioRegistrado?.hexa_cor_botao;
                if (!string.IsNullOrEmpty(corUsuario))
                {
                    // MeuPerfil stores WinForms names, and system colours such as "Control" have no
                    // WPF name; those keep the navy blue.
                    try { corBase = (Color)ColorConverter.ConvertFromString(corUsuario); }
                    catch (FormatException) { }
                }
            }
            var clara = Color.FromArgb(corBase.A, (byte)((corBase.R + 255) / 2), (byte)((corBase.G + 255) / 2), (byte)((corBase.B + 255) / 2));
            gradiente.GradientStops.Clear();
            gradiente.GradientStops.Add(new GradientStop(clara, 0));
            gradiente.GradientStops.Add(new GradientStop(corBase, 0.6));
            return gradiente;
        }

        /// <summary>
        /// Black over a light background, white over a dark one. A gradient counts by the mean of
        /// its stops; no background or a see-through one counts as light.
        /// </summary>
        public static Brush ForegroundInversa(Brush fundo)
        {
            var cores = fundo is SolidColorBrush solida ? new[] { solida.Color }
                : fundo is GradientBrush gradiente ? gradiente.GradientStops.Select(p => p.Color).ToArray()
                : new Color[0];
            if (cores.Length == 0 || cores.Average(c => c.A) < 128)
                return Brushes.Black;
            var luminancia = cores.Average(c => 0.299 * c.R + 0.587 * c.G + 0.114 * c.B);
            return luminancia > 140 ? Brushes.Black : Brushes.White;
        }
    }
}
