using System;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// F12 calculator of the text fields: an expression such as "12,5*3+(10/4)" is typed and Enter
    /// shows its result; a second Enter closes with it in Value. Esc closes with Value "0", which
    /// the fields read as no result.
    /// </summary>
    public class Calculadora : Window
    {
        private readonly System.Windows.Controls.TextBox expressaoTextBox;
        private readonly Label resultadoLabel;

        public string Value { get; private set; } = "0";

        public Calculadora()
        {
            Title = "Calculadora";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;

            expressaoTextBox = new System.Windows.Controls.TextBox { Width = 260, FontSize = 18, Margin = new Thickness(8) };
            resultadoLabel = new Label { FontSize = 22, FontWeight = FontWeights.Bold, Foreground = Brushes.Navy, HorizontalContentAlignment = HorizontalAlignment.Right, Margin = new Thickness(8, 0, 8, 8) };
            var painel = new System.Windows.Controls.StackPanel();
            painel.Children.Add(new Label { Content = "Expressão (+ - * / e parênteses), Enter calcula:", Margin = new Thickness(8, 8, 8, 0) });
            painel.Children.Add(expressaoTextBox);
            painel.Children.Add(resultadoLabel);
            Content = painel;

            expressaoTextBox.TextChanged += (o, e) => resultadoLabel.Content = null;
            PreviewKeyDown += Calculadora_PreviewKeyDown;
            Loaded += (o, e) => expressaoTextBox.Focus();
        }

        private void Calculadora_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Value = "0";
                Close();
            }
            else if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                if (resultadoLabel.Content != null)
                {
                    Value = resultadoLabel.Content.ToString();
                    Close();
                }
                else
                    Calcula();
            }
            else
                return;
            e.Handled = true;
        }

        /// <summary>
        /// The decimal comma is read as a point, and the result is written back in the current
        /// culture.
        /// </summary>
        private void Calcula()
        {
            try
            {
                var resultado = Convert.ToDecimal(new DataTable().Compute(expressaoTextBox.Text.Replace(",", "."), null), CultureInfo.InvariantCulture);
                resultadoLabel.Content = Math.Round(resultado, 4).ToString("0.####", CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is EvaluateException || ex is SyntaxErrorException || ex is OverflowException || ex is InvalidCastException || ex is DivideByZeroException)
            {
                resultadoLabel.Content = null;
                expressaoTextBox.SelectAll();
            }
        }
    }
}
