/*
 * Edits one access-point record in a grid detail panel. It is bound to the sistema_ponto_de_acesso
 * set of the shared entity context through its default collection view, and every handler reads
 * and writes View.CurrentItem. On load it fills the company and bank combos, writes default scale
 * values, hides panels based on the machine name and on system parameters, and runs the port
 * handlers once so the printer-path fields match the loaded record. Among the IDetalheGrid hooks,
 * AntesDeGravar validates the record and writes the local scale file, DepoisDeGravar refreshes the
 * logged-in access point, and AlteracaoEncerrada shuts the program down after the multi-bank user
 * variable was changed. The model and port handlers switch each printer between a port combo and a
 * network printer name with a search button.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MouseKeyboardLibrary;
using Titanium.Ambiente.DefineParametros;
using Titanium.Controles;
using Titanium.Utilitarios;
using Application = System.Windows.Application;
using CheckBox = Titanium.Controles.CheckBox;
using ComboBox = Titanium.Controles.ComboBox;
using Control = System.Windows.Controls.Control;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using Keys = System.Windows.Forms.Keys;
using TextBox = Titanium.Controles.TextBox;

namespace Titanium.Cadastro.PontoAcesso
{
    public partial class GridDetalhePontoAcesso : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Entity context passed in by the caller; apart from binding, it is used only by the
        /// duplicate-name query in AntesDeGravar.
        /// </summary>
        private TitaniumEntidades Contexto;
        /// <summary>
        /// Set by the multi-bank checkbox handlers once the user environment variable is written.
        /// AoAlterarOuIncluir resets it, and AlteracaoEncerrada reads it to decide whether to shut
        /// down.
        /// </summary>
        private bool VariavelDeAmbienteAlterada;

        public Enum PermissaoTela => Permissoes.Titanium_Ambiente_PontoDeAcessoTL;

        public List<string> ErrosValidacao { get; set; }

        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;
        public UIElement PrimeiroCampo => caixaDiarioComboBox;

        /// <summary>
        /// Static, so it is shared by every instance of this control. Each constructor call
        /// replaces it, and all handlers take the record being edited from its CurrentItem.
        /// </summary>
        private static BindingListCollectionView View;

        public GridDetalhePontoAcesso(TitaniumEntidades contexto)
        {
            // DataContext is set before InitializeComponent, and the view is taken from that same
            // collection, so the XAML bindings and View share one current item.
            DataContext = contexto.sistema_ponto_de_acesso;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
        }

        public void GridDetalhePontoAcesso_Loaded(object sender, RoutedEventArgs e)
        {
            {
                // Each block saves the selection, replaces ItemsSource, and restores the
                // selection, because the bound value is not kept once the source is swapped.
                object empresa = empresaComboBox.SelectedValue;
                var itens = new EmpresasItem().ListaItens;
                // The two keys are appended after the real companies. A stored -1 shows NENHUMA
                // and a stored 0 shows TODAS.
                itens.Add(new ItemCaixaCombinacao {chaveNumerica = -1, texto = "NENHUMA"});
                itens.Add(new ItemCaixaCombinacao {chaveNumerica = 0, texto = "TODAS"});
                empresaComboBox.ItemsSource = itens;
                empresaComboBox.SelectedValue = empresa;
            }

            {
                object banco = caixaDiarioComboBox.SelectedValue;
                // Lists only banks with stat_caixa_diario set, with "NENHUM" given as the extra
                // entry text.
                var itens = new BancoCaixaItem(x => x.stat_caixa_diario, "NENHUM").ListaItens;
                caixaDiarioComboBox.ItemsSource = itens;
                caixaDiarioComboBox.SelectedValue = banco;
                // If the restored value matches no entry, for example null or a bank no longer
                // flagged for the daily cash box, the first entry is selected.
                if (caixaDiarioComboBox.SelectedValue == null)
                {
                    caixaDiarioComboBox.SelectedIndex = 0;
                }
            }

            {
                object banco = bancoCaixaContaComboBox.SelectedValue;
                // Uses the opposite filter: accounts not flagged for the daily cash box. There is
                // no fallback to index 0 here, so an unmatched value leaves the combo empty.
                var itens = new BancoCaixaItem(x => !x.stat_caixa_diario, "NENHUM").ListaItens;
                bancoCaixaContaComboBox.ItemsSource = itens;
                bancoCaixaContaComboBox.SelectedValue = banco;
            }
            // The as-cast gives null when there is no current record, and the lines below assume
            // there is one.
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            // A blank scale model or port is written back to the entity itself as "NENHUMA", so
            // loading the panel changes those fields on such records.
            if (string.IsNullOrEmpty(itemAtual.mode_balanca_checkout))
            {
                itemAtual.mode_balanca_checkout = "NENHUMA";
            }

            if (string.IsNullOrEmpty(itemAtual.port_balanca_checkout))
            {
                itemAtual.port_balanca_checkout = "NENHUMA";
            }

            // The multi-bank panel is shown only while editing the record of the computer running
            // the program, because its checkbox writes a variable for the current Windows user.
            if (nomeComputadorTextBox.Text != Environment.GetEnvironmentVariable("COMPUTERNAME"))
            {
                multiBancoStackPanel.Visibility = Visibility.Collapsed;
            }

            // The handler is called directly with null arguments, since handlers ignore sender and
            // e. Only the ticket model handler runs here; the other printers get only their port
            // handlers at the end.
            modeloImpressoraTicketComboBox_SourceUpdated(null,null);
            var multiBanco = Environment.GetEnvironmentVariable("MULTI_BANCO_TITANIUM");
            // Reads the process copy of the variable. Checking the box here raises the Checked
            // handler, which returns at once because the value is already "S".
            multiBancoCheckBox.IsChecked = multiBanco == "S";

            // The drink and kitchen printer panels stay visible only when the registered company's
            // parameter is exactly "S". Null, blank or "N" all hide them.
            if (GerenciadorParametros.ObterParametro(empresa: Login.EmpresaRegistrada, parametro: Parametros.E_UTILIZA_PEDIDO_DE_BEBIDA_NO_BAR_DO_RESTAURANTE_SN) != "S")
            {
                impressoraBebidaStackPanel.Visibility = Visibility.Collapsed;
            }

            if (GerenciadorParametros.ObterParametro(empresa: Login.EmpresaRegistrada, Parametros.E_UTILIZA_PEDIDO_DE_PRATO_NA_COZINHA_DO_RESTAURANTE_SN) != "S")
            {
	            impressoraCozinhaStackPanel.Visibility = Visibility.Collapsed;
            }

            // This parameter is read with Login.ClienteValrazo, while the two above use
            // Login.EmpresaRegistrada.
            if (GerenciadorParametros.ObterParametro(clienteValrazo: Login.ClienteValrazo, Parametros.C_UTILIZA_MANIFESTACAO_DESTINATARIO_DFE_SN) != "S")
            {
                // Same rule: any value other than "S" hides the automatic DF-e manifest panel.
                manifestacaoDfeAutoStackPanel.Visibility = Visibility.Collapsed;
            }

            // The port handlers run last so each network path field follows the saved port. The
            // kitchen and drink port handlers are not called on load.
            portaImpressoraTicketComboBox_SourceUpdated(null, null);
            portaImpressoraNfceComboBox_SourceUpdated(null, null);
            portaImpressoraCaixaDiarioComboBox_SourceUpdated(null, null);
            portaImpressoraTefComboBox_SourceUpdated(null, null);
        }

        /// <summary>
        /// A new record needs no preparation here, and itemPrevio is ignored.
        /// </summary>
        public void InicializaNovo(object itemPrevio){}

        /// <summary>
        /// Returning false cancels the save. Every failure path shows a message first.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            // The duplicate check applies only to active records. For example, saving active code
            // 5 named CAIXA01 is refused while code 3, also named CAIXA01, is active, but is
            // allowed if code 3 is inactive.
            if (TrataBooleano.EhVerdadeiro(itemAtual.stat_ativo))
            {
                if (Contexto.sistema_ponto_de_acesso.Any(p => p.nome_ponto_de_acesso == itemAtual.nome_ponto_de_acesso && p.codi_ponto_de_acesso != itemAtual.codi_ponto_de_acesso &&p.stat_ativo == true))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, este PONTO DE ACESSO já foi CADASTRADO.", CorFundo.VERMELHO);
                    nomeComputadorTextBox.Focus();
                    return false;
                }
            }
            // Clears the ticket path whenever its field is hidden, so a leftover network name is
            // not saved.
            if (caminhoRedeTicketTextBox.Visibility != Visibility.Visible)
            {
                itemAtual.path_impressora_ticket = "";
            }
            // The network case is port 3 or a model whose text is contained in "47". Model 4 gives
            // "4", which matches, while model 5 does not. An empty path here only gives a yellow
            // warning and the save goes on.
            if ((portaImpressoraTicketComboBox.SelectedValue.ToString() == "3")
                || "47".Contains(modeloImpressoraTicketComboBox.SelectedValue.ToString()))
            {
                if (string.IsNullOrEmpty(caminhoRedeTicketTextBox.Text))
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario +
                        ", se você não informar o nome da IMPRESSORA para " +
                        "imprimir AUTOMATICAMENTE, o Ticket será exibido na Tela e o usuário que " +
                        "direcionará para a impressora.",
                        CorFundo.AMARELO);
                }
            }
            else
            {
                // Outside the network case the ticket path is always cleared, even if its field
                // was visible for port 0.
                itemAtual.path_impressora_ticket = "";
            }
            // The NFC-e path is cleared only when hidden. The daily cash box and TEF paths are not
            // touched here.
            if (caminhoRedeNfceTextBox.Visibility != Visibility.Visible)
            {
                itemAtual.path_impressora_nfce = "";
            }
           
            // For this scale model a one-line file such as "PORTA:COM3" is written under
            // %PROGRAMDATA%\SupraPdv on this computer, whichever record is being edited.
            if ((string)itemAtual.mode_balanca_checkout == "TOLEDO 8217")
            {
                var caminhoPasta = Path.Combine(Environment.GetEnvironmentVariable(variable: "PROGRAMDATA"), "SupraPdv");
                // Folder-creation errors are swallowed. A failure then shows up at the write
                // below, which blocks the save.
                try
                {
                    if (!Directory.Exists(caminhoPasta))
                    {
                        Directory.CreateDirectory(caminhoPasta);
                    }
                }
                catch (Exception){}
                var arquivo = Path.Combine(caminhoPasta, "TOLEDO8217.INI");
                if (!GerenciadorArquivos.GravarArquivoTxt("PORTA:" + itemAtual.port_balanca_checkout, arquivo))
                {
                    MensagemAlerta.Exibe("Não foi possível gravar a configuração da balança em:\n" + arquivo, CorFundo.VERMELHO);
                    return false;
                }
                MensagemAlerta.Exibe("A configuração da balança TOLEDO 8217 é VÁLIDA SOMENTE para o PONTO DE ACESSO LOCAL. Foi gravada em:\n" + arquivo, CorFundo.AZUL);
            }
            return true;
        }

        /// <summary>
        /// isInsercao and item are not used, and the record comes from View. If it is the access
        /// point of the current login, Login.PontoDeAcesso is replaced with this entity so the
        /// session uses the new settings.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            if (itemAtual.codi_ponto_de_acesso == Login.PontoDeAcesso.codi_ponto_de_acesso)
            {
                Login.PontoDeAcesso = itemAtual;
            }
            return true;
        }

        public bool AoCancelar() => true;

        /// <summary>
        /// Runs at the start of each edit and resets the restart flag. For an inactive record it
        /// sends an Escape key press unless the login is "TPS". It returns true in every case.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            VariavelDeAmbienteAlterada = false;
            if (!TrataBooleano.EhVerdadeiro((View.CurrentItem as sistema_ponto_de_acesso).stat_ativo) && Login.UsuarioRegistrado.logi_usuario != "TPS")
            {
                KeyboardSimulator.KeyPress(Keys.Escape);
            }
            return true;
        }

        /// <summary>
        /// If a multi-bank change was written, the purple notice is shown and then the whole
        /// application is shut down.
        /// </summary>
        public void AlteracaoEncerrada()
        {
            if (VariavelDeAmbienteAlterada)
            {
                MensagemAlerta.Exibe("O Registro do Windows foi atualizado. É necessário sair do " + Login.NomeSistema + " Titanium  e entrar novamente para aplicar as alterações.", CorFundo.ROXO);
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Reactivating clears the end-of-activity date and user. The guard returns when there is
        /// no view or no current record.
        /// </summary>
        private void statAtivoCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (View == null || View.CurrentItem == null) return;
            var item = View.CurrentItem as sistema_ponto_de_acesso;
            item.data_final_atividade = null;
            item.nome_usuario_final_atividade = null;
        }

        /// <summary>
        /// Deactivating stamps the current time and the logged-in user's name.
        /// </summary>
        private void statAtivoCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (View == null || View.CurrentItem == null) return;
            var item = View.CurrentItem as sistema_ponto_de_acesso;
            item.data_final_atividade = DateTime.Now;
            item.nome_usuario_final_atividade = Login.UsuarioRegistrado.nome_usuario;
        }

        /// <summary>
        /// One handler is shared by the printer search buttons. The target is picked by a substring
        /// of the sender's Name, tested in the order Ticket, Nfce, Bebida, Cozinha, CaixaDiario,
        /// Tef, and the first match wins. Cancelling the dialog changes nothing.
        /// </summary>
        private void PesquisaImpressoraButton_Click(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;
            var dialogoImpressao = new System.Windows.Forms.PrintDialog {PrinterSettings = new PrinterSettings()};
            if (System.Windows.Forms.DialogResult.OK == dialogoImpressao.ShowDialog())
            {
                if (((Control) sender).Name.Contains("Ticket"))
                {
                    itemAtual.path_impressora_ticket = dialogoImpressao.PrinterSettings.PrinterName;
                    return;
                }
                if (((Control)sender).Name.Contains("Nfce"))
                {
                    itemAtual.path_impressora_nfce = dialogoImpressao.PrinterSettings.PrinterName;
                    return;
                }
                if (((Control)sender).Name.Contains("Bebida"))
                {
                    // Drink and kitchen printers are written to their text boxes rather than to
                    // the entity.
                    caminhoRedeBebidaTextBox.Text = dialogoImpressao.PrinterSettings.PrinterName;
                    return;
                }
                if (((Control)sender).Name.Contains("Cozinha"))
                {
                    caminhoRedeCozinhaTextBox.Text = dialogoImpressao.PrinterSettings.PrinterName;
                    return;
                }
                if (((Control)sender).Name.Contains("CaixaDiario"))
                {
                    itemAtual.path_impressora_caixa_diario = dialogoImpressao.PrinterSettings.PrinterName;
                    return;
                }
                if (((Control)sender).Name.Contains("Tef"))
                {
                    itemAtual.path_impressora_tef = dialogoImpressao.PrinterSettings.PrinterName;
                }
            }
        }

        private void PesquisaCaminhoBackupPontoAcessoButton_Click(object sender, RoutedEventArgs e)
        {
            // Only an OK result copies the chosen folder into the backup path box.
            var fd = new FolderBrowserDialog
                { ShowNewFolderButton = true };
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                caminhoBackupPontoAcessoTextBox.Text = fd.SelectedPath;
            }
        }

        /// <summary>
        /// Models 4 and 7 mean a network printer: the port is forced to 0, the port combo is
        /// disabled and the path field is shown. Any other model enables the port combo and hides
        /// the path, and the port handler can show it again.
        /// </summary>
        private void modeloImpressoraTicketComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.mode_impressora_ticket == 4 || itemAtual.mode_impressora_ticket == 7)
            {
                itemAtual.port_impressora_ticket = 0;
                portaImpressoraTicketComboBox.IsEnabled = false;
                caminhoRedeTicketTextBox.Visibility = PesquisaImpressoraTicketButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraTicketComboBox.IsEnabled = true;
                caminhoRedeTicketTextBox.Visibility = PesquisaImpressoraTicketButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The path field and search button are visible for port 0 or 3 only. For example, port 3
        /// shows them and port 1 hides them. Port 0 is also what the model handler forces for
        /// models 4 and 7.
        /// </summary>
        private void portaImpressoraTicketComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeTicketTextBox.Visibility = PesquisaImpressoraTicketButton.Visibility =
                itemAtual.port_impressora_ticket ==
                0 || itemAtual.port_impressora_ticket == 3
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }

        /// <summary>
        /// Same model rule as the ticket printer, applied to the NFC-e printer fields.
        /// </summary>
        private void modeloImpressoraNfceComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.mode_impressora_nfce == 4 || itemAtual.mode_impressora_nfce == 7)
            {
                itemAtual.port_impressora_nfce = 0;
                portaImpressoraNfceComboBox.IsEnabled = false;
                caminhoRedeNfceTextBox.Visibility = PesquisaImpressoraNfceButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraNfceComboBox.IsEnabled = true;
                caminhoRedeNfceTextBox.Visibility = PesquisaImpressoraNfceButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Same port rule: NFC-e port 0 or 3 shows the network name field.
        /// </summary>
        private void portaImpressoraNfceComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeNfceTextBox.Visibility = PesquisaImpressoraNfceButton.Visibility =
                itemAtual.port_impressora_nfce == 0 ||
                itemAtual.port_impressora_nfce == 3
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }

        /// <summary>
        /// Same model rule for the daily cash box printer.
        /// </summary>
        private void modeloImpressoraCaixaDiarioComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.mode_impressora_caixa_diario == 4 || itemAtual.mode_impressora_caixa_diario == 7)
            {
                itemAtual.port_impressora_caixa_diario = 0;
                portaImpressoraCaixaDiarioComboBox.IsEnabled = false;
                caminhoRedeCaixaDiarioTextBox.Visibility =
                    PesquisaImpressoraCaixaDiarioButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraCaixaDiarioComboBox.IsEnabled = true;
                caminhoRedeCaixaDiarioTextBox.Visibility = PesquisaImpressoraCaixaDiarioButton.Visibility =
                    Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Same port rule for the daily cash box printer.
        /// </summary>
        private void portaImpressoraCaixaDiarioComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeCaixaDiarioTextBox.Visibility = PesquisaImpressoraCaixaDiarioButton.Visibility =
                itemAtual.port_impressora_caixa_diario == 0 ||
                itemAtual.port_impressora_caixa_diario == 3
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }

        /// <summary>
        /// Same model rule for the TEF printer.
        /// </summary>
        private void modeloImpressoraTefComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.mode_impressora_tef == 4 || itemAtual.mode_impressora_tef == 7)
            {
                itemAtual.port_impressora_tef = 0;
                portaImpressoraTefComboBox.IsEnabled = false;
                caminhoRedeTefTextBox.Visibility = PesquisaImpressoraTefButton.Visibility = Visibility.Visible;
            }
            else
            {
                portaImpressoraTefComboBox.IsEnabled = true;
                caminhoRedeTefTextBox.Visibility = PesquisaImpressoraTefButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Same port rule for the TEF printer.
        /// </summary>
        private void portaImpressoraTefComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeTefTextBox.Visibility = PesquisaImpressoraTefButton.Visibility =
                itemAtual.port_impressora_tef == 0 ||
                itemAtual.port_impressora_tef == 3
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }

        private void multiBancoLoginCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // No change is flagged when the process already sees "S", which covers the check set
            // during Loaded.
            if (Environment.GetEnvironmentVariable("MULTI_BANCO_TITANIUM") == "S")
            {
                return;
            }

            try
            {
                // Writes only the user-level variable. The running process keeps its old value,
                // which is why AlteracaoEncerrada asks for a restart. On SecurityException the
                // flag stays false.
                Environment.SetEnvironmentVariable("MULTI_BANCO_TITANIUM", "S", EnvironmentVariableTarget.User);
                VariavelDeAmbienteAlterada = true;
            }
            catch (SecurityException)
            {
                MessageBox.Show("Você não tem permissão para realizar esta operação.\nExecute o programa como Administrador");
            }
        }

        private void multiBancoLoginCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty value removes the user-level variable. Unlike Checked, there is no
                // early return, so unchecking always flags a restart unless the write throws.
                Environment.SetEnvironmentVariable("MULTI_BANCO_TITANIUM", "", EnvironmentVariableTarget.User);
                VariavelDeAmbienteAlterada = true;
            }
            catch (SecurityException)
            {
                MessageBox.Show("Você não tem permissão para realizar esta operação.\nExecute o programa como Administrador");
            }
        }
        /// <summary>
        /// For the kitchen printer, and the drink printer below, the port combo is collapsed rather
        /// than disabled when the model is 4 or 7.
        /// </summary>
        private void modeloImpressoraCozinhaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.mode_impressora_cozinha == 4 || itemAtual.mode_impressora_cozinha == 7)
            {
                itemAtual.port_impressora_cozinha = 0;
                portaImpressoraCozinhaComboBox.Visibility = Visibility.Collapsed;
                caminhoRedeCozinhaTextBox.Visibility = PesquisaImpressoraCozinhaButton.Visibility = Visibility.Visible;
            }
            else
            {
	            portaImpressoraCozinhaComboBox.Visibility = Visibility.Visible;
	            caminhoRedeCozinhaTextBox.Visibility = PesquisaImpressoraCozinhaButton.Visibility = Visibility.Collapsed;
            }
        }

        private void modeloImpressoraBebidaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            if (itemAtual.mode_impressora_bebida == 4 || itemAtual.mode_impressora_bebida == 7)
            {
                itemAtual.port_impressora_bebida = 0;
                portaImpressoraBebidaComboBox.Visibility = Visibility.Collapsed;
                caminhoRedeBebidaTextBox.Visibility = PesquisaImpressoraBebidaButton.Visibility = Visibility.Visible;
            }
            else
            {
	            portaImpressoraBebidaComboBox.Visibility = Visibility.Visible;
                caminhoRedeBebidaTextBox.Visibility = PesquisaImpressoraBebidaButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Kitchen port 0 or 3 shows the network name field and search button.
        /// </summary>
        private void portaImpressoraCozinhaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeCozinhaTextBox.Visibility = PesquisaImpressoraCozinhaButton.Visibility =
                itemAtual.port_impressora_cozinha == 0 ||
                itemAtual.port_impressora_cozinha == 3
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }

        /// <summary>
        /// Drink port 0 or 3 shows the network name field and search button.
        /// </summary>
        private void portaImpressoraBebidaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_ponto_de_acesso;

            caminhoRedeBebidaTextBox.Visibility = PesquisaImpressoraBebidaButton.Visibility =
                itemAtual.port_impressora_bebida == 0 ||
                itemAtual.port_impressora_bebida == 3
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }

        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e) {
            var item = View.CurrentItem as sistema_ponto_de_acesso;
            // Opens the parameter selection for the current record as a modal dialog owned by this
            // control's window.
            var parametros = new SelecaoParametros(item) { Owner = Window.GetWindow(this) };
            parametros.ShowDialog();
        }

        private void ProvedorTefComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Returns early when either named element has not been created yet. The TEF printer
            // panel is shown only when an entry after the first one is selected.
            if (impressoraTefStackPanel == null || ProvedorTefComboBox == null) return;
            impressoraTefStackPanel.Visibility = ProvedorTefComboBox.SelectedIndex > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
