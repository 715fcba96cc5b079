/*
 * A masked WPF text box that upper-cases its content, recolours itself on focus, and validates
 * date, time and digits-only input. On load it replaces any existing Text binding with one that
 * uses ConversorDesmascara but keeps the original path and validation rules, then validates once.
 * When focus is lost, ModificaBordas restores the colours, calls verificaValidade, and turns the
 * border red with a tooltip when isValid is false. getValid and getMensagemErro expose that
 * result. The key handlers make Enter, Up and Down move focus, swallow Insert so the box stays in
 * overwrite mode, and open Calculadora on F12.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using MouseKeyboardLibrary;
using Titanium.Utilitarios;

using Xceed.Wpf.Toolkit;

namespace Titanium.Controles
{
    public class TextBoxMascarada : MaskedTextBox, IControleValrazo
    {
        /// <summary>
        /// Set only by verificaValidade and DefineValido; read through getValid and by
        /// ModificaBordas to choose the border colour.
        /// </summary>
        private bool isValid;

        [DllImport("user32.dll")]
        internal static extern short GetKeyState(int keyCode);

        public bool RejeitaNulo { get; set; }

        public bool TamanhoPersonalizado { get; set; }

        public bool RejeitaNaoNumeros { get; set; }

        public bool SobrescreveTabulacao { get; set; }

        public string? MensagemErro { get; set; }

        public string? NomeCampo { get; set; }

        /// <summary>
        /// Write-only pass-through to the base Mask; verificaValidade and tabularComTeclaEnter
        /// compare Mask with literal patterns, so the date and time rules apply only when the mask
        /// is exactly ##/##/#### or ##:##:##.
        /// </summary>
        public string Mascara { set => Mask = value; }

        /// <summary>
        /// Optional colours; when they are null, the Loaded handler, ModificaBordas and
        /// defineEditavel fall back to blue or black text and a white background.
        /// </summary>
        public Brush? CorDeFrente { get; set; }

        public Brush? CorDeFundo { get; set; }

        public TextBoxMascarada()
        {
            CharacterCasing = CharacterCasing.Upper;
            GotFocus += TextBox_GotFocus;
            TextChanged += TextBox_TextChanged;
            // Both preview handlers run before the base control sees the key;
            // gerenciaCliqueBotaoInsert swallows Insert so the overwrite mode set below cannot be
            // toggled.
            PreviewKeyDown += tabularComTeclaEnter;
            PreviewKeyDown += gerenciaCliqueBotaoInsert;
            KeyDown += TextBox_KeyDown;
            BorderBrush = Brushes.LightSlateGray;
            Loaded += TextBoxMascarada_Loaded;
            LostFocus += ModificaBordas;
            // While the box is read-only, the trigger makes it transparent and bold with a
            // one-pixel border.
            var style = new Style();
            var trigger = new Trigger()
            {
                Property = IsReadOnlyProperty,
                Value = true
            };
            trigger.Setters.Add(new Setter(BackgroundProperty, Brushes.Transparent));
            trigger.Setters.Add(new Setter(FontWeightProperty, FontWeights.Bold));
            trigger.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(1)));
            style.Triggers.Add(trigger);
            Style = style;
            VerticalContentAlignment = VerticalAlignment.Center;
            VerticalAlignment = VerticalAlignment.Center;
            InsertKeyMode = InsertKeyMode.Overwrite;
        }

        private void TextBoxMascarada_Loaded(object sender, RoutedEventArgs e)
        {
            Foreground = CorDeFrente ?? Brushes.Blue;
            Background = CorDeFundo ?? Background;
            FontWeight = FontWeights.Bold;
            if (!TamanhoPersonalizado)
            {
                Height = 30;
                FontSize = 16;
            }
            try
            {
                Binding newBinding = new Binding();
                newBinding.Converter = new ConversorDesmascara();

                // GetBindingExpression returns null when Text has no binding, for example when the
                // box is filled only from code.
                BindingExpression be = GetBindingExpression(TextProperty);
                // Without an existing Text binding there is nothing to rebind, so the initial
                // validation and SelectAll run here before returning from the handler.
                if (be == null)
                {
                    verificaValidade(null, null);
                    SelectAll();
                    return;
                }
                // Only the path and the validation rules are carried over; the converter and the
                // two notification flags are new, and any other setting of the original binding is
                // not copied.
                newBinding.Path = be.ParentBinding.Path;
                newBinding.NotifyOnSourceUpdated = true;
                newBinding.NotifyOnValidationError = true;

                foreach (ValidationRule validationRule in GetBindingExpression(TextProperty).ParentBinding.ValidationRules)
                {
                    newBinding.ValidationRules.Add(validationRule);
                }

                SetBinding(TextProperty, newBinding);
            }
            catch
            {
            }
            // Reached after rebinding, or after an exception in the block, which is discarded;
            // validation then sets the initial isValid.
            verificaValidade(null, null);
            SelectAll();
        }

        public void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SelectAll();
            if (IsReadOnly)
            {
                return;
            }

            // Chartreuse marks the focused editable box; TextBox_TextChanged looks for it when
            // correcting yellow text, and ModificaBordas restores the normal colours on focus
            // loss.
            Background = Brushes.Chartreuse;
            Foreground = Brushes.Black;

            FontWeight = FontWeights.Bold;

            // The selection is made first, then the simulated Home key is sent through
            // KeyboardSimulator.
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Home);
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // These three checks keep text readable against the current background by comparing
            // with the named Brushes instances. Yellow text on white, transparent or chartreuse
            // turns blue or black, and text matching its background becomes yellow on black or
            // black otherwise. For example, black text on a black background becomes yellow, and
            // because the background is neither chartreuse nor transparent, the last check leaves
            // it yellow.
            if (Foreground == Brushes.Yellow)
            {
                if (Background == Brushes.Transparent || Background == Brushes.White)
                {
                    Foreground = Brushes.Blue;
                }
            }

            if (Foreground == Background)
            {
                Foreground = Background == Brushes.Black ? Brushes.Yellow : Brushes.Black;
            }

            if (Foreground == Brushes.Yellow)
            {
                if (Background == Brushes.Chartreuse || Background == Brushes.Transparent)
                {
                    Foreground = Brushes.Black;
                }
            }

            // This also upper-cases text set by code or bindings, since CharacterCasing applies
            // only to typed input.
            Text = Text.ToUpper();
        }

        private void gerenciaCliqueBotaoInsert(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Insert)
                e.Handled = true;
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F12)
            {
                // The calculator is modal and owned by this box's window; its Closing handler
                // copies the result back.
                var calculadora = new Calculadora { Owner = Window.GetWindow(this) };
                calculadora.Closing += calculadora_Closing;
                calculadora.ShowDialog();
                e.Handled = true;
            }

            if (e.Key == Key.Insert)
                e.Handled = true;
        }

        private void calculadora_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A result of "0" is treated as nothing to copy, so the box keeps its text; any other
            // value replaces Text and is selected.
            if ((sender as Calculadora).Value != "0")
            {
                Text = (sender as Calculadora).Value;
                SelectAll();
            }
        }

        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            // Read-only, disabled or hidden boxes always count as valid, so they never get a red
            // border.
            if (IsReadOnly || !IsEnabled || !IsVisible)
            {
                DefineValido();
                return;
            }

            if (Mask == "##/##/####")
            {
                // A date is completed only when the full 10-character text has a day typed. A
                // blank month takes today's month and year, and a blank year takes today's year.
                // For example, 15/__/____ becomes 15/ followed by today's two-digit month, a slash
                // and the year, while 15/06/____ keeps 06 and gets the current year.
                if (Text.Length == 10 && Text.Substring(0, 2) != "__")
                {
                    if (Text.Substring(3, 2).Contains("_"))
                    {
                        SetCurrentValue(TextProperty, Text = $"{Text.Substring(0, 3)}{DateTime.Today.Month:D2}/{DateTime.Today.Year}");
                    }
                    if (Text.Substring(6, 4).Contains("_"))
                    {
                        SetCurrentValue(TextProperty, Text = $"{Text.Substring(0, 6)}{DateTime.Today.Year}");
                    }
                }
                DateTime validaData = new DateTime();
                // Only with RejeitaNulo set is an empty or unparsable date rejected; the text is
                // then cleared and the time and digit checks are skipped. Without it, the date
                // falls through to the later checks.
                if (RejeitaNulo)
                {
                    if (Text == "" || Text == "__/__/____" || !DateTime.TryParse(Text, out validaData))
                    {
                        isValid = false;
                        MensagemErro =
                            $"O campo {(NomeCampo != "" ? $"\"{NomeCampo}\" " : "")} não foi preenchido corretamente.";
                        Text = "";
                        return;
                    }
                }
            }

            // An empty time mask passes; otherwise all three fields must parse and lie in 0-23,
            // 0-59 and 0-59. For example, 25:00:00 fails on the hours and 12:3_:00 fails to parse;
            // a failure sets isValid without changing MensagemErro.
            if (Mask == "##:##:##" && Text != "__:__:__")
            {
                string? txt = Text;
                bool isValidHour = false;
                if (txt.Length == 8)
                {
                    isValidHour = (int.TryParse(txt.Substring(0, 2), out int hours)
                        && int.TryParse(txt.Substring(3, 2), out int minutes)
                        && int.TryParse(txt.Substring(6, 2), out int seconds)
                        && hours >= 0 && hours < 24
                        && minutes >= 0 && minutes < 60
                        && seconds >= 0 && seconds < 60);
                }
                if (isValidHour == false)
                {
                    isValid = false;
                    return;
                }
            }

            if (RejeitaNaoNumeros)
            {
                // With RejeitaNaoNumeros set, empty text counts as valid, while any character that
                // is not a digit fails and sets the message.
                if (Text == "")
                {
                    DefineValido();
                    return;
                }
                if (Text.Any(caractere => !char.IsDigit(caractere)))
                {
                    isValid = false;
                    MensagemErro =
                        $"O campo {(NomeCampo != "" ? $"\"{NomeCampo}\" " : "")}deve conter apenas dígitos.";
                    return;
                }
            }
            DefineValido();
        }

        /// <summary>
        /// Resets the valid state and greys the border; only ModificaBordas applies the red border.
        /// </summary>
        public void DefineValido()
        {
            isValid = true;
            MensagemErro = null;
            BorderBrush = Brushes.LightSlateGray;
        }

        /// <summary>
        /// Runs on LostFocus. Editable boxes get their background back and the text colour is
        /// chosen for that background. Validation then decides between a grey border and a red one
        /// with the error message as its tooltip.
        /// </summary>
        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
            if (!IsReadOnly && IsEnabled)
            {
                Background = CorDeFundo ?? Brushes.White;
            }

            Foreground = CorDeFrente ?? (Background != Brushes.White ? Brushes.Black : Brushes.Blue);
            verificaValidade(null, null);

            if (isValid)
            {
                BorderBrush = Brushes.LightSlateGray;
            }
            else
            {
                BorderBrush = Brushes.Red;
                ToolTip = getMensagemErro();
            }
        }

        public bool getValid()
        {
            return isValid;
        }

        public string? getMensagemErro()
        {
            return MensagemErro;
        }

        /// <summary>
        /// Toggles read-only and re-derives the colours; Foreground is chosen from the background
        /// present before Background is reset to CorDeFundo or white.
        /// </summary>
        public void defineEditavel(bool isEditavel)
        {
            IsReadOnly = !isEditavel;
            Foreground = CorDeFrente ?? (Background != Brushes.White ? Brushes.Black : Brushes.Blue);
            Background = CorDeFundo ?? Brushes.White;
        }

        /// <summary>
        /// The colours set here are replaced by the one-argument overload, but the Background
        /// chosen here feeds that overload's text-colour test. On a read-only box Background
        /// becomes transparent, so without CorDeFrente the text ends up black.
        /// </summary>
        public void defineEditavel(bool isEditavel, Brush foreground)
        {
            Foreground = !IsReadOnly ? CorDeFrente ?? (Background != Brushes.White ? Brushes.Black : Brushes.Blue) : foreground;
            Background = IsReadOnly ? Brushes.Transparent : Brushes.White;
            defineEditavel(isEditavel);
        }

        private void tabularComTeclaEnter(object sender, KeyEventArgs e)
        {
            var element = e.OriginalSource as UIElement;

            // Unless SobrescreveTabulacao is set, Enter is swallowed and turned into a move of
            // focus to the next element.
            if (e.Key == Key.Return && !SobrescreveTabulacao)
            {
                e.Handled = true;
                if (!IsReadOnly && IsEnabled && IsVisible && Mask == "##/##/####")
                {
                    // Inside a DetalheBase, a parsed date earlier than one month before now, or
                    // later than three months after today, asks the user to confirm; answering NAO
                    // leaves focus on the box. An unparsable date leaves validaData at
                    // DateTime.MinValue and skips the question.
                    if (TreeHelper.TryFindParent<DetalheBase>(this) != null)
                    {
                        DateTime.TryParse(Text, out DateTime validaData);
                        if (validaData > DateTime.MinValue)
                        {
                            if (validaData < DateTime.Now.AddMonths(-1) || validaData > DateTime.Today.AddMonths(3))
                            {
                                if (MensagemAlerta.Pergunta(
                                        $"{Login.UsuarioRegistrado.nome_usuario}, Confirma a Data digitada ({validaData.ToShortDateString()}) ?", CorFundo.CINZA,
                                        BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
                element!.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            if (e.Key == Key.Up)
            {
                element!.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                // Principal.TeclaUpPressionada records that focus left through the Up key.
                Principal.TeclaUpPressionada = true;
                e.Handled = true;
            }
            if (e.Key == Key.Down)
            {
                element!.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }

    }
}
