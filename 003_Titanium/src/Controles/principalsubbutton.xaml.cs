/*
 * A submenu WPF button shown under a PrincipalButton, with the same underlined-shortcut title,
 * gradient background and hover look. It hides itself on Loaded. The parent's click makes it
 * visible and calls Recarrega, which reruns the three access-parameter setters and rebuilds the
 * title, so an entry whose parameters are off is hidden again. Focus and mouse-over thicken the
 * template's Chrome border and reset every other PrincipalSubButton in the sibling panels under
 * the grandparent panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    ///     Interaction logic for PrincipalSubButton.xaml
    /// </summary>
    public partial class PrincipalSubButton : System.Windows.Controls.Button
    {
        private string _parametroAcesso1;
        public Timer Temporizador;
        private string _parametroAcesso2;
        private string _parametroAcesso3;

        public string ParametroAcesso1
        {
            get { return _parametroAcesso1; }
            set { _parametroAcesso1 = value;
                try
                {
                    // Unlike the main button there is no prefix test: the name is looked up for
                    // both the registered company and the client, and "S" from either one shows
                    // the entry. Exceptions, such as one from a null name, are swallowed and leave
                    // Visibility unchanged.
                    if (GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" ||
                        GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
                        Visibility = Visibility.Visible;
                    else
                        Visibility = Visibility.Hidden;
                }
                catch
                {
                }}
        }

        public string ParametroAcesso2
        {
            get { return _parametroAcesso2; }
            set { _parametroAcesso2 = value;
                try
                {
                    if (GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" ||
                        GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
                        Visibility = Visibility.Visible;
                    else
                        Visibility = Visibility.Hidden;
                }
                catch
                {
                }}
        }

        public string ParametroAcesso3
        {
            get { return _parametroAcesso3; }
            set
            {
                _parametroAcesso3 = value;
                try
                {
                    // All three setters write the same Visibility, so the last one run wins.
                    if (GerenciadorParametros.ObterParametroString(Login.EmpresaRegistrada, value) == "S" ||
                        GerenciadorParametros.ObterParametroString(Login.ClienteValrazo, value) == "S")
                        Visibility = Visibility.Visible;
                    else
                        Visibility = Visibility.Hidden;
                }
                catch
                {
                }
            }
        }

        public void Recarrega()
        {
            if (!String.IsNullOrWhiteSpace(ParametroAcesso1))
                ParametroAcesso1 = ParametroAcesso1;
            if (!String.IsNullOrWhiteSpace(ParametroAcesso2))
                ParametroAcesso2 = ParametroAcesso2;
            if (!String.IsNullOrWhiteSpace(ParametroAcesso3))
                ParametroAcesso3 = ParametroAcesso3;
            // Reassigning Titulo rebuilds the paragraph, so a change in the user's hexa_cor_botao
            // shows up; a null title throws here.
            Titulo = Titulo;
        }

        private string _titulo;

        public string Titulo
        {
            get { return _titulo; }
            set
            {
                _titulo = value.ToString();
                // Only the first block is removed before the new paragraph is added, so repeated
                // assignments keep a single paragraph as long as textoMenu held one block.
                if (textoMenu.Blocks.Any())
                    textoMenu.Blocks.Remove(textoMenu.Blocks.First());
                var paragrafo = new Paragraph();

                // Split at the first underscore, as in PrincipalButton: "Re_latorio" shows "Re",
                // an underlined "l", then "atorio". With no underscore, Substring throws.
                paragrafo.Inlines.Add(value.ToString().Substring(0, value.ToString().IndexOf('_')));

                var letra = new Span();
                var CorPersonalizada = "";

                if (Login.UsuarioRegistrado != null)
                {
                    if (!string.IsNullOrEmpty(Login.UsuarioRegistrado.hexa_cor_botao))
                    {
                        CorPersonalizada = Login.UsuarioRegistrado.hexa_cor_botao;
                    }
                }
                // The bold LawnGreen letter is used only when the user has no hexa_cor_botao;
                // otherwise the letter inherits the paragraph's colour.
                if (string.IsNullOrEmpty(CorPersonalizada))
                {
                    letra.Foreground = Brushes.LawnGreen;
                    letra.FontWeight = FontWeights.Bold;
                }
                letra.TextDecorations = TextDecorations.Underline;
                letra.FontSize = 21;
                letra.FontStretch = FontStretches.UltraExpanded;
                letra.Inlines.Add(value.ToString().Substring(value.ToString().IndexOf('_') + 1, 1));
                paragrafo.Inlines.Add(letra);
                paragrafo.Inlines.Add(value.ToString().Substring(value.ToString().IndexOf('_') + 2));

                textoMenu.Blocks.Add(paragrafo);
            }
        }

        public string Atalho
        {
            // The upper-cased shortcut letter, "L" for "Re_latorio"; throws if Titulo is null.
            get { return Titulo.Substring(Titulo.IndexOf('_') + 1, 1).ToUpper(); }
        }

        public Image Imagem
        {
            get { return imagem; }
            set { imagem = value; }
        }

        private TitaniumCorFundo _fundo;

        public TitaniumCorFundo Fundo
        {
            get { return _fundo; }
            set
            {
                // Uses the same gradient endpoints as PrincipalButton.Fundo, so a sub-button given
                // the parent's Fundo matches its colour.
                var corFundo = new LinearGradientBrush();
                corFundo.StartPoint = new Point(0.5, 0.3);
                corFundo.EndPoint = new Point(0.7, 1);
                Background = GerenciadorCores.AplicaCorButton(corFundo, value);
                _fundo = value;
            }
        }

        public PrincipalSubButton()
        {
            InitializeComponent();
            
            // Computed once from the Background set by InitializeComponent.
            tituloBotao.Foreground = GerenciadorCores.ForegroundInversa(Background);
            Click += (sender, args) =>
            {
            };
        }

        private void Button_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var navegador = new KeyConverter();
            var teclaConvertida = navegador.ConvertFrom (Atalho) as Key?;
            var mostraMensagem = teclaConvertida.ToString();
        }

        private void PrincipalSubButton_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var border = (Border)Template.FindName("Chrome", this);
            if (border != null)
                border.BorderThickness = new Thickness(10);
            Padding = new Thickness(5, Padding.Top, Padding.Right, 5);

            // Other sub-buttons are found in every Panel under this button's grandparent and given
            // the idle look; the parent and grandparent must both be Panels.
            if (Parent != null)
            foreach (var panel in ((((Parent as Panel).Parent) as Panel).Children).OfType<Panel>())
            {
                foreach (var subMenuPrincipal in panel.Children.OfType<PrincipalSubButton>().Where(p => !Equals(p, this)))
                {
                    subMenuPrincipal.PrincipalSubButton_OnLostFocus(null, null);
                }
            }
        }

        private void PrincipalSubButton_OnLostFocus(object sender, RoutedEventArgs e)
        {
            var border = (Border)Template.FindName("Chrome", this);
            if (border != null)
                border.BorderThickness = new Thickness(0);
            Padding = new Thickness(15, Padding.Top, Padding.Right, 15);
            // Temporizador is only closed here; nothing in this class assigns or starts it.
            if (Temporizador != null) Temporizador.Close();
        }

        private void PrincipalSubButton_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var border = (Border)Template.FindName("Chrome", this);
            if (border != null)
                border.BorderThickness = new Thickness(10);
            Padding = new Thickness(5, Padding.Top, Padding.Right, 5);
            // Focus() triggers the GotFocus handler, so the sibling reset runs twice on
            // mouse-over.
            Focus();
            if (Parent != null)
            foreach (var panel in ((((Parent as Panel).Parent) as Panel).Children).OfType<Panel>())
            {
                foreach (var subMenuPrincipal in panel.Children.OfType<PrincipalSubButton>().Where(p => !Equals(p, this)))
                {
                    subMenuPrincipal.PrincipalSubButton_OnLostFocus(null, null);
                }
            }
        }

        private void PrincipalSubButton_OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var border = (Border)Template.FindName("Chrome", this);
            if (border != null)
                border.BorderThickness = new Thickness(0);
            Padding = new Thickness(15, Padding.Top, Padding.Right, 15);
        }

        private void PrincipalSubButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Starts hidden at 115, or 100 when the screen height begins with 7 (for example
            // 1366x768), then scaled by the access point's percentage; it stays hidden until the
            // parent's click shows it.
            Height = 115;
            Visibility = Visibility.Hidden;
            // With no logged-in access point, the height stays at 115 with no screen check or
            // scaling.
            if (Login.PontoDeAcesso == null) return;
            //verifica a resolução de tela
            if (((System.Windows.Forms.SystemInformation.VirtualScreen.Width.ToString() + "x" + System.Windows.Forms.SystemInformation.VirtualScreen.Height.ToString()).Contains("x7")))
            {
                Height = 100;
            }
            //verifica o ponto de acesso, se estiver configurado um escala diferente aplica ao botão
            double tamanho = Login.PontoDeAcesso.perc_escala_botao_menu / 100;
            Height = Height * tamanho;
        }
    }
}
