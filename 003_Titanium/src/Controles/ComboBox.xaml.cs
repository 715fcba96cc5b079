/*
 * Extends the WPF ComboBox into an editable, keyboard-driven field that validates itself and moves
 * between sibling controls in its parent Panel. OnLoaded forces the look and makes the control
 * editable. Key handling is split between the OnPreviewKeyDown override, which runs first as a
 * class handler, and the PreviewKeyDown and KeyUp handlers attached in the constructor. The static
 * Principal.TeclaUpPressionada flag is set when focus leaves backwards through Up or Left, and
 * ComboBox_GotFocus reads it so a control reached that way does not open its list. Validity is
 * recomputed on LostFocus and exposed through getValid and getMensagemErro.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MouseKeyboardLibrary;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    public partial class ComboBox : System.Windows.Controls.ComboBox, IControleValrazo
    {
        /// <summary>
        /// Stays false until verificaValidade or DefineValido runs, so getValid reports invalid
        /// before the first LostFocus.
        /// </summary>
        private bool isValid;
        public bool RejeitaNulo { get; set; }
        public bool AbreAoFocar { get; set; }
        public string MensagemErro { get; set; }
        public string NomeCampo { get; set; }
        public bool PermiteSelecaoVazia { get; set; }
        public bool TamanhoPersonalizado { get; set; }
        public Brush CorDeFundo { get; set; }
        public Brush CorDeFrente { get; set; }

        public ComboBox()
        {
            Loaded += OnLoaded;
            LostFocus += ModificaBordas;
            GotFocus += ComboBox_GotFocus;

            // Clears a lone typed space so a single space does not remain as the text.
            TextInput += (b, c) =>
            {
                if (Text == " ") Text = "";
            };

            // After the list closes, the selection in the inner text box collapses to the start.
            // Any exception is swallowed, for example the one thrown when no TextBox descendant is
            // found.
            DropDownClosed += (b, c) =>
            {
                try
                {
                    if (!IsEditable) return;

                    var textbox = (System.Windows.Controls.TextBox) GetDescendantByType(this, typeof(System.Windows.Controls.TextBox));
                    textbox.SelectionStart = 0;
                    textbox.SelectionLength = 0;
                }
                catch
                {
                    // ignored
                }
            };

            // One style serves both the control and its item containers; its trigger on IsSelected
            // paints the selected entry red.
            var estilo = new Style();
            var gatilho = new System.Windows.Trigger {Property = IsSelectedProperty, Value = true};
            gatilho.Setters.Add(new Setter(ForegroundProperty, Brushes.Red));
            estilo.Triggers.Add(gatilho);

            Style = estilo;
            ItemContainerStyle = Style;
            // A VirtualizingStackPanel as the items panel lets long lists create containers only
            // for visible entries.
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(VirtualizingStackPanel)));

            DropDownOpened += ComboBox_DropDownOpened;
            PreviewKeyDown += ComboBox_PreviewKeyDown;
            KeyUp += ComboBox_OnKeyUp;
        }

        /// <summary>
        /// Runs after XAML properties are applied, so these values replace any set in markup. That
        /// includes IsEditable, which is true after loading. Foreground falls back to blue when
        /// CorDeFrente is null.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            Foreground = CorDeFrente ?? Brushes.Blue;
            FontWeight = FontWeights.SemiBold;
            BorderBrush = Brushes.LightSlateGray;

            VerticalAlignment = VerticalContentAlignment = VerticalAlignment.Center;
            HorizontalContentAlignment = HorizontalAlignment = HorizontalAlignment.Left;
            FlowDirection = FlowDirection.LeftToRight;

            // Setting TamanhoPersonalizado keeps the caller's FontSize and Height.
            if (!TamanhoPersonalizado)
            {
                FontSize = 16;
                Height = 30;
            }

            IsEditable = IsTextSearchEnabled = true;
            IsTextSearchCaseSensitive = false;
        }

        /// <summary>
        /// On focus the text turns bold unless the box is read-only. The list opens when
        /// AbreAoFocar is set or the text is empty, except when focus arrived through Up or Left
        /// navigation.
        /// </summary>
        private void ComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!IsEnabled) return;
            if (!IsReadOnly)
                FontWeight = FontWeights.Bold;

            var box = (System.Windows.Controls.TextBox) Template.FindName("PART_EditableTextBox", this);
            if (box != null)
            {
                try
                {
                    if (!AbreAoFocar)
                        IsDropDownOpen = false;
                    if (AbreAoFocar || string.IsNullOrEmpty(box.Text))
                        IsDropDownOpen = !Principal.TeclaUpPressionada;

                    // With nothing selected, the first item is chosen unless the preceding sibling
                    // is a Label whose content is "-". If the parent is not a Panel, the cast
                    // throws and the catch selects the first item anyway.
                    if (!IsReadOnly && SelectedIndex < 0)
                    {
                        var c = ((Panel) Parent).Children;
                        var indexe = c.IndexOf(this);
                        if (indexe > 0 && c[indexe - 1] is Label && (c[indexe - 1] as Label).Content.ToString() == "-") return;

                        SelectedIndex = 0;
                    }
                }
                catch (Exception)
                {
                    SelectedIndex = 0;
                }
            }
        }

        public void defineEditavel(bool isEditavel)
        {
            IsReadOnly = !isEditavel;
        }

        public void DefineValido()
        {
            isValid = true;
            MensagemErro = null;
            BorderBrush = Brushes.LightSlateGray;
        }

        /// <summary>
        /// Runs on LostFocus. A selected ItemCaixaCombinacao with no figura has its texto written
        /// back as Text; then validity is rechecked and the border turns red or gray.
        /// </summary>
        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
            if (!IsReadOnly && SelectedItem is ItemCaixaCombinacao && (SelectedItem as ItemCaixaCombinacao).figura == null)
                Text = (SelectedItem as ItemCaixaCombinacao).texto;

            verificaValidade(null, null);
            BorderBrush = isValid ? Brushes.LightSlateGray : Brushes.Red;

            // When empty text is not allowed and items exist, the first item is picked and a
            // tooltip asks for a value.
            if (!PermiteSelecaoVazia && string.IsNullOrWhiteSpace(Text) && Items.Count > 0)
            {
                SelectedIndex = 0;
                ToolTip = "Esse campo dever ser preenchido.";
            }
        }

        /// <summary>
        /// On Enter or Tab the control finds its own position among its parent Panel's children. At
        /// position zero the method stops before any text handling.
        /// </summary>
        private void ComboBox_OnKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            var box = (System.Windows.Controls.TextBox) Template.FindName("PART_EditableTextBox", this);
            if (keyEventArgs.Key == Key.Return || keyEventArgs.Key == Key.Tab)
            {
                var c = (Parent as Panel)?.Children;
                var indexe = c?.IndexOf(this) ?? -1;

                if (indexe == 0) return;

                // In a row of TextBox, then a "-" Label, then this ComboBox, the key simulates a
                // Tab press and returns. This needs a filled TextBox and a selected value other
                // than "0".
                if (indexe > 1 && c[indexe - 1] is Label && Equals((c[indexe - 1] as Label).Content, "-")
                    && !string.IsNullOrEmpty((c[indexe - 2] as TextBox)?.Text) && SelectedValue != null && Items.Count > 0 && SelectedValue.ToString() != "0")
                {
                    if (box != null)
                        box.CaretIndex = 0;

                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                    return;
                }

                // Otherwise the list reopens when AbreAoFocar is set.
                if (this != null && AbreAoFocar)
                    try
                    {
                        IsDropDownOpen = true;
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
            }

            // Typed free text is upper-cased; a chosen item keeps its text, since setting Text selects only an
            // item of exactly that text, case included.
            // ReSharper disable once InvertIf
            if (Items.Count > 0 && (!(Items[0] is ItemCaixaCombinacao)))
            {
                if (box != null && SelectedItem == null)
                {
                    var caretIndex = box.CaretIndex;
                    Text = Text.ToUpper();
                    box.SelectionStart = caretIndex;
                }

                return;
            }

            // For ItemCaixaCombinacao lists, the first item in list order is selected whose texto,
            // after TrataString.RemoveAcentos and ToUpper, starts with the typed text treated the
            // same way. The caret stays where it was. Every item is cast to ItemCaixaCombinacao
            // here, so the list must not mix types.
            if (!string.IsNullOrWhiteSpace(Text))
                foreach (ItemCaixaCombinacao item in Items)
                    if (TrataString.RemoveAcentos(item.texto).ToUpper().StartsWith(TrataString.RemoveAcentos(Text).ToUpper()))
                    {
                        if (box == null) return;

                        var carretIndexLocal = box.CaretIndex;
                        SelectedItem = item;
                        box.SelectionStart = carretIndexLocal;

                        // ExtentWidth, read through reflection, is the width of the text content.
                        // The inner box is widened when it exceeds Width; with an automatic Width
                        // (NaN) the comparison is false and nothing changes.
                        double.TryParse(box.GetType().GetProperties().First(p => p.Name == "ExtentWidth").GetValue(box, null).ToString(), out var w);
                        if (w > Width) box.SetValue(WidthProperty, w);

                        break;
                    }
        }

        /// <summary>
        /// Depth-first search of the visual tree for the first element whose exact runtime type
        /// matches, so subclasses are not found. ApplyTemplate is called first, so a control whose
        /// template is not built yet still exposes children. Returns null when nothing matches.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type)
        {
            if (element == null) return null;
            if (element.GetType() == type) return element;

            Visual foundElement = null;
            if (element is FrameworkElement) (element as FrameworkElement).ApplyTemplate();

            for (var i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var visual = System.Windows.Media.VisualTreeHelper.GetChild(element, i) as Visual;
                foundElement = GetDescendantByType(visual, type);
                if (foundElement != null) break;
            }

            return foundElement;
        }

        /// <summary>
        /// Runs as a class handler before ComboBox_PreviewKeyDown. Whenever this method sets
        /// Handled, that handler does not run, so it neither clears TeclaUpPressionada nor applies
        /// its own rules for the key.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            var box = (System.Windows.Controls.TextBox) Template.FindName("PART_EditableTextBox", this);
            // Down moves a read-only box to the next control instead of changing the selection. On
            // an editable box with the list closed, Down only opens the list.
            if (e.Key == Key.Down && IsReadOnly)
            {
                e.Handled = true;
                ((UIElement) e.OriginalSource).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                return;
            }
            else if (e.Key == Key.Down && !IsDropDownOpen && !IsReadOnly)
            {
                IsDropDownOpen = true;
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Space && !IsDropDownOpen)
            {
                // Space with the list closed opens it when there is no inner box, no text, or all
                // text selected. With the caret at the start, Space instead clears the text and
                // continues with the checks below.
                if (box == null || string.IsNullOrEmpty(Text) || box.SelectedText == box.Text)
                {
                    e.Handled = true;
                    IsDropDownOpen = true;
                    return;
                }
                else if (box != null && box.CaretIndex == 0)
                {
                    e.Handled = true;
                    Text = "";
                }
            }

            // Up is always consumed here. With the list closed or nothing selected, focus goes to
            // the previous control and the flag is set so that control does not open its list. At
            // the first item of an open list, the list closes and the text is selected.
            if (e.Key == Key.Up)
            {
                e.Handled = true;
                if (!IsDropDownOpen || SelectedIndex < 0)
                {
                    if (box == null) return;
                    box.CaretIndex = 0;
                    Focus();
                    ((UIElement) e.OriginalSource).MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    IsDropDownOpen = false;
                    Principal.TeclaUpPressionada = true;
                    return;
                }
                else if (SelectedIndex == 0 && box != null)
                {
                    IsDropDownOpen = false;
                    box.CaretIndex = 0;
                    box.SelectAll();
                }
            }

            // Left at caret position zero leaves for the previous control the same way Up does.
            if (e.Key == Key.Left && box != null && box.CaretIndex == 0)
            {
                e.Handled = true;
                Focus();
                ((UIElement) e.OriginalSource).MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));

                Principal.TeclaUpPressionada = true;
                IsDropDownOpen = false;
                return;
            }

            // Enter closes the list. The caret goes back to the start unless ItemsSource is a List
            // of ItemCaixaCombinacao with no item whose trimmed texto equals the trimmed Text.
            if (e.Key == Key.Return)
            {
                IsDropDownOpen = false;
                if (!(ItemsSource is System.Collections.Generic.List<ItemCaixaCombinacao>) ||
                    (ItemsSource as System.Collections.Generic.List<ItemCaixaCombinacao>).Exists(p => p.texto != null && p.texto.Trim() == Text.Trim()))
                {
                    if (box == null) return;
                    box.CaretIndex = 0;
                }
            }

            // Leading whitespace is dropped, e.g. " ABC" becomes "ABC"; an empty Text stays empty.
            if (string.IsNullOrEmpty(Text) || Text.Substring(0, 1).Trim() == "")
                Text = Text.Trim();

            // WPF reports F10 as Key.System with SystemKey F10. The next sibling is cast to
            // PesquisaButton and, if visible, clicked through its automation Invoke pattern. A
            // missing sibling or one of another type ends in the swallowed exception.
            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                try
                {
                    e.Handled = true;
                    var indiceAtual = ((Panel) Parent).Children.IndexOf(this);
                    var proximoIrmao = ((Panel) Parent).Children[indiceAtual + 1];
                    if (proximoIrmao.IsVisible)
                    {
                        var peer = new ButtonAutomationPeer((PesquisaButton) proximoIrmao);
                        var invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                        invokeProv?.Invoke();
                    }
                }
                catch
                {
                    // ignored
                }
            }

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Every key reaching this handler clears TeclaUpPressionada first, so the flag survives
        /// only keys consumed by the override. For a read-only box, every key except Tab, Enter and
        /// Escape is swallowed.
        /// </summary>
        private void ComboBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Principal.TeclaUpPressionada = false;
            if (IsReadOnly && e.Key != Key.Tab && e.Key != Key.Return && e.Key != Key.Escape)
            {
                e.Handled = true;
                return;
            }

            var origem = e.OriginalSource as UIElement;
            if (e.Key == Key.Tab && IsDropDownOpen)
                IsDropDownOpen = false;

            // Enter or Down with the list closed moves focus to the next control; with the list
            // open the key is not handled here.
            if (e.Key == Key.Return || e.Key == Key.Down)
            {
                try
                {
                    if (!IsDropDownOpen)
                    {
                        e.Handled = true;
                        origem.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }

                    if (!IsEditable && SelectedIndex > Items.Count - 1) SelectedItem = Items[2];
                }
                catch (Exception)
                {
                    // ignored
                }
            }
            else if (e.Key == Key.Up && !IsDropDownOpen)
            {
                origem.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
                Principal.TeclaUpPressionada = true;
            }

            // Other system keys are left unhandled and skip the list closing below.
            if (e.Key == Key.System && e.SystemKey != Key.F10)
            {
                e.Handled = false;
                return;
            }

            // Escape, Tab and F9 close an open list and are consumed.
            if (e.Key == Key.Escape || e.Key == Key.Tab || e.Key == Key.F9)
                if (IsDropDownOpen)
                {
                    e.Handled = true;
                    IsDropDownOpen = false;
                }
        }

        /// <summary>
        /// A read-only box shuts its list as soon as it opens.
        /// </summary>
        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            if (IsReadOnly) IsDropDownOpen = false;
        }

        /// <summary>
        /// Invalid only when nothing is selected, RejeitaNulo is set, and the box is enabled,
        /// visible and editable. Every other case goes through DefineValido, which also resets the
        /// border.
        /// </summary>
        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null && RejeitaNulo && IsEnabled && IsVisible && !IsReadOnly)
            {
                isValid = false;
                MensagemErro = "O campo não pode ser nulo.";
            }
            else
            {
                DefineValido();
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
        /// Consumes the wheel on read-only boxes so scrolling cannot change the selection.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs mouseWheelEventArgs)
        {
            if (IsReadOnly) mouseWheelEventArgs.Handled = true;
        }
    }
}
