// Stand-in for Xceed.Wpf.Toolkit (not served): MaskedTextBox, the base of Titanium's
// TextBoxMascarada. A TextBox whose Text follows Mask through System.ComponentModel's
// MaskedTextProvider, blanks shown as '_' ("##/##/####" starts as "__/__/____"), typed in insert
// or overwrite mode. With no Mask it is a plain TextBox.
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    public enum InsertKeyMode
    {
        Default,
        Insert,
        Overwrite
    }

    public class MaskedTextBox : TextBox
    {
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register(
            nameof(Mask), typeof(string), typeof(MaskedTextBox), new PropertyMetadata("", (d, e) => ((MaskedTextBox)d).AplicaMascara()));

        private MaskedTextProvider provedor;

        public string Mask
        {
            get => (string)GetValue(MaskProperty);
            set => SetValue(MaskProperty, value);
        }

        public InsertKeyMode InsertKeyMode { get; set; }

        private bool Sobrescreve => InsertKeyMode == InsertKeyMode.Overwrite;

        private void AplicaMascara()
        {
            provedor = string.IsNullOrEmpty(Mask) ? null : new MaskedTextProvider(Mask, CultureInfo.CurrentCulture);
            AjustaTexto();
        }

        // Text set from outside (binding, code, paste) goes through the mask too. Text the mask
        // rejects leaves the previous content.
        private void AjustaTexto()
        {
            if (provedor == null)
                return;
            provedor.Set(Text ?? "");
            string exibido = provedor.ToDisplayString();
            if (Text != exibido)
            {
                int posicao = CaretIndex;
                Text = exibido;
                CaretIndex = System.Math.Min(posicao, exibido.Length);
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            AjustaTexto();
            base.OnTextChanged(e);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (provedor == null || IsReadOnly)
            {
                base.OnPreviewTextInput(e);
                return;
            }
            e.Handled = true;
            int posicao = SelectionStart;
            if (SelectionLength > 0)
                Apaga(posicao, posicao + SelectionLength - 1);
            foreach (char caractere in e.Text)
            {
                // Literals ('/', ':', ...) are skipped; a character the mask refuses stops the input.
                posicao = provedor.FindEditPositionFrom(posicao, true);
                if (posicao < 0 || !(Sobrescreve ? provedor.Replace(caractere, posicao) : provedor.InsertAt(caractere, posicao)))
                    break;
                posicao++;
            }
            Text = provedor.ToDisplayString();
            int proxima = posicao < 0 ? -1 : provedor.FindEditPositionFrom(posicao, true);
            CaretIndex = proxima < 0 ? Text.Length : proxima;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (provedor != null && !IsReadOnly && (e.Key == Key.Back || e.Key == Key.Delete))
            {
                e.Handled = true;
                int inicio = SelectionStart, fim = SelectionStart + SelectionLength - 1;
                if (SelectionLength == 0)
                    fim = inicio = e.Key == Key.Back ? inicio - 1 : inicio;
                if (inicio >= 0 && fim < provedor.Length)
                {
                    Apaga(inicio, fim);
                    Text = provedor.ToDisplayString();
                    CaretIndex = inicio;
                }
            }
            base.OnPreviewKeyDown(e);
        }

        // Overwrite mode blanks the positions in place; insert mode pulls the rest to the left.
        private void Apaga(int inicio, int fim)
        {
            if (!Sobrescreve)
            {
                provedor.RemoveAt(inicio, fim);
                return;
            }
            var texto = provedor.ToDisplayString().ToCharArray();
            foreach (int i in Enumerable.Range(inicio, fim - inicio + 1).Where(provedor.IsEditPosition))
                texto[i] = provedor.PromptChar;
            provedor.Set(new string(texto));
        }
    }
}
