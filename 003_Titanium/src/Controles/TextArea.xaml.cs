/*
 * Shows a WPF multi-line text box that stays read-only until the user enters an edit mode, with
 * the edit button or Space/Right, and leaves it by confirming (F9, Enter on the last allowed line,
 * or the confirm button) or by cancelling (Esc, or leaving the box). Entering edit mode stores the
 * current text in textoAnterior. Cancelling restores that text, while confirming keeps the new
 * text and moves focus on. A tooltip, created when the text box gets focus, shows the key hint for
 * each mode, and the edit and cancel handlers expect it to be set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
    /// <summary>
    /// Interaction logic for TextArea.xaml
    /// </summary>
    public partial class TextArea : UserControl, IControleValrazo
    {
        /// <summary>
        /// Registered under the name "Text" with default metadata, so the Text wrapper below reads
        /// and writes it.
        /// </summary>
        public static readonly DependencyProperty BindingProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(TextArea));

        /// <summary>
        /// Copy of the text taken when editing starts, so that cancelling can put it back.
        /// </summary>
        string textoAnterior = "";

        public string Text
        {
            get => (string) GetValue(BindingProperty);
            set => SetValue(BindingProperty, value);
        }

        public int Linhas
        {
            // Each line is 20 units tall, so the height must divide into a whole number: a height
            // of 60 gives "3", which parses to 3.
            get => int.Parse((textoTextBox.Height / 20).ToString());
            set
            {
                // The text box, the edit button and the confirm/cancel panel share one height,
                // e.g. Linhas = 4 gives 80 for each.
                textoTextBox.Height = editarButton.Height = encerrarEdicaoPanel.Height = value * 20;
                textoTextBox.MaxLines = value;
            }
        }

        public double Colunas { get; set; }

        public int MaxLength
        {
            get => textoTextBox.MaxLength;
            set => textoTextBox.MaxLength = value;
        }

        public double LarguraTextBox
        {
            get => textoTextBox.Width;
            set
            {
                textoTextBox.Width = value;
                // The right padding narrows the typing area to about 8.2 units per column, e.g.
                // width 200 with Colunas 20 gives a padding of 200 - 164 = 36. Colunas must
                // therefore be set before this property.
                double espaco = value - (Colunas * 8.2);
                textoTextBox.Padding = new Thickness(0, 0, espaco, 0);
            }
        }

        public bool Editavel { get; set; }

        public TextArea()
        {
            InitializeComponent();
        }

        private void textoTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // In read-only mode, Space or Right enters editing only when defineEditavel has left
            // the edit button enabled.
            if (e.Key == Key.Space || e.Key == Key.Right)
            {
                if (textoTextBox.IsReadOnly && editarButton.IsEnabled)
                {
                    e.Handled = true;
                    EditarButton_OnClick(null, null);
                    return;
                }
            }

            // While read-only, no other key is intercepted.
            if (textoTextBox.IsReadOnly)
            {
                textoTextBox.SobrescreveTabulacao = false;
                return;
            }
            
            if (e.Key == Key.Return && !textoTextBox.IsReadOnly)
            {
                e.Handled = true;
                // Enter appends a newline at the end of the text while there is room. With
                // MaxLines 3, "a\nb" splits into 2 parts and gets a newline, while "a\nb\nc"
                // splits into 3 and confirms instead.
                if (textoTextBox.Text.Split('\n').Length < textoTextBox.MaxLines)
                {
                    textoTextBox.Text += "\n";
                    textoTextBox.CaretIndex = textoTextBox.Text.Length;
                }
                else
                {
                    confirmarButton_OnClick(null, null);
                }
                return;
            }
            
            if (e.Key == Key.F9 && !textoTextBox.IsReadOnly)
            {
                e.Handled = true;
                confirmarButton_OnClick(null, null);
                return;
            }
            
            if (e.Key == Key.Escape && !textoTextBox.IsReadOnly)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
                return;
            }
        }

        private void SelectionBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            textoTextBox.Focus();
        }

        private void SelectionBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Answering No keeps the box in edit mode with its text unchanged.
            if (!textoTextBox.IsReadOnly && 
                MessageBoxResult.Yes == MessageBox.Show("Deseja abandonar a edição do registro?", "Confirmação", MessageBoxButton.YesNo))
            {
                cancelarButton_OnClick(null, null);
            }
        }

        private void textoTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // The tooltip is created only when editing is allowed, and it is stored on the
            // control's ToolTip property, which the edit and cancel handlers cast and change.
            if (editarButton.IsEnabled)
            {
                ToolTip toolTip = new ToolTip()
                {
                    Content = "Pressione '→' ou a barra de espaços para alterar o texto.",
                    PlacementTarget = textoTextBox,
                    Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom
                };

                ToolTip = toolTip;
                toolTip.IsOpen = true;
            }

            textoTextBox.Background = (Brush)new BrushConverter().ConvertFromString("#856BEF6B");
            textoTextBox.FontWeight = FontWeights.Bold;
        }

        private void textoTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the box while editing throws away the changes, so text is kept only through
            // confirmation.
            if (!textoTextBox.IsReadOnly)
            {
                cancelarButton_OnClick(null, null);
            }

            try
            {
                if (ToolTip != null)
                {
                    (ToolTip as ToolTip).IsOpen = false;
                }

                textoTextBox.Background = Brushes.White;
                textoTextBox.FontWeight = FontWeights.Normal;
            }
            catch
            {
                
            }
        }

        #region Interface

        /// <summary>
        /// No validation is done: there is never an error message and the control always reports
        /// itself valid.
        /// </summary>
        public string getMensagemErro()
        {
            return "";
        }

        public void ModificaBordas(object sender, RoutedEventArgs e)
        {

        }

        public bool getValid()
        {
            return true;
        }

        public void defineEditavel(bool b)
        {
            // editarButton.IsEnabled also controls the keyboard entry into edit mode and whether
            // the focus tooltip appears.
            confirmarButton.IsEnabled = cancelarButton.IsEnabled = editarButton.IsEnabled = b;
        }

        #endregion

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The early return makes repeated calls harmless, e.g. Esc followed by the focus loss
            // it may cause, so textoAnterior is not restored twice.
            if (textoTextBox.IsReadOnly)
            {
                return;
            }

            textoTextBox.IsReadOnly = true;

            editarButton.Visibility = Visibility.Visible;
            encerrarEdicaoPanel.Visibility = Visibility.Collapsed;
            textoTextBox.Text = textoAnterior;
            textoTextBox.SobrescreveTabulacao = false;
            (ToolTip as ToolTip).IsOpen = false;
            (ToolTip as ToolTip).Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            (ToolTip as ToolTip).Content = "Pressione '→' ou a barra de espaços para editar o texto.";
            (ToolTip as ToolTip).IsOpen = true;
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // IsReadOnly is set before MoveFocus, so the focus-loss handler that follows does not
            // treat the box as still editing and cancel the new text.
            textoTextBox.IsReadOnly = true;
            
            editarButton.Visibility = Visibility.Visible;
            encerrarEdicaoPanel.Visibility = Visibility.Collapsed;
            
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        private void EditarButton_OnClick(object sender, RoutedEventArgs e)
        {
            (ToolTip as ToolTip).Content = "Pressione 'F9' para confirmar a edição do texto ou 'Esc' para cancelá-la.";
            (ToolTip as ToolTip).Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            textoTextBox.IsReadOnly = false;
            encerrarEdicaoPanel.Visibility = Visibility.Visible;
            editarButton.Visibility = Visibility.Collapsed;
            textoTextBox.Focus();
            textoTextBox.SobrescreveTabulacao = true;
            // The snapshot is taken each time editing starts, so a cancel always goes back to the
            // text as it was before this edit.
            textoAnterior = textoTextBox.Text;
        }

        private void TextArea_OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void textoTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            
        }
    }
}
