/*
 * A WPF user control that pairs a text box with a button and raises AbrirPopup so the host can
 * show a selection popup; it also tracks whether a required value is present. Space, Right or a
 * button click raise the event, but the keys do so only after defineEditavel(true). Focus on the
 * text box shows a hint tooltip and a highlight, and losing it hides them. When the control loses
 * focus, ModificaBordas re-runs verificaValidade and shows a border and error tooltip if the value
 * is invalid. The handlers share isValid, mensagemErro and this.ToolTip, which several of them
 * cast to ToolTip.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Titanium.Controles;

namespace Titanium.Controles
{
    /// <summary>
    /// Interaction logic for selectionbox.xaml
    /// </summary>
    public partial class SelectionBox : UserControl, IControleValrazo
    {
        public SelectionBox()
        {
            InitializeComponent();
            itemTextBox.RejeitaNulo = this.RejeitaNulo;
        }

        /// <summary>
        /// Written only by verificaValidade and DefineValido; ModificaBordas reads it right after
        /// calling verificaValidade.
        /// </summary>
        private bool isValid = false;
        private String mensagemErro;
        public String MensagemErro
        {
            get
            {
                return mensagemErro;
            }

            set
            {
                mensagemErro = value;
            }
        }

        /// <summary>
        /// The default is null, which verificaValidade treats the same as an empty string.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(String), typeof(SelectionBox), new PropertyMetadata(null));
        /// <summary>
        /// Raised with the button as sender on a click, or with a null sender and null args when a
        /// key opens it.
        /// </summary>
        public event EventHandler AbrirPopup;

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Inserted into the hint text that ItemTextBox_OnGotFocus shows.
        /// </summary>
        public string Titulo { get; set;}

        public double LarguraTextBox
        {
            get => itemTextBox.Width;
            set => itemTextBox.Width = value;
        }

        public bool Editavel { get; set; }

        private Boolean rejeitaNulo = false;
        public Boolean RejeitaNulo
        {
            get
            {
                return rejeitaNulo;
            }

            set
            {
                rejeitaNulo = value;
            }
        }

        private void ItemTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {

            // PodeAbrirPopup changes only through defineEditavel, so these keys do nothing until
            // it is called with true.
            if (e.Key == Key.Space || e.Key == Key.Right)
            {
                if (PodeAbrirPopup)
                {
                    ItemButton_OnClick(null, null);
                }

            }
        }

        private void ItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            ((System.Windows.Controls.ToolTip)this.ToolTip).IsOpen = false;
            this.AbrirPopup(sender, e);

            ((System.Windows.Controls.ToolTip)this.ToolTip).IsOpen = true;
        }

        /// <summary>
        /// Moves focus from the control itself to the inner text box.
        /// </summary>
        private void SelectionBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            itemTextBox.Focus();
        }

        private void SelectionBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // If ToolTip was never set, the cast yields null and reading IsOpen throws; catching
            // it lets ModificaBordas still run.
            try
            {
                ((System.Windows.Controls.ToolTip)this.ToolTip).IsOpen = false;
            }
            catch
            {
                // ignored
            }
            ModificaBordas(sender, e);
        }

        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            // A disabled or hidden control always counts as valid, so it never shows an error
            // border.
            if (!this.IsEnabled || !this.IsVisible)
            {
                DefineValido();
                return;
            }

            // An empty string or a null Text, the property default, fails.
            if (string.IsNullOrEmpty(this.Text) && this.RejeitaNulo)
            {
                this.isValid = false;
                this.mensagemErro = "O campo não pode ser nulo.";
                return;
            }

            DefineValido();
        }

        public  void DefineValido()
        {
            this.isValid = true;
            this.MensagemErro = null;
        }

        private void ItemTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            if (Titulo == "")
            {
                return;
            }
            if (!PodeAbrirPopup)
            {
                return;
            }

            // Replaces any earlier ToolTip, including an error tooltip from ModificaBordas, and
            // shows the hint above the text box.
            var tip = new System.Windows.Controls.ToolTip
            {
                Content = "Pressione '→' ou a barra de espaços para mostrar o cadastro de " + Titulo + "."
            };
            tip.PlacementTarget = itemTextBox;
            tip.Placement = PlacementMode.Top;
            this.ToolTip = tip;
            tip.IsOpen = true;

            this.itemTextBox.Background = (Brush)new BrushConverter().ConvertFromString("#856BEF6B");
            this.itemTextBox.FontWeight = FontWeights.Bold;
        }

        private void ItemTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // The highlight is set only together with a ToolTip, so if the cast throws here there
            // is no highlight to reset.
            try
            {
                ((System.Windows.Controls.ToolTip)this.ToolTip).IsOpen = false;
                this.itemTextBox.Background = Brushes.Transparent;
                this.itemTextBox.FontWeight = FontWeights.Normal;
            }
            catch
            {
                // ignored
            }
            
        }

        public String getMensagemErro()
        {   
            return mensagemErro;
        }
        /// <summary>
        /// For example, with RejeitaNulo true and Text "", the border becomes 2 and the tooltip
        /// shows the error message; a valid value gives border 0 and an empty tooltip.
        /// </summary>
        public void ModificaBordas(object sender, RoutedEventArgs e )
        {   
            verificaValidade(null, null);
            if (isValid)
            {
                this.BorderThickness = new Thickness(0);
                this.FontWeight = FontWeights.Normal;
                var tip = new System.Windows.Controls.ToolTip
                {

                };
                this.ToolTip = tip;
            }
            else
            {
                this.BorderThickness = new Thickness(2);
                var tip = new System.Windows.Controls.ToolTip
                {
                    Content = getMensagemErro()
                };
                tip.PlacementTarget = this;
                this.ToolTip = tip;
            }
        }

        public bool getValid()
        {
            return true;
        }

        
        /// <summary>
        /// Starts false, so the keyboard path stays off until defineEditavel(true).
        /// </summary>
        bool PodeAbrirPopup = false;
        public void defineEditavel(bool b)
        {
            // Enables the button and the keyboard path together.
            itemButton.IsEnabled = b;
            this.PodeAbrirPopup = b;
        }
        
        /// <summary>
        /// Editavel is copied to the text box only here, at load. The check that follows sets the
        /// validity state but does not update the borders.
        /// </summary>
        private void SelectionBox_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.itemTextBox.Editavel = this.Editavel;
            verificaValidade(sender, e);
        }
    }
}
