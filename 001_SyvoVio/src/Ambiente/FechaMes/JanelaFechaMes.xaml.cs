/*
 * Dialog that asks for a month, a year and an authorization code, then runs the month closing on a
 * BackgroundWorker. The label shows a random code, and the user must type the last four digits of
 * its square before confirmaButton_OnClick calls ExecutaAcao. ExecutaAcao checks the selections,
 * builds the month's last date and sets the static in-progress flag. It then forwards
 * GerenciadorFechaMes progress text to the owner's status bar through ReportProgress. While the
 * dialog is active the owner window is dimmed, and it is restored on deactivation.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Ambiente.FechaMes
{
    /// <summary>
    /// Interação lógica para JanelaFechaMes.xaml
    /// </summary>
    public partial class JanelaFechaMes
    {
        public JanelaFechaMes()
        {
            InitializeComponent();

            // Picks the twelfth month entry and the year entry at index current year minus 2015;
            // for example, 2024 selects index 9.
            mesComboBox.SelectedIndex = 11;
            anoComboBox.SelectedIndex = DateTime.Today.Year - 2015;
            // Next(9999) yields 0 to 9998, so the short cast leaves the value unchanged.
            var codigoAutoriz = new Random().Next(9999);
            autorizacaoLabel.Content = "Autorização Cód."+(short)codigoAutoriz;
        }

        private void fecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void ExecutaAcao()
        {
            // This context is handed to ExecutaFechamentoMes, which disposes it when the closing
            // ends.
            var Contexto = new SyvoVioEntidades(Login.ConexaoStringSyvoVio);
            var horaInicio = DateTime.Now;

            if (mesComboBox.SelectedValue == null)
            {
                MensagemAlerta.Exibe("Opa! O MÊS não foi selecionado corretamente.", CorFundo.VERMELHO);
                mesComboBox.Focus();
                return;
            }

            if (anoComboBox.SelectedValue == null)
            {
                MensagemAlerta.Exibe("Opa! O ANO não foi selecionado corretamente.", CorFundo.VERMELHO);
                anoComboBox.Focus();
                return;
            }

            var mes = int.Parse(mesComboBox.SelectedValue.ToString());
            var ano = int.Parse(anoComboBox.SelectedValue.ToString());

            if (ano == DateTime.Today.Year)
                if (MensagemAlerta.Pergunta("Confirma fechamento no ANO atual ?", CorFundo.VERMELHO) ==
                    BotaoSelecao.NAO)
                {
                    anoComboBox.Focus();
                    return;
                }

            // The last day comes from DaysInMonth; for example, month 2 of 2024 gives 29/02/2024
            // at midnight.
            var dataPersquisa = new DateTime(ano, mes, 1);
            var dataFinalMes = new DateTime(ano, mes,
                                            DateTime.DaysInMonth(dataPersquisa.Year, dataPersquisa.Month));

            // The static flag blocks a second closing while one is running. It is set just before
            // the worker starts and cleared again on completion.
            if (GerenciadorFechaMes.FechamentoEmAndamento)
            {
                MensagemAlerta.Exibe("Já existe um Fechamento sendo executado. Aguarde seu término e tente novamente.", CorFundo.LARANJA);
                return;
            }

            GerenciadorFechaMes.FechamentoEmAndamento = true;
            var gerenciadorFechaMes = new GerenciadorFechaMes();
            
            var geracaoWorker = new BackgroundWorker { WorkerReportsProgress = true };            

            geracaoWorker.DoWork += (o, args) =>
                {
                    // Subscribed inside DoWork before the closing starts, so each TarefaAtual
                    // change on the worker thread reaches ProgressChanged on the UI thread.
                    gerenciadorFechaMes.TarefaAtualModificada += (e, q) =>
                        {
                            geracaoWorker.ReportProgress(0, gerenciadorFechaMes.TarefaAtual);
                        };

                    var resultado = gerenciadorFechaMes.ExecutaFechamentoMes(dataFinalMes, Contexto);

                    if (resultado == @"Sucesso")
                    {
                        args.Result = true;
                    }
                    else
                    {
                        // On failure the result carries the recorded exception when there is one,
                        // and otherwise the Erro: text.
                        args.Result = gerenciadorFechaMes.ErroOcorrido ?? (object)resultado;
                        GerenciadorFechaMes.FechamentoEmAndamento = false;
                    }
                };

            geracaoWorker.ProgressChanged += (o, args) =>
                {
                    ((Principal)Owner).StatusAtual = args.UserState.ToString();
                };

            geracaoWorker.RunWorkerCompleted +=
                (o, args) =>
                    {
                        GerenciadorFechaMes.FechamentoEmAndamento = false;
                        ((Principal)Owner).StatusAtual = "";
                        if (args.Error != null)
                        {
                            ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao executar o Fechamento.", null, args.Error, false);
                            GerenciadorMemoria.LimpaLixo();
                            return;
                        }
                        // A bool result means success, a string is shown as a warning, and
                        // anything else is treated as an exception.
                        if(args.Result is bool){                        

                        var tempoResultado = GerenciadorTempo.TempoDecorridoHhMmSs(horaInicio, DateTime.Now);
                            MensagemAlerta.Exibe("Fechamento executado com sucesso em " + tempoResultado + ".", CorFundo.AZUL);
                        }
                        else if (args.Result is string )
                        {
                             MensagemAlerta.Exibe(args.Result.ToString(),CorFundo.LARANJA);
                        }
                        else
                        {
                            ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao executar o Fechamento.", null, args.Result as Exception, false);
                        }
                        GerenciadorMemoria.LimpaLixo();
                    };

            geracaoWorker.RunWorkerAsync();
        }

        private void JanelaFechaMes_OnDeactivated(object sender, EventArgs e)
        {
            Owner.Opacity = 1;
        }

        private void confirmaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // A blank entry, or one shorter than three characters, is rejected. A new code from 0
            // to 998 then replaces the label, so the previous answer no longer works.
            if (string.IsNullOrEmpty(codigoAutorizacao.Text) || codigoAutorizacao.Text.Length<3)
            {
                var newCodigoAutoriz = new Random().Next(999);
                autorizacaoLabel.Content = "Autorização Cód." + (short)newCodigoAutoriz;
                MensagemAlerta.Exibe("Código de Autorização NÃO INFORMADO.", CorFundo.LARANJA);
                return;
            }
            var numCodigoAutorizacao = autorizacaoLabel.Content.ToString().Split('.')[1]; // Ex Aut.Cód. 929
            var numeroParaCodigoAutorizacao = "0000" + (Math.Pow(double.Parse(numCodigoAutorizacao), 2.0)); // ex 863.041

            // The expected answer is the last four characters of 0000 followed by the square. For
            // example, 929 squared is 863041, giving 3041, while 5 gives 0025 thanks to the
            // padding.
            if (codigoAutorizacao.Text != numeroParaCodigoAutorizacao.Substring(numeroParaCodigoAutorizacao.Length - 4))
            {
                var newCodigoAutoriz = new Random().Next(999);
                autorizacaoLabel.Content = "Autorização Cód." + (short)newCodigoAutoriz;
                MensagemAlerta.Exibe("Código de Autorização INVÁLIDO.", CorFundo.LARANJA);
                return;
            }

            // ExecutaAcao returns as soon as the worker starts or a check fails, and the dialog
            // closes in either case.
            ExecutaAcao();
            Close();
        }

        private void JanelaFechaMes_Activated(object sender, EventArgs e)
        {
            Owner.Opacity = 0.3;
            mesComboBox.Focus();
        }

        private void mesComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
            labelStatus.Content = "Indique o Mês e Ano BASE PARA LIMPEZA DO BANCO DE DADOS...";
            carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
        }
    }
}
