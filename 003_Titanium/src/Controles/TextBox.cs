/*
 * A WPF text box for data-entry forms, with validation and keyboard navigation. The constructor
 * sets upper-case entry, a read-only style and the event hooks. Loaded reads the binding's
 * StringFormat to decide whether the field is numeric. While the user types, TextChanged recolours
 * the box and cuts off characters a numeric field rejects. On LostFocus, ModificaBordas trims the
 * text and runs verificaValidade, which sets the state read by getValid and getMensagemErro. Key
 * handlers move focus on Up, Down and Return, invoke a neighbouring PesquisaButton on F10 and open
 * a calculator on F12.
 */
using MouseKeyboardLibrary;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Automation.Provider;
using UserControl = System.Windows.Controls.UserControl;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.ComponentModel;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    public class TextBox : System.Windows.Controls.TextBox, IControleValrazo
    {
        bool editavel = true;
        /// <summary>
        /// Only verificaValidade and DefineValido write this flag; getValid reads it.
        /// </summary>
        bool isValid;
        bool rejeitaNulo;
        bool rejeitaNaoNumeros;

        /// <summary>
        /// Filled only when a required field is empty; DefineValido clears it.
        /// </summary>
        string mensagemErro;
        string nomeCampo;
        string formatCampo;

        /// <summary>
        /// When set, Down or Return outside SobrescreveTabulacao moves focus to this element
        /// instead of the next one in tab order.
        /// </summary>
        public UIElement TabulacaoManual;

        public bool DesabilitarTextChanged { get; set; }
        /// <summary>
        /// Also stops Loaded from forcing Height 30 and FontSize 16.
        /// </summary>
        public bool TamanhoPersonalizado { get; set; } /*Utilizado para o Enter definir quebra de linha e Setas para b4aixo e pra cima mudarem de linha*/
        public bool RemoveEspacoAEsquerda { get; set; }
        public bool AlturaLarguraPersonalizada { get; set; }
        public bool AutoSelecaoRegistroUnico { get; set; }
        /// <summary>
        /// When true, Up, Down and Return never move focus. In a multi-line box with text, Return
        /// inserts a newline at the caret.
        /// </summary>
        public bool SobrescreveTabulacao { get; set; }

        public bool RejeitaNulo
        {
            get { return rejeitaNulo; }
            set { rejeitaNulo = value; }
        }
        public bool RejeitaNaoNumeros
        {
            get { return rejeitaNaoNumeros; }
            set { rejeitaNaoNumeros = value; }
        }
        public bool Editavel
        {
            get { return editavel; }
            set { editavel = value; }
        }
        public string MensagemErro
        {
            get { return mensagemErro; }
            set { mensagemErro = value; }
        }
        public string NomeCampo
        {
            get { return nomeCampo; }
            set { nomeCampo = value; }
        }
        public string Format
        {
            get { return formatCampo; }
            set { formatCampo = value; }
        }

        public bool RejeitaNegativoOuZero { get; set; }
        /// <summary>
        /// The bounds are strings. verificaValidade turns "." into "," before parsing with the
        /// current culture, so "10.5" is read as "10,5".
        /// </summary>
        public string RejeitaMaiorQue { get; set; }
        public string RejeitaMenorQue { get; set; }
        /// <summary>
        /// When set, these brushes win over every colour the handlers would otherwise choose.
        /// </summary>
        public Brush CorDeFundo { get; set; }
        public Brush CorDeFrente { get; set; }

        public TextBox()
        {
            RemoveEspacoAEsquerda = true;

            FlowDirection = FlowDirection.LeftToRight;
            VerticalContentAlignment = VerticalAlignment.Center;
            AutoWordSelection = true;
            AutoSelecaoRegistroUnico = true;
            CharacterCasing = CharacterCasing.Upper;

            GotFocus += TextBox_GotFocus;
            PreviewKeyDown += efetuaTabulacao;
            KeyDown += TextBox_KeyDown;

            Loaded += TextBox_Loaded;
            LostFocus += ModificaBordas;
            TextChanged += TextBox_TextChanged;

            // The trigger applies only while IsReadOnly is true: transparent background, bold text
            // and a one-pixel border.
            Style stl = new Style();
            Trigger trg = new Trigger()
            {
                Property = IsReadOnlyProperty,
                Value = true
            };
            trg.Setters.Add(new Setter
            {
                Property = BackgroundProperty,
                Value = Brushes.Transparent
            });
            trg.Setters.Add(new Setter
            {
                Property = FontWeightProperty,
                Value = FontWeights.Bold
            });
            trg.Setters.Add(new Setter
            {
                Property = BorderThicknessProperty,
                Value = new Thickness(1)
            });

            stl.Triggers.Add(trg);
            Style = stl;

            BorderBrush = Brushes.LightSlateGray;
        }

        void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            Foreground = CorDeFrente ?? Brushes.Blue;
            // Without CorDeFundo, the current background is kept.
            Background = CorDeFundo ?? Background;
            FontWeight = FontWeights.Bold;

            if (!TamanhoPersonalizado && !AlturaLarguraPersonalizada)
            {
                Height = 30;
                FontSize = 16;
            }

            // A bound Text's StringFormat replaces any Format set directly. If the binding has no
            // StringFormat, Format becomes "".
            BindingExpression expression = GetBindingExpression(TextProperty);
            if (expression != null)
            {
                Format = expression.ParentBinding.StringFormat ?? "";
            }
            Format = Format == null ? "" : Format.ToUpper();

            // Format is upper-case at this point, so "{0:c}" matches "0:C" and any format with an
            // "n" in either case counts as numeric.
            if (Format.Contains("0:C") || Format.Contains("N") || Format.Contains("0.0"))
            {
                HorizontalContentAlignment = HorizontalAlignment.Right;
                RejeitaNaoNumeros = true;
            }

            // Running the check on load gives an empty field its zero placeholder before the user
            // edits it.
            verificaValidade(null, null);
            SelectAll();
        }

        public void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only editable boxes get the chartreuse-and-black editing colours; every box selects
            // all, so typing replaces the text.
            if (!IsReadOnly)
            {
                Background = Brushes.Chartreuse;
                Foreground = Brushes.Black;
                FontWeight = FontWeights.Bold;
            }
            SelectAll();
        }

        void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Recolours only once there is text before the caret. Without CorDeFrente or
            // CorDeFundo this gives yellow on black. The comparisons below are by reference
            // against the shared Brushes instances.
            if (Focusable && !IsReadOnly && IsEnabled && CaretIndex > 0)
            {
                Foreground = CorDeFrente ?? Brushes.Yellow;
                Background = CorDeFundo ?? (Foreground != Brushes.Yellow ? Brushes.White : Brushes.Black);
            }

            // The next three checks fix unreadable pairs: yellow on white or transparent turns
            // blue, equal colours get a contrasting foreground, and yellow on chartreuse or
            // transparent turns black.
            if (Foreground == Brushes.Yellow &&
                (Background == Brushes.Transparent || Background == Brushes.White))
            {
                Foreground = Brushes.Blue;
            }

            if (Foreground == Background)
            {
                Foreground = Background == Brushes.Black ? Brushes.Yellow : Brushes.Black;
            }

            if (Foreground == Brushes.Yellow &&
                (Background == Brushes.Chartreuse || Background == Brushes.Transparent))
            {
                Foreground = Brushes.Black;
            }

            int posicao = this.CaretIndex;
            Format = Format ?? "";

            // Assigning Text inside this handler raises TextChanged again, so each rewrite below
            // is scanned again by this same handler.
            if (RejeitaNaoNumeros)
            {
                int contadorTexto = 0;
                string texto = Text.Trim();
                foreach (char c in texto)
                {
                    if (!Char.IsDigit(c))
                    {
                        // With "N0" or no format, only "." is allowed besides digits. Everything
                        // from the first rejected character on is dropped: with Format "", "12A3"
                        // becomes "12".
                        if ((Format.Contains("N0") || String.IsNullOrEmpty(Format)) && c.ToString() != ".")
                        {
                            Text = Text.Substring(0, contadorTexto);
                            CaretIndex = posicao;

                            return;
                        }
                        // Here && binds before ||. Currency formats allow "R", "$", ".", "," and
                        // space; other formats allow "," and ".". For "{0:N2}", a typed "x" is
                        // rejected.
                        if (Format.Contains("C") && !"R$., ".Contains(c.ToString()) || !Format.Contains("C") && ",.".Contains(c.ToString()) == false)
                        {
                            Text = Text.Substring(0, contadorTexto);
                            CaretIndex = posicao;
                            return;
                        }
                    }
                    contadorTexto++;
                }

                // A lone separator becomes "0,".
                if (Text == "," || Text == ".")
                {
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
                    Text = "0,";
                }

                // A trailing "." is removed from the whole text for "N0" or when a comma already
                // exists; otherwise every "." becomes ",". For example, "12." gives "12,".
                if (Text.Contains(".") && Text.Substring(Text.Length - 1, 1) == ".")
                {
                    if (Format.Contains("N0") || Text.Contains(","))
                    {
                        KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
                        Text = Text.Replace(".", "");
                    } else
                    {
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
                    Text = Text.Replace(".", ",");
                    }
                }

                // Keeps only the first two comma-separated parts, so "1,2,3" becomes "1,2".
                if (Text.Contains(",") && Text.Split(',').Count() > 2)
                {
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Right);
                    Text = Text.Split(',')[0] + "," + Text.Split(',')[1];
                }
                
            } 
            
            // With the caret at the start, such as after clearing, selecting all lets the next key
            // replace the text.
            if (this.CaretIndex == 0)
            {
                this.SelectAll();
            }
        }


        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Reset on every key; only the Up branches set it back to true.
            Principal.TeclaUpPressionada = false;

            // F10 arrives as Key.System. The layout it expects is this box, a Label "-", a control
            // that gets focus and then a PesquisaButton, which is clicked through its automation
            // peer. Any mismatch ends in the empty catch.
            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                try
                {
                    int posicao = (Parent as Panel).Children.IndexOf(this);
                    UIElement elemento = (Parent as Panel).Children[posicao + 1];
                    if (elemento is Label && (elemento as Label).Content.ToString() == "-")
                    {
                        (Parent as Panel).Children[posicao + 2].Focus();
                        ButtonBase ctrl = (Parent as Panel).Children[posicao + 3] as PesquisaButton;
                        ButtonAutomationPeer peer = new ButtonAutomationPeer(ctrl as PesquisaButton);
                        var invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                        invokeProv.Invoke();
                        // A class override runs before the efetuaTabulacao instance handler. Once
                        // handled here, that handler is skipped, so its own F10 path does not
                        // fire.
                        e.Handled = true;
                    }
                }
                catch { }
            }
            // The nearest ComboBox before this box in the panel gets AbreAoFocar switched off.
            if (e.Key == Key.Up && Parent is Panel)
            {
                try {
                    int posicao = (Parent as Panel).Children.IndexOf(this) - 1;
                    for (int i = posicao; i >= 0; i--)
                    {
                        if ((Parent as Panel).Children[i] is ComboBox)
                        {
                            ((Parent as Panel).Children[i] as ComboBox).AbreAoFocar = false;
                            break;
                        }
                    }
                    Principal.TeclaUpPressionada = true; 
                } catch{}
            }
            if (e.Key == Key.Return && TamanhoPersonalizado && Text.Length > 0)
            {
                // A read-only box only moves the caret to the end. Marking the key handled keeps
                // efetuaTabulacao from moving focus.
                if (IsReadOnly)
                {
                    CaretIndex = Text.Length;
                    e.Handled = true;

                }
                else
                    if (SobrescreveTabulacao)
                {
                    // Inserts at the caret: "AB|CD" becomes "AB\nCD" with the caret at 3.
                    if (CaretIndex < Text.Length)
                    {
                        string texto1 = Text.Substring(0, CaretIndex);
                        string texto2 = Text.Substring(CaretIndex, Text.Length - CaretIndex);

                        Text = texto1 + "\n" + texto2;
                        CaretIndex = texto1.Length + 1;
                    }
                    else
                    {
                        Text += "\n";
                        CaretIndex = Text.Length;
                    }
                    e.Handled = true;
                }
                    else if (!SobrescreveTabulacao)
                    {
                        // LastIndexOf returns at most Length - 1, so a newline is appended here.
                        // If the text then ends in "\n\n", the caret goes to the end.
                        int quebraInicio = Text.LastIndexOf("\n");
                        if (quebraInicio < Text.Length)
                        {
                            Text += "\n";
                            quebraInicio = Text.LastIndexOf("\n");
                            // Retorna ao último campo de digitação ao dar enter caso tenha dado mais de um enter na sequência para evitar quebras 
                            // de linhas desnecessárias
                            if (Text.Substring(quebraInicio - 1, 2).Equals("\n\n")) 
                                CaretIndex = Text.Length;

                       }

                        // Verifica se o caret não está no final da string
                        if (CaretIndex < Text.Length)
                        {
                            CaretIndex = Text.Length;
                            e.Handled = true;
                        }
                    }
            }
            // TextBoxBase still gets the key, handled or not.
            base.OnPreviewKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            {
                // After Return or Tab on an editable box, a sibling pattern of Label "-" then a
                // ComboBox with exactly one item gets that item selected. A simulated Return
                // follows. Errors, such as a missing sibling, are swallowed.
                if (e.Key == Key.Return || e.Key == Key.Tab)
                {
                    if (!IsReadOnly)
                    {
                        try
                        {
                            if (Parent is Panel)
                            {
                                if ((Parent as Panel).Children.Count > 0)
                                {

                                    Panel painelPai = Parent as Panel;    
                                    int posicao = (painelPai as Panel).Children.IndexOf(this);

                                    if (painelPai.Children.Count > posicao + 1)
                                    {                            
                                        UIElement elemento = painelPai.Children[posicao + 1];

                                        if (elemento is Label &&
                                           (elemento as Label).Content != null &&
                                           (elemento as Label).Content.ToString() == "-")
                                        { 
                                            UIElement controle = painelPai.Children[posicao + 2];

                                            if (AutoSelecaoRegistroUnico && controle is ComboBox && (controle as ComboBox).Items.Count == 1)
                                            {
                                                (controle as ComboBox).SelectedIndex = 0;
                                                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
                                                e.Handled = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            base.OnKeyUp(e);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F12)
            {
                // The calculator is modal and owned by this box's window; its Closing handler
                // copies the result back.
                Utilitarios.Calculadora calculadora = new Utilitarios.Calculadora() { Owner = Window.GetWindow(this) };
                calculadora.Closing += calculadora_Closing;
                calculadora.ShowDialog();
                e.Handled = true;
            }
        }

        void calculadora_Closing(object sender, CancelEventArgs e)
        {
            // The result is compared as a string, and "0" leaves the text unchanged.
            if ((sender as Utilitarios.Calculadora).Value != "0")
            {
                Text = (sender as Utilitarios.Calculadora).Value;
                SelectAll();
            }
        }

        /// <summary>
        /// Runs on LostFocus. It trims, restores the idle colours, validates and paints the border.
        /// </summary>
        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(Text)) {
               
                Text = Text.Trim();
            }

            if (!IsReadOnly && IsEnabled)
            {
                Background = CorDeFundo ?? Brushes.White;
            }

            // Black text unless the background is the shared white brush; then blue.
            Foreground = CorDeFrente ?? (Background != Brushes.White ? Brushes.Black : Brushes.Blue);

            verificaValidade(null, null);

            if (isValid)
            {
                BorderBrush = Brushes.LightSlateGray;
            }
            else
            {
                BorderBrush = Brushes.Red;
                // MensagemErro is set only for an empty required field, so other failures leave
                // whatever message it already held.
                ToolTip = getMensagemErro();
            }
        }

        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            // Read-only, disabled or hidden boxes always count as valid.
            if (IsReadOnly || !IsEnabled || !IsVisible)
            {
                DefineValido();
                return;
            }

            // The checks run in order, and the first failure returns with isValid false and
            // without DefineValido. That keeps the current border until ModificaBordas paints it
            // red.
            isValid = true;

            if (String.IsNullOrEmpty(Text) && RejeitaNulo)
            {
                isValid = false;
                // With NomeCampo "NOME" the message reads: O campo destacado "NOME" não foi
                // preenchido.
                MensagemErro = "O campo destacado " + (String.IsNullOrEmpty(NomeCampo) ? "" : "\"" + NomeCampo + "\" ") + "não foi preenchido.";
                return;
            }

            if (RejeitaNegativoOuZero)
            {
                decimal valor = (decimal)-1;
                // "R$" is stripped and the parse uses the current culture. Empty or unparsable
                // text fails here even when the field is not required.
                if ((!decimal.TryParse(Text.Replace("R$", ""), out valor)) || valor <= 0)
                {
                    isValid = false;
                    return;
                }
            }

            if (!String.IsNullOrEmpty(RejeitaMaiorQue))
            {
                decimal valorRejeita = 0;
                decimal valorComparar = 0;
                // If the bound does not parse, valorRejeita stays 0, so any positive value is
                // rejected.
                decimal.TryParse(RejeitaMaiorQue.Replace(".", ","), out valorRejeita);
                if ((!decimal.TryParse(Text.Replace("R$", ""), out valorComparar)) || (valorComparar > valorRejeita))
                {
                    isValid = false;
                    return;
                }
            }

            if (!String.IsNullOrEmpty(RejeitaMenorQue))
            {
                decimal valorRejeita = 0;
                decimal valorComparar = 0;
                decimal.TryParse(RejeitaMenorQue.Replace(".", ","), out valorRejeita);
                if ((!decimal.TryParse(Text.Replace("R$", ""), out valorComparar)) || (valorComparar < valorRejeita))
                {
                    isValid = false;
                    return;
                }
            }

            // An empty, non-required field gets a zero placeholder. "0.0000" is checked before
            // "0.000" because the shorter pattern is contained in the longer. For example,
            // "{0:N4}" gives "0.0000" and "{0:C}" gives "0.00".
            if (String.IsNullOrEmpty(Text.Replace("R$", "")))
            {
                Format = Format ?? "";
                if (Format.Contains("0.0000") || Format.Contains("N4"))
                {
                    Text = "0.0000";
                } else if  (Format.Contains("0.000") || Format.Contains("N3"))
                {
                    Text = "0.000";
                } else if (Format.Contains("0:C") || Format.Contains("0.00") || Format.Contains("N2"))
                {
                    Text = "0.00";
                }
                else if (Format.Contains("#0") || Format.Contains("N"))
                {
                    Text = "0";
                }

            }

            DefineValido();
        }

        /// <summary>
        /// Resets the state and the grey border; the ToolTip is left as it is.
        /// </summary>
        public void DefineValido()
        {
            isValid = true;
            MensagemErro = null;
            BorderBrush = System.Windows.Media.Brushes.LightSlateGray;
        }

        public Boolean getValid() { return isValid; }
        public String getMensagemErro() { return MensagemErro; }

        /// <summary>
        /// The foreground is chosen from the background before the background becomes white. For
        /// example, a transparent background gives black text.
        /// </summary>
        public void defineEditavel(bool isEditavel)
        {
            IsReadOnly = !isEditavel;

            Foreground = CorDeFrente ?? (Background != Brushes.White ? Brushes.Black : Brushes.Blue);
            Background = CorDeFundo ?? (Brushes.White);
        }

        public void defineEditavel(bool isEditavel, System.Windows.Media.Brush foreground)
        {
            // Reads IsReadOnly before it changes. The one-argument overload then recomputes both
            // colours, using the Background set here.
            Foreground = CorDeFrente ?? (!IsReadOnly ? (Background != Brushes.White ? Brushes.Black : Brushes.Blue) : foreground);
            Background = IsReadOnly ? Brushes.Transparent : Brushes.White;
            defineEditavel(isEditavel);
        }

        /// <summary>
        /// Instance PreviewKeyDown handler; it runs after OnPreviewKeyDown and not at all when that
        /// override marks the key handled.
        /// </summary>
        private void efetuaTabulacao(object sender, KeyEventArgs e)
        {

            UIElement controle = e.OriginalSource as UIElement;
            if (e.Key == Key.Up && !SobrescreveTabulacao)
            {
                // Multi-line boxes leave on Up only when the caret is below 40 and no newline
                // comes before it. Caret 25 with no newline moves focus; caret 45 stays.
                if (!TamanhoPersonalizado ||
                    ((Math.Truncate((decimal)CaretIndex / 20) < 2) &&
                    (Text.Substring(0, CaretIndex).Contains("\n") == false)))
                {
                    controle.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    Principal.TeclaUpPressionada = true;
                    e.Handled = true;
                }
            }

            if (e.Key == Key.Down || e.Key == Key.Return)
            {
                if (!SobrescreveTabulacao)
                {
                    // True when the caret is at 0 or right after a newline.
                    Boolean enterNoInicioLinha = CaretIndex <= 0 || (Text.Substring(CaretIndex - 1, 1) == "\n");
                    if (TabulacaoManual != null)
                    {
                        // TabulacaoManual takes precedence; it becomes the window's focused
                        // element.
                        FocusManager.SetFocusedElement(Window.GetWindow(this), TabulacaoManual);
                        e.Handled = true;
                    }
                    else if (!TamanhoPersonalizado || ((CaretIndex == Text.Length) &&
                                                       enterNoInicioLinha))
                    {
                        controle.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        e.Handled = true;
                    }

                    if (e.Key == Key.Return || e.Key == Key.F9)
                    {
                        if (TamanhoPersonalizado && !SobrescreveTabulacao)
                        {
                            // Return at the end of a non-empty line appends a newline instead of
                            // moving focus.
                            if (CaretIndex == Text.Length && !enterNoInicioLinha)
                            {
                                Text += "\n";
                                CaretIndex = Text.Length;
                            }
                        }
                    }
                }
            }

            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                try
                {
                    // Set before anything that can throw, so F10 is consumed even when no
                    // PesquisaButton follows.
                    e.Handled = true;
                    int posicao = (Parent as Panel).Children.IndexOf(this);
                    UIElement elemento = (Parent as Panel).Children[posicao + 1];
                    if (elemento.IsVisible && elemento is PesquisaButton)
                    {
                        ButtonBase ctrl = elemento as PesquisaButton;
                        ButtonAutomationPeer peer = new ButtonAutomationPeer(ctrl as PesquisaButton);
                        var invokeProv = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                        invokeProv.Invoke();
                    }
                }
                catch { }
            }

            // Whenever a branch handled the key, the idle colours replace the editing ones.
            if (e.Handled)
            {
                if (!IsReadOnly)
                {
                    Background = CorDeFundo ?? Brushes.White;
                }

                Foreground = CorDeFrente ?? (Background != Brushes.White ? Brushes.Black : Brushes.Blue);
            }
        }

        /// <summary>
        /// This parameterless overload sits beside FrameworkElement.SetBinding and binds nothing.
        /// It only shows an alert with the logged-in user's name, grey background, and 0 as the
        /// third argument.
        /// </summary>
        public void SetBinding()
        {
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", em desenvolvimento.", CorFundo.CINZA, 0);
        }
    }
}
