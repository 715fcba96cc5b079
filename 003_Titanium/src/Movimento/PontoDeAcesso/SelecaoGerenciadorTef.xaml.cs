/*
 * Lets the user pick and exercise the TEF provider of an access point, with the point itself bound
 * as the window's data context. The provider value drives which settings panels are shown and
 * which actions run. PayGo actions go through PGWLib transactions, and a pending PayGo transaction
 * is settled by reading its log file and calling PW_iConfirmation. The Elgin actions write
 * key-value request files, save the sale sequence number and then confirm through GerenciadorTef.
 * Confirming raises SelecaoSucesso and closes the window.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows;
using System.Windows.Input;
using PayGoWebLib;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Utilitarios.TefPayGo.PayGoWebLib;

namespace Titanium.Movimento.PontoDeAcesso
{
    public partial class SelecaoGerenciadorTef
    {       
        /// <summary>
        /// Point being edited; it is also the DataContext, so its prov_tef decides the panel layout
        /// and which buttons act.
        /// </summary>
        public sistema_ponto_de_acesso PontoDeAcessoAtual;
        /// <summary>
        /// Raised by ConfirmarButton_OnClick just before the window closes, with null sender and
        /// args.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        /// <summary>
        /// The panel refresh has to run after PontoDeAcessoAtual is assigned, because it reads
        /// prov_tef. Calling it with null arguments here makes the initial layout match the stored
        /// provider.
        /// </summary>
        public SelecaoGerenciadorTef(sistema_ponto_de_acesso pontoDeAcessoAtual)
        {
            InitializeComponent();
            PontoDeAcessoAtual = pontoDeAcessoAtual;
            DataContext = PontoDeAcessoAtual;
            ProvedorTefComboBox_OnSourceUpdated(null, null);
            // The test panel is shown only when the company's test-environment parameter is
            // exactly "S"; any other value, including empty, collapses it.
            homologacaoStackPanel.Visibility = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_AMBIENTE_DE_TESTE_SN) == "S" ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)
        {                  
            // No provider selected means the event is not raised, focus returns to the combo box
            // and the window stays open.
            if (ProvedorTefComboBox.SelectedValue == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, o Provedor de TEF não foi informado corretamente.",CorFundo.AMARELO);
                ProvedorTefComboBox.Focus();               
                return;
            }         
            
            SelecaoSucesso.Invoke(null, null);          
            Close();
        }
        private void CancelarButton_OnClick(object sender, RoutedEventArgs e) => Close();

        /// <summary>
        /// Escape cancels. F9 confirms only while the confirm button is visible, but the key is
        /// marked handled either way.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                CancelarButton_OnClick(null,null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                if (confirmarButton.Visibility == Visibility.Visible)
                {
                    ConfirmarButton_OnClick(null, null);
                }    
            }
        }
        /// <summary>
        /// The owner is dimmed to 0.8 opacity while the window is open, and Window_Closed restores
        /// it. Example: on a 1920x1080 screen with Width 800, Left = 960 - 400 = 560 and Top = 108,
        /// which is 10% of the height.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {            
            if (Owner != null)
            {
                Owner.Opacity = 0.8;
            }
            var resWidth = SystemParameters.PrimaryScreenWidth;
            var resHeight = SystemParameters.PrimaryScreenHeight;                    
            Left = (resWidth / 2) - (Width / 2);
            Top = resHeight*0.1;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if(Owner != null)
            {
                Owner.Opacity = 1;
            }
        }             

        /// <summary>
        /// The PayGo-style panels are shown first, and the else branch then swaps them for the
        /// Elgin panel. Only 9 and 2 fill the server address; any other value clears it.
        /// </summary>
        private void ProvedorTefComboBox_OnSourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            enderecoServidorTefStackPanel.Visibility = pontoDeCapturaStackPanel.Visibility = payGoStackPanel.Visibility = Visibility.Visible;
            elginStackPanel.Visibility = Visibility.Collapsed;
            if (PontoDeAcessoAtual.prov_tef == 9)
            {
                enderecoServidorTextBox.Text = "esba-hom01.tpgweb.io:17500";
            }
            else if (PontoDeAcessoAtual.prov_tef == 2)
            {
                //paygo
                enderecoServidorTextBox.Text = "prd.pgweb.io:31732";
            }
            else
            {
                enderecoServidorTextBox.Text = "";
                //elgin
                enderecoServidorTefStackPanel.Visibility = pontoDeCapturaStackPanel.Visibility = payGoStackPanel.Visibility = Visibility.Collapsed;
                elginStackPanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Acts only when prov_tef is 2. Each click creates a new PGWLib and passes the operation
        /// name as the enum's string with amount 0. The next three handlers follow the same
        /// pattern.
        /// </summary>
        private void InstalarTefButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (PontoDeAcessoAtual.prov_tef == 2)
            {
                PGWLib pgwLib = new PGWLib();                
                pgwLib.ExecutaTransacao(Enums.E_PWOPER.PWOPER_INSTALL.ToString(), 0);                
            }
        }

        private void ConfigurarTefButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (PontoDeAcessoAtual.prov_tef == 2)
            {
                PGWLib pgwLib = new PGWLib();                
                pgwLib.ExecutaTransacao(Enums.E_PWOPER.PWOPER_CONFIG.ToString(), 0);                
            }
        }

        private void AdminTefButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (PontoDeAcessoAtual.prov_tef == 2)
            {
                PGWLib pgwLib = new PGWLib();               
                pgwLib.ExecutaTransacao(Enums.E_PWOPER.PWOPER_ADMIN.ToString(),0);
            }
        }

        private void homologacaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            if(PontoDeAcessoAtual.prov_tef == 2)
            {
                PGWLib pgwLib = new PGWLib();              
                pgwLib.ExecutaTransacao(Enums.E_PWOPER.PWOPER_SALE.ToString(), 0);                
            }
        }

        /// <summary>
        /// Settles a pending PayGo transaction using the fields recorded in pendencia.log under the
        /// common application data folder. With no file, nothing is sent.
        /// </summary>
        private void desfazimentoQuedaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var arquivoPenndenciaTef = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PGWebLib", "pendencia.log");
            if (!File.Exists(arquivoPenndenciaTef))
            {
                MensagemAlerta.Exibe("Não há pendência a resolver !", CorFundo.AMARELO);
                return;
            }            
            var docFiscalOrigem = "";
            var refOrigem = "";
            var nsuExt = "";
            var idLocal = "";
            var codAut = "";                        
            // Each line is matched against labelled keys and its value is kept after the label is
            // removed and the text trimmed. A later line with the same key overwrites an earlier
            // one, and keys never found stay as empty strings.
            using (StreamReader sr = new StreamReader(arquivoPenndenciaTef, System.Text.Encoding.Default, true))
            {
                String line = sr.ReadLine();
                while (line != null)
                {                    
                    if (line.Contains("PWINFO_REQNUM(50):"))
                    {
                        docFiscalOrigem = line.Replace("PWINFO_REQNUM(50):", "").Trim();
                    }
                    else if(line.Contains("PWINFO_AUTLOCREF(68):"))
                    {
                        refOrigem = line.Replace("PWINFO_AUTLOCREF(68):", "").Trim();
                    }
                    else if (line.Contains("PWINFO_AUTEXTREF(69):"))
                    {
                        nsuExt = line.Replace("PWINFO_AUTEXTREF(69):", "").Trim();
                    }
                    else if (line.Contains("PWINFO_VIRTMERCH(54):"))
                    {
                        idLocal = line.Replace("PWINFO_VIRTMERCH(54):", "").Trim();
                    }
                    else if (line.Contains("PWINFO_AUTHSYST(53):"))
                    {
                        codAut = line.Replace("PWINFO_AUTHSYST(53):", "").Trim();
                    }

                    line = sr.ReadLine();
                }
                sr.Close();
            }
            PayGoWebLib.ConfirmationWindow confirmationWindow = new ConfirmationWindow();
            // The action starts as PWCNF_REV_ABORT and is passed by ref, so the window's choice
            // replaces it. If nothing is chosen, the default goes to PW_iConfirmation.
            Enums.E_PWCNF confimarAcao = Enums.E_PWCNF.PWCNF_REV_ABORT;
            confirmationWindow.ShowDialog(ref confimarAcao);
            var ret = Interop.PW_iConfirmation((uint)confimarAcao, docFiscalOrigem, refOrigem, nsuExt, idLocal, codAut);
            // A return of 0 counts as success. Only then is the log deleted, so the same pendency
            // is offered again if the call or the deletion fails. The return code is appended to
            // the message in both outcomes.
            if (ret == 0)
            {
                if (!GerenciadorArquivos.DeletarArquivo(arquivoPenndenciaTef))
                {
                    MensagemAlerta.Exibe($"Não foi possível excluir o arquivo\n{arquivoPenndenciaTef}\nAssim a pendência continuará registrada.", CorFundo.LARANJA);
                    return;
                }
              
                MensagemAlerta.Exibe($"Solução de pendência concluída !{ret}", CorFundo.VERDE);
                return;
            }
            else
            {
                MensagemAlerta.Exibe($"NÃO foi possível solucionar a Pendência !{ret}", CorFundo.LARANJA);
                return;
            }
        }

        /// <summary>
        /// Starts a PayGo sale with the amount argument 99900. Unlike the other PayGo buttons, it
        /// does not check prov_tef.
        /// </summary>
        private void aproxima1020Button_OnClick(object sender, RoutedEventArgs e)
        {
            PGWLib pgwLib = new PGWLib();
            pgwLib.ExecutaTransacao(Enums.E_PWOPER.PWOPER_SALE.ToString(),99900);
        }

        /// <summary>
        /// Writes an ADM request with the fields 000-000, 001-000 and the closing 999-999, each
        /// line ending in CRLF, to a fixed request path.
        /// </summary>
        private void AdminTefElginButton_OnClick(object sender, RoutedEventArgs e)
        {            
            var conteudoArqRequisicao = new StringBuilder();
            conteudoArqRequisicao.Append("000-000 = ADM\r\n");
            conteudoArqRequisicao.Append("001-000 = 1\r\n");
            conteudoArqRequisicao.Append("999-999 = 0\r\n");
            GerenciadorArquivos.GravarArquivoTxt(conteudoArqRequisicao.ToString(), @"C:\Cliente\Req\IntPos.001");
        }
        /// <summary>
        /// The old response file is removed first so that a stale answer is not read for this sale.
        /// Order then matters: build the request, save the sale number, show the last NSU, then
        /// confirm.
        /// </summary>
        private void VendaCartaoElginButton_OnClick(object sender, RoutedEventArgs e)        
        {
            GerenciadorArquivos.DeletarArquivo(GerenciadorTef.PathArqResposta); // Apagar arquivo de resposta anterior                           
            var numeroVenda = GerenciadorTef.ObterProximaVenda();
            var random = new Random();
            // Next(1999) returns 0 to 1998, and the loop redraws any value below 1000, so rnd
            // always ends between 1000 and 1998. That value is written as field 003-000.
            var rnd = random.Next(1999);
            while (rnd < 1000)
            {
                rnd = random.Next(1999);
            }            

            var conteudoCartaoRequisicao = new StringBuilder();
            conteudoCartaoRequisicao.Append($"000-000 = CRT\r\n");
            conteudoCartaoRequisicao.Append($"001-000 = {numeroVenda}\r\n");
            conteudoCartaoRequisicao.Append($"003-000 = {rnd}\r\n");
            conteudoCartaoRequisicao.Append("004-000 = 0\r\n");
            conteudoCartaoRequisicao.Append("999-999 = 0\r\n");
            GerenciadorArquivos.GravarArquivoTxt(conteudoCartaoRequisicao.ToString(), GerenciadorTef.PathArqRequisicao);
            
            GerenciadorArquivos.GravarArquivoTxt(numeroVenda, GerenciadorTef.PathArqSeqVenda); // Salvar o número de venda Tef

            MensagemAlerta.Exibe($"NSU:{GerenciadorTef.ObterNsuUltimaVenda()}", CorFundo.CINZA);
            ConfirmaVendaElginButton_OnClick(null, null);
        }
      
        /// <summary>
        /// Same flow as the card sale, except the request type is PIX and the message shows the NSU
        /// without a prefix.
        /// </summary>
        private void VendaPixElginButton_OnClick(object sender, RoutedEventArgs e)
        {
            GerenciadorArquivos.DeletarArquivo(GerenciadorTef.PathArqResposta); // Apagar arquivo de resposta anterior
            var numeroVenda = GerenciadorTef.ObterProximaVenda();
            var random = new Random();
            var rnd = random.Next(1999);
            while (rnd < 1000)
            {
                rnd = random.Next(1999);
            }
            var conteudoCartaoRequisicao = new StringBuilder();
            conteudoCartaoRequisicao.Append("000-000 = PIX\r\n");
            conteudoCartaoRequisicao.Append($"001-000 = {numeroVenda}\r\n");
            conteudoCartaoRequisicao.Append($"003-000 = {rnd}\r\n");
            conteudoCartaoRequisicao.Append("004-000 = 0\r\n");
            conteudoCartaoRequisicao.Append("999-999 = 0\r\n");
            GerenciadorArquivos.GravarArquivoTxt(conteudoCartaoRequisicao.ToString(), GerenciadorTef.PathArqRequisicao);

            GerenciadorArquivos.GravarArquivoTxt(numeroVenda, GerenciadorTef.PathArqSeqVenda); // Salvar o número de venda Tef

            MensagemAlerta.Exibe(GerenciadorTef.ObterNsuUltimaVenda(), CorFundo.CINZA);
            ConfirmaVendaElginButton_OnClick(null, null);
        }

        /// <summary>
        /// Static, so it can be called without a window instance. It hands the confirmation of the
        /// last Elgin transaction to GerenciadorTef.
        /// </summary>
        public static void ConfirmaVendaElginButton_OnClick(object sender, RoutedEventArgs e) => GerenciadorTef.ConfirmaTransacaoTefElgin();                
    }
}
