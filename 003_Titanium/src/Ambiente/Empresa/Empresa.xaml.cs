/*
 * The control edits one sistema_empresa record, the current item of a static collection view taken
 * from DetalheEmpresa.View, and implements the IDetalheGrid hooks a host screen calls around
 * insert, edit, save and cancel. Most fields are bound through DataContext. Event handlers add
 * more: an online CNPJ or CEP lookup fills name and address fields, choosing a state reloads the
 * municipality list, and toggling the active flag stamps or clears end-of-activity data. Before
 * saving, the municipality and state registration are checked and the unbound SMTP password is
 * copied in. After saving, login-wide flags are recomputed from the registered company's
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Ambiente.DefineParametros;
using Titanium.Cadastro.TabelasBase.Cnae;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;
using ComboBox = Titanium.Controles.ComboBox;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Keys = System.Windows.Forms.Keys;
using TextBox = Titanium.Controles.TextBox;
using UserControl = System.Windows.Controls.UserControl;

namespace Titanium.Ambiente.Empresa
{
    /// <summary>
    ///     Interaction logic for Empresa.xaml
    /// </summary>
    public partial class GridDetalheEmpresa : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela => Permissoes.Titanium_Ambiente_EmpresasTL;

        /// <summary>
        /// Static, so every instance and every handler reads the same current record; it is
        /// reassigned from DetalheEmpresa.View in each constructor.
        /// </summary>
        private static BindingListCollectionView View;

        /// <summary>
        /// Database context used to count active companies against the login quota and to look for
        /// duplicate CNPJs.
        /// </summary>
        private TitaniumEntidades Contexto;

        /// <summary>
        /// Starts as an empty list in the constructor and is never filled by this control.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo => cnpjTextBox;

        public BindingListCollectionView ViewAtual => View;

        public System.Windows.Controls.Panel ContainerCampos => camposGrid;

        public GridDetalheEmpresa(TitaniumEntidades contexto)
        {
            InitializeComponent();
            // View must be assigned before CurrentItem is read below; DataContext becomes null
            // when the view has no current item.
            View    = DetalheEmpresa.View;
            Contexto = contexto;
            var itemAtual  = View.CurrentItem as sistema_empresa;
            DataContext    = itemAtual;
            ErrosValidacao = new List<string>();

        }

        private void GridDetalheEmpresa_Loaded(object sender, RoutedEventArgs e)
        {
            // Restores UI state that bindings do not cover: the state combo, the password box, the
            // shared-email checkbox and the SIMP panel.
            var empresa = View.CurrentItem as sistema_empresa;
            if (empresa != null)
            {
                var empresaAsString = View.CurrentItem as sistema_empresa;
                // A codi_municipio of -1 marks a foreign address, the same value
                // UfComboBox_OnLostFocus writes for EXTERIOR. Otherwise the state comes from the
                // related sistema_municipio. The call below then loads that state's municipality
                // list.
                if (empresaAsString.codi_municipio.EstaNuloOuZero() == false)
                {
                    if (empresaAsString.codi_municipio == -1)
                        ufComboBox.SelectedValue = "EXTERIOR";
                    else if(empresaAsString.sistema_municipio != null)
                        ufComboBox.SelectedValue = empresaAsString.sistema_municipio.esta_municipio;
                    UfComboBox_OnLostFocus(null, null);
                }
                // PasswordBox.Password cannot be bound, so it is copied here and copied back to
                // the entity in AntesDeGravar.
                senhaSmtpPasswordBox.Password = empresaAsString.mail_senha_usuario;
                // Checking the box raises utilizaEmailValrazoCheckBox_OnChecked, which rewrites
                // the SMTP settings and locks their fields.
                if (!string.IsNullOrEmpty(empresa.mail_login_usuario) && empresa.mail_login_usuario.Contains("nfe@notafiscal.example"))
                    utilizaEmailValrazoCheckBox.IsChecked = true;
            }
            // When the company parameter E_UTILIZA_SIMP_ANP_SN is "S", the CNAE name label width
            // is set to 645 and the SIMP information panel is shown.
            if (GerenciadorParametros.ObterParametro(empresa, Parametros.E_UTILIZA_SIMP_ANP_SN) == "S")
            {
                nomeCnaeLabel.Width                             = 645;
                informacaoSimpStackPanel.Visibility             = Visibility.Visible;
            }
        }

        /// <summary>
        /// Creates the record through View.AddNew and makes it current, so the bindings and every
        /// handler that reads View.CurrentItem see it. Then it fills defaults: regime "1", profit
        /// taxation "0", empty strings for the registration and NSU fields, and active.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var novaEmpresa = (sistema_empresa) View.AddNew();
            DataContext = novaEmpresa;
            DetalheEmpresa.View.MoveCurrentTo(novaEmpresa);
            novaEmpresa.data_inicio                 = DateTime.Now;
            novaEmpresa.codi_clientepacto           = Login.EmpresaRegistrada.codi_clientepacto;
            novaEmpresa.codi_regime_tributario      = "1";
            novaEmpresa.tipo_tributacao_lucro       = "0";
            novaEmpresa.nume_inscricao_estadual     = "";
            novaEmpresa.nume_junta_comercial        = "";
            novaEmpresa.nume_maxNSU                 = novaEmpresa.nume_ultNSU = "";
            novaEmpresa.stat_ativa                  = true;
            // The first field can only take focus once it is visible, so focus is requested when
            // its visibility changes.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
            // Active companies are counted in the database. Example: with a quota of 3 and 3
            // active companies, the alert is shown and an Escape key press is simulated.
            if (Contexto.sistema_empresa.Count(p => p.stat_ativa) >= Login.QuantidadeEmpresasFiliais)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, o limite de Empresas/Filiais ATIVAS ({Login.QuantidadeEmpresasFiliais}) já foi atingido.", CorFundo.CINZA);
                KeyboardSimulator.KeyPress(Keys.Escape);
            }
        }

        /// <summary>
        /// Returning false stops the save and leaves focus on the field to correct. The
        /// municipality is required first. The state registration is validated only when its box
        /// has text, using the state abbreviation shown in the combo.
        /// </summary>
        public bool AntesDeGravar()
        {
            var empresaAtual = View.CurrentItem as sistema_empresa;

            if (empresaAtual.codi_municipio.EstaNuloOuZero())
            {
                ufComboBox.Focus();
                return false;
            }

            var abreviacaoUf = ufComboBox.Text;
            if (!string.IsNullOrEmpty(inscricaoEstadualTextBox.Text))
            {
                // The value validated is the entity's nume_inscricao_estadual, not the box text,
                // so it relies on the binding having already updated the source.
                var ieValidacao = new ValidaInscricaoEstadual{AbreviacaoUf = abreviacaoUf}.Validate(empresaAtual.nume_inscricao_estadual, null);
                if (ieValidacao.IsValid == false)
                {
                    MensagemAlerta.Exibe(ieValidacao.ErrorContent.ToString(), CorFundo.VERMELHO);
                    inscricaoEstadualTextBox.Focus();
                    return false;
                }
            }
            empresaAtual.mail_senha_usuario = senhaSmtpPasswordBox.Password;
            // A missing or minimum start date falls back to the registration date of
            // Login.ClienteValrazo.
            if (empresaAtual.data_inicio.EstaNullOuMinValue())
            {
                empresaAtual.data_inicio = Login.ClienteValrazo.data_cadastro;
            }
            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            var empresaAtual = View.CurrentItem as sistema_empresa;
            // When the saved record is the company the user is logged into,
            // Login.EmpresaRegistrada is replaced first, so the three flags below are read from
            // the parameters just saved.
            if (empresaAtual.codi_empresa == Login.EmpresaRegistrada.codi_empresa)
                Login.EmpresaRegistrada = empresaAtual;
            Login.AtividadePostoCombustivel = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_PRESTADOR_DE_SERVICO_DE_FRETE_SN) == "S";
            Login.AtividadeAtacadistaDistribuidor = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_ATACADISTA_OU_DISTRIBUIDOR_SN) == "S";
            Login.UtilizaContabilidade = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_GERA_ARQUIVOS_DE_LANCAMENTOS_PARA_SISTEMA_CONTABIL_SN) == "S";

            // Always returns true, so nothing here blocks the post-save flow.
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            // For an inactive company, the identity fields are locked. The active checkbox stays
            // editable only while the active count is below the quota. Example: with a quota of 5,
            // 4 active companies allow reactivation and 5 do not.
            var empresa = View.CurrentItem as sistema_empresa;
            if (empresa != null && !empresa.stat_ativa)
            {
                statAtivaCheckBox.defineEditavel(Contexto.sistema_empresa.Count(p => p.stat_ativa) < Login.QuantidadeEmpresasFiliais);
                nomeFantasiaTextBox.defineEditavel(false);
                nomeFantasiaEmitenteTextBox.defineEditavel(false);
                razaoSocialEmitenteTextBox.defineEditavel(false);
                razaoSocialTextBox.defineEditavel(false);
                cpfTextBox.defineEditavel(false);
                cnpjTextBox.defineEditavel(false);
                inscricaoEstadualTextBox.defineEditavel(false);
            }

            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the parameter editor for the current company as a modal dialog owned by the
            // containing window.
            new SelecaoParametros(View.CurrentItem as sistema_empresa) {Owner = Window.GetWindow(this)}.ShowDialog();
        }

        /// <summary>
        /// Runs when the CEP binding pushes a value to the entity. A null lookup result leaves
        /// state and municipality enabled for manual entry. A found CEP fills the address and locks
        /// both combos.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var empresaAtual = View.CurrentItem as sistema_empresa;
            var cepPesquisado = PesquisaWeb.CEP(empresaAtual.ende_cep);
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = cepPesquisado == null;
            if (cepPesquisado == null)
                return;
            empresaAtual.ende_logradouro = cepPesquisado.Logradouro;
            empresaAtual.ende_bairro     = cepPesquisado.Bairro;
            empresaAtual.ende_complemento = cepPesquisado.Complemento.Trunca(20);
            // The state is set and the municipality list reloaded before codi_municipio is
            // assigned, so the combo already holds the items for the new state when the selection
            // changes.
            ufComboBox.SelectedValue     = cepPesquisado.Municipio.esta_municipio;

            UfComboBox_OnLostFocus(null, null);
            empresaAtual.codi_municipio  = cepPesquisado.Municipio.codi_municipio;
        }

		private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var uf = ufComboBox.Text;
            // Does nothing unless the combo text matches a state in UfItem.ListaItens.
            if (uf == null || new UfItem().ListaItens.All(p => p.texto != uf))
                return;
            new Popup(new ListaMunicipios(uf) { ListaBaseTela = { AbertaComoPopup = true ,ComboBoxRetornoPesquisa = municipioComboBox, TipoComboBoxItem = typeof(MunicipiosItem)}}, Window.GetWindow(this)).ShowDialog();
            
            // After the popup closes, the list is rebuilt for the same state and the selection in
            // place before the rebuild is restored.
            var salvaSelecao = municipioComboBox.SelectedValue;
            municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
            municipioComboBox.SelectedValue = salvaSelecao;
        }

        #region CadastroEmpresa

        private void cnpjTextBox_LostKeyBoardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The duplicate-CNPJ check runs only when focus moves straight to the contact name
            // box. The empty emitente name fields are filled on every focus loss.
            if (e.NewFocus == nomeContatoTextBox)
            {
                cnpjJaExiste();
            }

            if (string.IsNullOrEmpty(razaoSocialEmitenteTextBox.Text))
                razaoSocialEmitenteTextBox.Text = razaoSocialTextBox.Text;

            if (string.IsNullOrEmpty(nomeFantasiaEmitenteTextBox.Text))
                nomeFantasiaEmitenteTextBox.Text = nomeFantasiaTextBox.Text;
        }

        private bool cnpjJaExiste()
        {
            // Mask characters are stripped before comparing. Example: "12.345.678/0001-90" becomes
            // "12345678000190".
            var cnpjAtual                 = cnpjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace("_", "");
            if (string.IsNullOrEmpty(cnpjAtual))
                return false;
            var codigoEmpresaAtual        = (View.CurrentItem as sistema_empresa).codi_empresa;
            // The current record is excluded by its code, so editing a company does not match
            // itself. Returns true after showing the other company's names.
            if (Contexto.sistema_empresa.Any(p => p.nume_cnpj == cnpjAtual && p.codi_empresa != codigoEmpresaAtual))
            {
                var empresaRepetida       = Contexto.sistema_empresa.First(p => p.nume_cnpj == cnpjAtual && p.codi_empresa != codigoEmpresaAtual);
                MensagemAlerta.Exibe("Este CNPJ já está cadastrado para a empresa\n\n" + empresaRepetida.nome_razao_social + "\n"+empresaRepetida.nome_fantasia, CorFundo.CINZA);
                return true;
            }

            return false;
        }

        private void razaoSocialTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Each empty name field takes the corporate name, so fantasy and emitente names
            // default to it without overwriting typed values.
            if (string.IsNullOrEmpty(nomeFantasiaTextBox.Text))
                nomeFantasiaTextBox.Text = razaoSocialTextBox.Text;
            if (string.IsNullOrEmpty(razaoSocialEmitenteTextBox.Text))
                razaoSocialEmitenteTextBox.Text = razaoSocialTextBox.Text;
            if (string.IsNullOrEmpty(nomeFantasiaEmitenteTextBox.Text))
                nomeFantasiaEmitenteTextBox.Text = razaoSocialTextBox.Text;
        }

        /// <summary>
        /// Also called with null arguments from other handlers after they set the state. With no
        /// state selected, the municipality controls are collapsed.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (municipioComboBox == null || ufComboBox.SelectedValue == null)
            {
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
                return;
            }
            var abreviacaoUf                       = ufComboBox.Text;
            // EXTERIOR stores -1 as the municipality and hides the municipality controls, because
            // a foreign address has no municipality list.
            if (abreviacaoUf == "EXTERIOR")
            {
                (View.CurrentItem as sistema_empresa).codi_municipio    = -1;
                municipioPesquisaButton.Visibility = municipioComboBox.Visibility = Visibility.Collapsed;
                municipioLabel.Visibility          = Visibility.Collapsed;
                cepTextBox.Focus();
                return;
            }
            municipioLabel.Visibility = municipioPesquisaButton.Visibility = municipioComboBox.Visibility = Visibility.Visible;
            // The selected value is saved before the ItemsSource is replaced and restored
            // afterwards, so a municipality that is valid for the state stays selected.
            var municipio = municipioComboBox.SelectedValue;
            municipioComboBox.ItemsSource = new MunicipiosItem(abreviacaoUf).ListaItens;
            municipioComboBox.SelectedValue = municipio;
            // Focus goes to the first field unless the user is already in the municipality combo.
            if (!municipioComboBox.IsFocused)
                PrimeiroCampo.Focus();
        }

        #endregion

        private void cnaePesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the CNAE list as a popup that writes the chosen nume_cnae into the CNAE text
            // box.
            new Popup(new ListaCnae() { ListaBaseTela = { AbertaComoPopup = true, TextBoxRetornoPesquisa = numeroCnaeTextBox, NomeCampoRetornoPesquisa = "nume_cnae" } }, Window.GetWindow(this)).ShowDialog();
        }

        private void senhaSmtpPasswordBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return is swallowed and turned into a simulated Tab, so Enter moves to the next
            // field instead of reaching the host.
            if(e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyPress(Keys.Tab);
            }
        }

        private void regimeTributarioComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while InitializeComponent is still building the tree,
            // before the panel exists. The profit-taxation panel is shown only for regime "3".
            if (tributacaoLucroStackPanel == null || regimeTributarioComboBox.SelectedValue == null)
                return;
            tributacaoLucroStackPanel.Visibility = regimeTributarioComboBox.SelectedValue.ToString() == "3" ? Visibility.Visible : Visibility.Collapsed;
        }

        private void razaoSocialTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // The combos are re-enabled on entry. The web lookup runs only when the CNPJ has
            // digits and either the corporate name is empty or a new record is being added.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = true;
            if (String.IsNullOrEmpty(cnpjTextBox.Text.RemoveNaoNumeros()))
                return;
            if (!String.IsNullOrEmpty(razaoSocialTextBox.Text) && !View.IsAddingNew)
                return;
            var empresaAtual = View.CurrentItem as sistema_empresa;
            var cnpjPesquisado = PesquisaWeb.CNPJ(cnpjTextBox.Text);

            if (cnpjPesquisado == null)
                return;
            
            // An error text that does not mention "CNPJ" is treated as a service or connection
            // failure and offers a retry by simulating Return and refocusing the CNPJ box. Any
            // other error is shown, the name is cleared and focus returns to the CNPJ box.
            if (!String.IsNullOrEmpty(cnpjPesquisado.StatusErro))
            {
                if (!cnpjPesquisado.StatusErro.Contains("CNPJ"))
                {
                    if (MensagemAlerta.Pergunta(
                            $"{Login.UsuarioRegistrado.nome_usuario}, não foi possível pesquisar o CNPJ na Receita Federal. Isso ocorre por CONGESTIONAMENTO no serviço da Receita Federal ou falha na CONEXÃO de internet.\nQuer tentar novamente ?",
                            CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                    {
                        KeyboardSimulator.KeyPress(Keys.Return);
                        cnpjTextBox.Focus();
                    }
                    return;
                }
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, {cnpjPesquisado.StatusErro}", CorFundo.VERMELHO);
                razaoSocialTextBox.Text = "";
                cnpjTextBox.Focus();
                return;
            }
            // Text from the lookup is truncated to the lengths used here: 60 for the names, 75 for
            // the street, 5 for the number, 20 for the complement and 45 for the district and
            // email. The phones are copied as they are.
            empresaAtual.nome_razao_social          = cnpjPesquisado.RazaoSocial.Trunca(60);
            empresaAtual.nome_fantasia              = cnpjPesquisado.NomeFantasia.Trunca(60);
            empresaAtual.ende_logradouro            = cnpjPesquisado.Logradouro.Trunca(75);
            empresaAtual.ende_numero                = cnpjPesquisado.Numero.Trunca(5);
            empresaAtual.ende_complemento           = cnpjPesquisado.Complemento.Trunca(20);
            empresaAtual.ende_bairro                = cnpjPesquisado.Bairro.Trunca(45);
            empresaAtual.ende_cep                   = cnpjPesquisado.Cep.RemoveNaoNumeros();
            empresaAtual.mail_empresa               = cnpjPesquisado.Email.Trunca(45);
            empresaAtual.fone_celular               = cnpjPesquisado.TelefoneCelular;
            empresaAtual.fone_primario              = cnpjPesquisado.TelefoneFixo;
            if (cnpjPesquisado.Municipio != null)
            {
                ufComboBox.SelectedValue            = cnpjPesquisado.Municipio.esta_municipio;
                UfComboBox_OnLostFocus(null, null);
                empresaAtual.codi_municipio         = cnpjPesquisado.Municipio.codi_municipio;
            }

            // The combos stay locked only when a municipality ended up selected. Otherwise the
            // user can pick one by hand.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = municipioComboBox.SelectedValue == null;
            inscricaoEstadualTextBox.Focus();
        }

        private void statAtivaCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The null check covers the Checked event firing during InitializeComponent, before
            // later elements exist. Reactivating clears the end date, time and user.
            if (dataFinalAtividadeTextBox == null)
                return;
            var empresaAtual                       = View.CurrentItem as sistema_empresa;
            empresaAtual.data_final_atividade      = null;
            empresaAtual.hora_final_atividade      = null;
            empresaAtual.nome_usuario_final_atividade = null;
        }

        private void statAtivaCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var empresaAtual                       = View.CurrentItem as sistema_empresa;
            if (View == null || View.CurrentItem == null || dataFinalAtividadeTextBox == null)
                return;
            // Deactivating records today's date, the current time and the logged-in user as the
            // end of activity.
            empresaAtual.data_final_atividade = DateTime.Today;
            // The seconds are dropped. Example: 14:37:52
            // becomes 14:37.
            empresaAtual.hora_final_atividade = TimeSpan.FromMinutes(Math.Floor(DateTime.Now.TimeOfDay.TotalMinutes));
            empresaAtual.nome_usuario_final_atividade = Login.UsuarioRegistrado.nome_usuario;
        }

        private void utilizaEmailValrazoCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            // Fills fixed SMTP settings, port 587 with SSL/TLS, and the password on both the
            // entity and the box, then locks those fields.
            var anterior                         = View.CurrentItem as sistema_empresa;
            anterior.mail_smtp_server            = "smtps.uhserver.com";
            anterior.mail_login_usuario          = "nfe@notafiscal.example";
            anterior.mail_senha_usuario          = senhaSmtpPasswordBox.Password = "<SENHA_SMTP>";
            anterior.prot_smtp_ssl_tls           = true;
            anterior.port_smtp_server            = 587;
            servidorEmailTextBox.defineEditavel(false);
            loginSmtpTextBox.defineEditavel(false);
            portaSmtpTextBox.defineEditavel(false);
            protocoloSslTlsCheckBox.defineEditavel(false);
            senhaSmtpPasswordBox.IsEnabled = false;
        }

        private void UtilizaEmailValrazoCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            // Only unlocks the fields. The values written when the box was checked stay in the
            // record.
            servidorEmailTextBox.defineEditavel(true);
            loginSmtpTextBox.defineEditavel(true);
            portaSmtpTextBox.defineEditavel(true);
            protocoloSslTlsCheckBox.defineEditavel(true);
            senhaSmtpPasswordBox.IsEnabled = true;
        }
    }
}
