using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// The window of MensagemAlerta: the message on the background of its CorFundo and either an
    /// OK button or the pair BotoesVisiveis names.
    /// </summary>
    public class MensagemAlertaWindow : Window
    {
        private static ResourceDictionary recursos;

        // Resource key of each CorFundo, in the enum's order.
        private static readonly string[] ChavesFundo =
        {
            "FundoVermelho", "FundoCinza", "FundoVioleta", "FundoLaranja", "FundoAmarelo", "FundoVerde", "FundoAzul",
            "FundoCinzaClaro", "FundoBordo", "FundoAmarelo", "FundoVermelho", "FundoVerde", "FundoVerdeEscuro"
        };

        public BotaoSelecao Selecao { get; private set; }

        public MensagemAlertaWindow(string mensagem, CorFundo cor, BotoesVisiveis? botoes, int segundos)
        {
            // A busy cursor left by the caller would hide that the window waits for the user.
            Mouse.OverrideCursor = null;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ShowInTaskbar = false;
            Topmost = true;

            var fundo = Fundo(cor);
            var painel = new DockPanel { Margin = new Thickness(20, 15, 20, 15) };
            var botoesPanel = new System.Windows.Controls.StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0, 15, 0, 0)
            };
            DockPanel.SetDock(botoesPanel, Dock.Bottom);
            painel.Children.Add(botoesPanel);
            painel.Children.Add(new TextBlock
            {
                Text = mensagem,
                TextWrapping = TextWrapping.Wrap,
                MaxWidth = 550,
                FontSize = 16,
                Foreground = GerenciadorCores.ForegroundInversa(fundo)
            });

            switch (botoes)
            {
                case null:
                    botoesPanel.Children.Add(NovoBotao("OK", BotaoSelecao.SIM, true, true));
                    break;
                case BotoesVisiveis.VISUALIZAR_IMPRIMIR:
                    botoesPanel.Children.Add(NovoBotao("_Visualizar", BotaoSelecao.VISUALIZAR, true, false));
                    botoesPanel.Children.Add(NovoBotao("_Imprimir", BotaoSelecao.IMPRIMIR, false, true));
                    break;
                case BotoesVisiveis.CONTINUAR_CANCELAR:
                    botoesPanel.Children.Add(NovoBotao("C_ontinuar", BotaoSelecao.CONTINUAR, true, false));
                    botoesPanel.Children.Add(NovoBotao("_Cancelar", BotaoSelecao.CANCELAR, false, true));
                    break;
                default:
                    botoesPanel.Children.Add(NovoBotao("_Sim", BotaoSelecao.SIM, true, false));
                    botoesPanel.Children.Add(NovoBotao("_Não", BotaoSelecao.NAO, false, true));
                    break;
            }

            Content = new Border { Background = fundo, BorderBrush = Brushes.DimGray, BorderThickness = new Thickness(2), Child = painel };
            Loaded += (o, e) => ((UIElement)botoesPanel.Children[0]).Focus();

            if (segundos > 0)
            {
                var temporizador = new DispatcherTimer { Interval = TimeSpan.FromSeconds(segundos) };
                temporizador.Tick += (o, e) =>
                {
                    temporizador.Stop();
                    Close();
                };
                Closed += (o, e) => temporizador.Stop();
                temporizador.Start();
            }
        }

        /// <summary>
        /// The cancel button's answer is set from the start, so Esc, Alt+F4 and the timer give it.
        /// </summary>
        private System.Windows.Controls.Button NovoBotao(string texto, BotaoSelecao selecao, bool padrao, bool cancela)
        {
            var botao = new System.Windows.Controls.Button
            {
                Content = texto,
                MinWidth = 90,
                Height = 30,
                FontSize = 14,
                Margin = new Thickness(5, 0, 0, 0),
                IsDefault = padrao,
                IsCancel = cancela
            };
            if (cancela)
                Selecao = selecao;
            botao.Click += (o, e) =>
            {
                Selecao = selecao;
                Close();
            };
            return botao;
        }

        /// <summary>
        /// The background brush of a CorFundo, from Recursos.xaml.
        /// </summary>
        internal static Brush Fundo(CorFundo cor)
        {
            if (recursos == null)
                recursos = new ResourceDictionary { Source = new Uri("/Titanium;component/src/Controles/Recursos.xaml", UriKind.Relative) };
            return (Brush)recursos[ChavesFundo[(int)cor]];
        }
    }
}
