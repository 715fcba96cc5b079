/*
 * Shows today's birthday notices in a window. A background worker first brings the stored message
 * table in line with relationships and employees whose birth day and month match today. The
 * completion handler then reads back today's "NOVA" messages and lists them. Progress text flows
 * from the TarefaAtual setter through the TarefaAtualModificada event into ReportProgress and on
 * to the owner's StatusAtual, so the owner passed in must be a Principal. Each listed entry is
 * plain text made of a title, a line break, phones and an optional e-mail, and the e-mail button
 * later pulls the address back out of that text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Utilitarios {
    /// <summary>
    /// Interação lógica para AvisoAniversariantes.xam
    /// </summary>
    public partial class AvisoAniversariantes : Window {
        /// <summary>
        /// Filled in the completion handler, not in the constructor body, so it stays null until
        /// the background load has finished; it is bound to the list box through DataContext.
        /// </summary>
        public ObservableCollection<MensagemTela> MensagensTela { get; set; }
        private String tarefaAtual;

        /// <summary>
        /// Setting this raises TarefaAtualModificada every time, even when the value is unchanged;
        /// the worker relies on that to report status text.
        /// </summary>
        public string TarefaAtual {
            get { return tarefaAtual; }
            set {
                tarefaAtual = value;
                if(TarefaAtualModificada != null)
                    TarefaAtualModificada(this, EventArgs.Empty);
            }
        }

        public event EventHandler TarefaAtualModificada;

        /// <summary>
        /// The parameter named Owner is not assigned to the window's Owner property; the lambdas
        /// below capture it directly and cast it to Principal, so any other window type makes the
        /// cast throw. fechaSeVazio decides whether the window closes on its own when no message is
        /// found.
        /// </summary>
        public AvisoAniversariantes(Window Owner, Boolean fechaSeVazio) {
            InitializeComponent();
            // Captured once, before the worker starts, so every query and message key in DoWork
            // uses the same local date even if midnight passes during the run.
            var hoje = DateTime.Now.Date;
            BackgroundWorker bKWorker = new BackgroundWorker();
            bKWorker.WorkerReportsProgress = true;
            bKWorker.DoWork += (o, args) => {
                                   // Routing the status through ReportProgress lets
                                   // ProgressChanged update the owner instead of the worker thread
                                   // touching it. The handler is added inside DoWork, so the
                                   // assignment on the next line is the first one to be reported.
                                   TarefaAtualModificada += (_, __) => bKWorker.ReportProgress(0, TarefaAtual);
                                   TarefaAtual = "Aguarde...Carregando mensagens.";
                                   using(TitaniumEntidades dbTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium)) {
                                       dbTitanium.CommandTimeout = 480;
                                       try {
                                           // Matches on day and month only, so any birth year over
                                           // 1900 qualifies; years of 1900 or earlier are skipped.
                                           // A 29 February birth date only matches in leap years,
                                           // because the day and month must equal today's.
                                           var relacionamentos = dbTitanium.geral_relacionamento.AsNoTracking()
                                               .Where(p =>
                                                          ((p.data_nascimento != null) &&
                                                           (p.data_nascimento.Value.Year > 1900)) &&
                                                          ((p.data_nascimento.Value.Day == hoje.Day) &&
                                                           (p.data_nascimento.Value.Month == hoje.Month))).ToList();
                                           foreach(var relacionamento in relacionamentos) {
                                               // Per-year key, for example "RELACIONAMENTO 57 ANO
                                               // 2030". StartsWith matches a stored acao_mensagem
                                               // whatever status text follows it, so each
                                               // relationship gets at most one message a year.
                                               string stringMensagem = "RELACIONAMENTO " + relacionamento.codi_relacionamento + " ANO " + hoje.Year;
                                               sistema_mensagem mensagemAniversarioExternoGravada = dbTitanium.sistema_mensagem.FirstOrDefault(p =>
                                                                                                                                                p.acao_mensagem.StartsWith(
                                                                                                                                                    stringMensagem));
                                               // Inactive records and legal entities ("J") lose any
                                               // message already stored for this year. The next
                                               // block creates one only for active non-"J" records
                                               // that lack it, so an existing message is never
                                               // rewritten.
                                               if(!relacionamento.stat_ativo || relacionamento.tipo_fisica_juridica == "J") {
                                                   if(mensagemAniversarioExternoGravada != null)
                                                       dbTitanium.sistema_mensagem.DeleteObject(mensagemAniversarioExternoGravada);
                                               }
                                               if(relacionamento.stat_ativo && relacionamento.tipo_fisica_juridica != "J") {
                                                   if(mensagemAniversarioExternoGravada == null) {
                                                       var mensagem = new sistema_mensagem();
                                                       // The razão social is added in parentheses only when
                                                       // it does not already contain the fantasy name:
                                                       // fantasia "ABC" with razão "ABC Comercio" gives
                                                       // "ABC", while razão "XYZ Ltda" gives "ABC (XYZ
                                                       // Ltda)".
                                                       mensagem.text_titulo = relacionamento.nome_fantasia +
                                                                              (relacionamento.nome_razao_social.Contains(relacionamento.nome_fantasia) ? "" : " (" + relacionamento.nome_razao_social + ")");
                                                       // The " / " separator appears only when both phones
                                                       // are present. The e-mail, when there is one, is
                                                       // appended last, and EnviarEmailButton_OnClick
                                                       // depends on that when it takes everything after
                                                       // "e-mail:".
                                                       mensagem.text_descricao = "Fone:" + TrataString.FormataTelefone(relacionamento.fone_celular) +
                                                                                 (!string.IsNullOrEmpty(relacionamento.fone_celular) && !string.IsNullOrEmpty(relacionamento.fone_primario) ? " / " : "") +
                                                                                 TrataString.FormataTelefone(relacionamento.fone_primario);
                                                       if(!string.IsNullOrEmpty(relacionamento.mail_relacionamento)) {
                                                           mensagem.text_descricao += " e-mail:" + relacionamento.mail_relacionamento;
                                                       }
                                                       mensagem.tipo_mensagem = "ANIVERSARIO_EXTERNO";
                                                       // Stored with the same date that the completion
                                                       // handler later filters on, so the messages created
                                                       // here are among those listed today.
                                                       mensagem.data_mensagem = hoje;
                                                       // Same key as stringMensagem plus " STATUS NOVA";
                                                       // the "NOVA" part is what the completion query looks
                                                       // for.
                                                       mensagem.acao_mensagem =
                                                           "RELACIONAMENTO " + relacionamento.codi_relacionamento + " ANO " + hoje.Year + " STATUS NOVA";
                                                       dbTitanium.sistema_mensagem.AddObject(mensagem);
                                                   }
                                               }
                                           }
                                           // Same birthday filter as for relationships, applied to
                                           // employees.
                                           var funcionarios = dbTitanium.geral_funcionario.AsNoTracking().Where(p =>
                                                                                                                    ((p.data_nascimento != null) &&
                                                                                                                     (p.data_nascimento.Value.Year > 1900)) &&
                                                                                                                    ((p.data_nascimento.Value.Day == hoje.Day) &&
                                                                                                                     (p.data_nascimento.Value.Month ==
                                                                                                                      hoje.Month))).ToList();
                                           foreach(var funcionario in funcionarios) {
                                               string stringMensagem = "FUNCIONARIO " + funcionario.codi_funcionario + " ANO " + hoje.Year;
                                               sistema_mensagem mensagemAniversarioExternoGravada = dbTitanium.sistema_mensagem.FirstOrDefault(p =>
                                                                                                                                                p.acao_mensagem.StartsWith(stringMensagem));
                                               // Employees with status "D" lose this year's
                                               // message, and every other status gets one created
                                               // if it is missing. The prefix key "FUNCIONARIO n
                                               // ANO yyyy" keeps employee messages apart from
                                               // relationship ones.
                                               if(funcionario.stat_funcionario == "D") {
                                                   if(mensagemAniversarioExternoGravada != null)
                                                       dbTitanium.sistema_mensagem.DeleteObject(mensagemAniversarioExternoGravada);
                                               }
                                               if(funcionario.stat_funcionario != "D") {
                                                   if(mensagemAniversarioExternoGravada == null) {
                                                       var mensagem = new sistema_mensagem();
                                                       // " (Func.)" marks employee entries in the list,
                                                       // since both kinds share the ANIVERSARIO_EXTERNO
                                                       // type.
                                                       mensagem.text_titulo = funcionario.nome_funcionario + " (Func.)";
                                                       mensagem.text_descricao = "Fone:" + TrataString.FormataTelefone(funcionario.fone_celular) +
                                                                                 (!string.IsNullOrEmpty(funcionario.fone_celular) && !string.IsNullOrEmpty(funcionario.fone_primario) ? " / " : "") +
                                                                                 TrataString.FormataTelefone(funcionario.fone_primario);
                                                       if(!string.IsNullOrEmpty(funcionario.mail_funcionario)) {
                                                           mensagem.text_descricao += " e-mail:" + funcionario.mail_funcionario;
                                                       }
                                                       mensagem.tipo_mensagem = "ANIVERSARIO_EXTERNO";
                                                       mensagem.data_mensagem = hoje;
                                                       mensagem.acao_mensagem = "FUNCIONARIO " + funcionario.codi_funcionario + " ANO " + hoje.Year + " STATUS NOVA";
                                                       dbTitanium.sistema_mensagem.AddObject(mensagem);
                                                   }
                                               }
                                           }
                                           // All deletions and additions from both loops are
                                           // committed here in one call. An exception anywhere in
                                           // the try block ends the work without saving, and
                                           // RunWorkerCompleted still runs and shows whatever is
                                           // already stored.
                                           dbTitanium.SaveChanges();
                                       }
                                       catch {}
                                   }
                               };
            // UserState is the TarefaAtual text passed to ReportProgress.
            bKWorker.ProgressChanged += (o, args) => ((Principal)Owner).StatusAtual = args.UserState.ToString();
            // Runs after DoWork whether it saved or not, and opens its own context because the
            // worker's context was disposed at the end of its using block.
            bKWorker.RunWorkerCompleted += (o, args) => {
                                               using(TitaniumEntidades dbTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium)) {
                                                   dbTitanium.CommandTimeout = 480;
                                                   MensagensTela = new ObservableCollection<MensagemTela>();
                                                   var dataHoje = DateTime.Today.Date;

                                                   // Picks every message dated today whose
                                                   // acao_mensagem contains "NOVA". That covers the
                                                   // birthday rows just created and any other message
                                                   // type stored that way.
                                                   var mensagensEncontradas = dbTitanium.sistema_mensagem.AsNoTracking()
                                                       .Where(p =>
                                                                  p.data_mensagem == dataHoje &&
                                                                  p.acao_mensagem.Contains("NOVA"))
                                                       .ToList();
                                                   foreach(var mensagem in mensagensEncontradas) {
                                                       MensagemTela novaMsg = new MensagemTela();
                                                       // Only birthday types get the icon; other messages
                                                       // are listed without an image.
                                                       if(mensagem.tipo_mensagem.Contains("ANIVERSARIO")) {
                                                           novaMsg.Imagem = new System.Windows.Media.Imaging.BitmapImage(
                                                               new Uri("pack://application:,,,/Titanium;component/Images/aniversarioicone.png"));
                                                       }
                                                       // Titulo becomes "title\ndescription", which keeps
                                                       // any " e-mail:" text searchable by the send button.
                                                       novaMsg.Titulo += mensagem.text_titulo + "\n";
                                                       novaMsg.Titulo += mensagem.text_descricao;
                                                       MensagensTela.Add(novaMsg);
                                                   }
                                                   mensagensListBox.DataContext = MensagensTela;
                                                   mensagensListBox.Focus();
                                                   // When there are messages, a simulated Tab key press
                                                   // is sent while the list box has focus, so focus
                                                   // moves on from it. When there are none, the window
                                                   // closes only if the caller asked for it through
                                                   // fechaSeVazio.
                                                   if(mensagensEncontradas.Count > 0) {
                                                       MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                                                   }
                                                   else {
                                                       if(fechaSeVazio)
                                                           Close();
                                                   }
                                               }
                                               ((Principal)Owner).StatusAtual = "";
                                           };
            bKWorker.RunWorkerAsync();
        }

        private void continuarButton_OnClick(object sender, RoutedEventArgs e) {
            Close();
        }

        private void JanelaMensagens_OnPreviewKeyDown(object sender, KeyEventArgs e) {
            // Enter and Escape both close the window; Handled stops the key from reaching the
            // focused control.
            if(e.Key == Key.Escape || e.Key == Key.Return) {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Needs a selected entry. The address found after "e-mail:" is offered as the default
        /// recipient, and the user may type several addresses separated by ';'.
        /// </summary>
        private void EnviarEmailButton_OnClick(object sender, RoutedEventArgs e) {
            var msg = mensagensListBox.SelectedItem as MensagemTela;
            if(msg == null)
                return;
            var indexEmail = msg.Titulo.IndexOf("e-mail:", 0, StringComparison.Ordinal);
            SelecaoEmailDestinatario selecao = new SelecaoEmailDestinatario(indexEmail < 0 ? "" : msg.Titulo.Substring(indexEmail + 7, msg.Titulo.Length - (indexEmail + 7)));
            selecao.ShowDialog();
            var emailDestinatario = selecao.EmailDestinatario;
            if(string.IsNullOrEmpty(emailDestinatario))
                return;
            // The status is shown before validation, so it is already displayed when an invalid
            // address stops the send.
            MensagemStatus.ExibeStatus("Enviando e-mail", CorFundo.CINZA);
            if(string.IsNullOrEmpty(emailDestinatario)) {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário confirmar o e-mail do Destinatário.", CorFundo.CINZA, 0);
                return;
            }
            // A single address gets a trailing ';'. Empty entries from the split, such as the one
            // after that ';', are skipped; every other entry goes through ValidaEmail.
            if(!emailDestinatario.Contains(";"))
                emailDestinatario += ";";
            var emailsDestino = emailDestinatario.Split(';');
            foreach(var emailDestino in emailsDestino) {
                if(emailDestino.Trim().Length == 0)
                    continue;
                // The first invalid address shows a warning and cancels the whole send; nothing
                // goes out.
                if(!Preenchimento.ValidaEmail(emailDestino.Trim())) {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o e-mail informado\n" + emailDestino + "\nNÃO É VÁLIDO.",
                                         CorFundo.AMARELO, 0);
                    return;
                }
            }
            var titulo = "FELIZ ANIVERSÁRIO !!!";
            var mensagemAEnviar = "Nessa data tão importante,  queremos lhe parabenizar pelo seu aniversário.\nDesejamos muita SAÚDE, PAZ, ALEGRIA e SUCESSO !\n\nPARABÉNS !!! FELIZ ANIVERSÁRIO !!!\n\nEquipe " + Login.EmpresaRegistrada.nome_fantasia +
                                  "\n\n\n\n\nEnviado por " + Login.NomeSistema + " Titanium " +Login.VersaoSistema.Split('d')[0] + " - Valrazo Sistemas - www.fornecedor.example - (00)0000-0000\n\n" ;
            var listaAnexos = new List<String>();
            // Receives the split array as it is, empty entries included; only the non-empty
            // entries were validated above.
            GerenciadorEmail.EnviarEmail(titulo, mensagemAEnviar, listaAnexos, emailsDestino);
        }

        /// <summary>
        /// Checking stores today's short date as a per-user parameter through the sistema_usuario
        /// overload of DefineParametro.
        /// </summary>
        private void ativaDesativaAvisoCheckBox_Checked(object sender, RoutedEventArgs e) {
            GerenciadorParametros.DefineParametro(Login.UsuarioRegistrado, Parametros.U_DATA_NAO_EXIBIR_TELA_AVISO_AO_LOGAR,
                                                  DateTime.Today.ToShortDateString());
        }

        /// <summary>
        /// Unchecking stores an empty string rather than removing the parameter row.
        /// </summary>
        private void ativaDesativaAvisoCheckBox_Unchecked(object sender, RoutedEventArgs e) {
            GerenciadorParametros.DefineParametro(Login.UsuarioRegistrado, Parametros.U_DATA_NAO_EXIBIR_TELA_AVISO_AO_LOGAR, "");
        }

        /// <summary>
        /// Passes the address to Process.Start, which opens it with the system's default handler.
        /// </summary>
        private void AbrirSite(object sender, MouseButtonEventArgs e) {
            System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo("http://www.fornecedor.example");
            System.Diagnostics.Process.Start(sInfo);
        }

        /// <summary>
        /// Entering the element shows the hand cursor, and leaving it restores the arrow.
        /// </summary>
        private void UIElement_OnMouseEnter(object sender, MouseEventArgs e) {
            this.Cursor = Cursors.Hand;
        }

        private void UIElement_OnMouseLeave(object sender, MouseEventArgs e) {
            this.Cursor = Cursors.Arrow;
        }
    }
}
