/*
 * Detail form for a relacionamento record (client, supplier or both) that a host detail screen
 * drives through the IDetalheGrid members. InicializaNovo prepares a new row. AntesDeGravar
 * validates and normalizes the current item and returns false to cancel the save. DepoisDeGravar
 * mirrors the saved record into a contact entry, and AoAlterarOuIncluir/AlteracaoEncerrada switch
 * the edit-only limit field. Every handler reads and writes the current item of the shared static
 * View. Other handlers set panel visibility, fill address and company data from CEP and CNPJ web
 * lookups, check CNPJ, CPF and state-registration duplicates in Contexto, and steer keyboard
 * focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;

namespace Titanium.Cadastro.Relacionamentos
{
    /// <summary>
    /// Interação lógica para Relacionamentos.xaml
    /// </summary>
    public partial class GridDetalheRelacionamentos : IDetalheGrid
    {
        /// <summary>
        /// Permission key the host checks for this screen; the restriction checkbox uses a separate
        /// permission in Window_Loaded.
        /// </summary>
        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_RelacionamentosTL;
        /// <summary>
        /// Created empty in the constructor; nothing in this class adds to it.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }
        /// <summary>
        /// The CNPJ box is the first field; InicializaNovo hooks its visibility so it takes focus
        /// on a new record.
        /// </summary>
        public UIElement PrimeiroCampo => cnpjTextBox;
        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;
        /// <summary>
        /// Static, so every instance of this grid shares one view, and each constructor call
        /// overwrites it with DetalheRelacionamentos.View. All handlers below take the edited
        /// record from View.CurrentItem, so they depend on that view staying positioned on the row
        /// being shown.
        /// </summary>
        private static BindingListCollectionView View;
        /// <summary>
        /// Entity context used for duplicate lookups, CNAE and municipality queries, and the
        /// SaveChanges calls after saving and when adding notes.
        /// </summary>
        private TitaniumEntidades Contexto;

        /// <summary>
        /// The view is captured before InitializeComponent, and the DataContext is set to the
        /// view's current row afterwards, so bindings start on whatever row the list screen had
        /// selected. InicializaNovo later replaces that DataContext with a freshly added row.
        /// </summary>
        public GridDetalheRelacionamentos(TitaniumEntidades contexto)
        {
            ErrosValidacao = new List<string>();
            View = DetalheRelacionamentos.View;
            Contexto = contexto;
            InitializeComponent();
            var itemAtual = View.CurrentItem as geral_relacionamento;
            DataContext = itemAtual;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Annotations and both credit-limit panels start hidden; the limit panels are shown
            // again further down only for client records when their parameters are "S".
            anotacoesStackPanel.Visibility =
            limiteAPrazoStackPanel.Visibility =
            limitePrePagoStackPanel.Visibility = Visibility.Collapsed;
            PossuiRestricaoCheckBox.Visibility = Visibility.Visible;
            // Three tiers for the restriction checkbox: Incluir permission makes it editable,
            // Visualizar alone shows it read-only, and with neither it is hidden.
            if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Altera_Restricao_ClienteTL, TipoPermissao.Incluir))
            {
                PossuiRestricaoCheckBox.IsEnabled = true;
            }
            else if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Altera_Restricao_ClienteTL, TipoPermissao.Visualizar))
            {
                PossuiRestricaoCheckBox.IsEnabled = false;
            }
            else
            {
                PossuiRestricaoCheckBox.Visibility = Visibility.Collapsed;
            }
            //mostra código detran-mt se o check do relacionamento for do tipo cliente e a atividade de emplacamento estiver marcada nos parâmetros
            stackPanelCodigoDetranMt.Visibility = ListaRelacionamentos.FiltroRelacionamentoTipo != 'F' &&
                                                  GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_EMPLACAMENTO_DE_VEICULOS_SN) == "S" ? Visibility.Visible : Visibility.Collapsed;
            // The rest of this block only runs when there is a current row and the company has a
            // municipality.
            var itemAtual = View.CurrentItem as geral_relacionamento;
            if (itemAtual != null && Login.EmpresaRegistrada.sistema_municipio != null)
            {
                // Not for a row being added, because InicializaNovo already sets the UF and
                // reloads the municipality list.
                if (!View.IsAddingNew)
                {
                    // A municipality code of -1 marks a foreign address and selects "EX". A row
                    // without a municipality falls back to the company's UF; otherwise the row's
                    // own UF is used. The LostFocus handler is then called directly so the
                    // municipality list is rebuilt for that UF.
                    ufComboBox.SelectedValue = itemAtual.codi_municipio == -1 ? "EX" : itemAtual.sistema_municipio == null ? Login.EmpresaRegistrada.sistema_municipio.esta_municipio : itemAtual.sistema_municipio.esta_municipio;
                    UfComboBox_OnLostFocus(null, null);
                }
                // An empty marital status defaults to "N". AntesDeGravar applies the same default
                // before saving.
                if (string.IsNullOrEmpty(itemAtual.esta_civil))
                {
                    itemAtual.esta_civil = "N";
                }
                // tipo_relacionamento can hold several letters (for example "CF"), so
                // Contains("C") is true for pure clients and for combined client-supplier records.
                if (!itemAtual.tipo_relacionamento.Contains("C"))
                {
                    autorizadoComprarStackPanel.Visibility = Visibility.Collapsed;
                }
                // Must run after the marital-status default above, because the spouse and
                // filiation panels test esta_civil.
                AtualizaVisibilidadeFisicaJuridica(itemAtual);
            }
            //se for Farms e o tipo de relacionamento for cliente o label de Nome de Fantasia passa a ser Fazenda
            if (Login.NomeSistema.Replace("-", "").ToUpper() == "FARMS" && Login.AtividadeSementeira && ListaRelacionamentos.FiltroRelacionamentoTipo == 'C')
            {
                // The same system-name, seed-activity and filter test is repeated in AntesDeGravar
                // to pick the matching label in its duplicate-name message.
                nomeFantasiaLabel.Content = "Fazenda";
            }
            // The licence button and support-type panel exist only for clients when
            // Login.BancoAdmValrazo is set.
            if (Login.BancoAdmValrazo && itemAtual.tipo_relacionamento.Contains("C"))
            {
                // Shows the licence button and support-type panel and removes the status panel's
                // left margin; the else branch hides them and indents the status panel by 45.
                LicencaSoftwareButton.Visibility =
                tipoSuporteStackPanel.Visibility = Visibility.Visible;
                statusAtivoStackPanel.Margin = new Thickness(0, 0, 0, 0);
            }
            else
            {
                LicencaSoftwareButton.Visibility =
                tipoSuporteStackPanel.Visibility = Visibility.Collapsed;
                statusAtivoStackPanel.Margin = new Thickness(45, 0, 0, 0);
            }
            if (!Login.UtilizaContabilidade)
            {
                contabilidadeStackPanel.Visibility = Visibility.Collapsed;
            }
            // Parameter values are compared with "S"; any other value, including an empty one,
            // hides the panel.
            centroDeCustosStackPanel.Visibility = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada,
                    Parametros.E_UTILIZA_CENTRO_DE_CUSTOS_NO_CADASTRO_DE_RELACIONAMENTOS_SN) == "S"
                ? Visibility.Visible
                : Visibility.Collapsed;
            // Runs after the block above, so a new row never shows references or the licence
            // button, whatever the client check decided.
            if (View.IsAddingNew)
            {
                referenciasStackPanel.Visibility =
                LicencaSoftwareButton.Visibility = Visibility.Collapsed;
            }
            cnaeSimpStackPanel.Visibility = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_SIMP_ANP_SN) == "S"
                ? Visibility.Visible
                : Visibility.Collapsed;
            // Each limit panel needs both a client-type record and its own parameter set to "S".
            if (itemAtual.tipo_relacionamento.Contains("C"))
            {
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_LIMITE_PARA_VENDAS_A_PRAZO_SN) == "S")
                {
                    limiteAPrazoStackPanel.Visibility = Visibility.Visible;
                }
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_LIMITE_CARTAO_PRE_PAGO_SN) == "S")
                {
                    limitePrePagoStackPanel.Visibility = Visibility.Visible;
                }
            }
            // Only one of the four codes can match, so at most one radio button is checked. A code
            // outside F/L/R/A leaves all four unchecked, and AntesDeGravar then saves that row as
            // "A".
            SuporteFullRadioButton.IsChecked = itemAtual.tipo_contrato == "F";
            SuporteLocalRadioButton.IsChecked = itemAtual.tipo_contrato == "L";
            SuporteRemotoRadioButton.IsChecked = itemAtual.tipo_contrato == "R";
            SuporteAvulsoRadioButton.IsChecked = itemAtual.tipo_contrato == "A";
        }

        /// <summary>
        /// Adds a row to the shared view and fills the defaults before the user types anything:
        /// company, relationship type, physical person, status "N", today's date, the next short
        /// code, active flags, municipality and zero limits.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            //Inicializa os campos quando um novo registro é criado.
            var itemAtual = View.AddNew() as geral_relacionamento;
            // The DataContext is moved to the new row so the fields bind to it, and the list view
            // is pointed at it so View.CurrentItem returns it in every other handler.
            DataContext = itemAtual;
            DetalheRelacionamentos.View.MoveCurrentTo(itemAtual);
            itemAtual.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            // A 'T' (all) filter creates a combined record "CF"; otherwise the filter character
            // itself becomes the type, for example 'C' gives "C".
            itemAtual.tipo_relacionamento = ListaRelacionamentos.FiltroRelacionamentoTipo == 'T' ? "CF" : ListaRelacionamentos.FiltroRelacionamentoTipo.ToString();
            itemAtual.tipo_fisica_juridica = "F";
            itemAtual.esta_civil = "N";
            itemAtual.data_cadastro = DateTime.Now;
            // Codes below 11 are rejected on save, so the next code is the current maximum plus
            // one, never less than 11. For example, a maximum of 250 gives 251, and a maximum of 7
            // gives 11. The maximum is queried twice.
            itemAtual.nume_codigo_reduzido = Contexto.geral_relacionamento.Max(p => p.nume_codigo_reduzido) >= 11 ?
                                            (short)(Contexto.geral_relacionamento.Max(p => p.nume_codigo_reduzido) + 1)
                                            : (short)11;
            itemAtual.stat_ativo = true;
            itemAtual.stat_checar_debito_online = true;
            itemAtual.stat_restricao = false;
            // With a company municipality, the UF and municipality are copied from the company.
            if (Login.EmpresaRegistrada.sistema_municipio != null)
            {
                ufComboBox.SelectedValue = Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
                itemAtual.codi_municipio = Login.EmpresaRegistrada.codi_municipio;
            }
            else
            {
                // Any exception in these lookups is swallowed, leaving codi_municipio and CEP as
                // far as they were assigned, so opening a new record does not fail.
                try
                {
                    // Picks the municipality code that appears most often among existing records
                    // with a positive code; FirstOrDefault yields null when there is none.
                    itemAtual.codi_municipio = Contexto.geral_relacionamento.Where(o => o.codi_municipio.Value > 0).GroupBy(p => p.codi_municipio).OrderByDescending(p => p.Count()).Select(p => p.Key).FirstOrDefault();
                    if ((itemAtual.codi_municipio ?? 0) > 0)
                    {
                        // The cast to int? lets the comparison match the nullable codi_municipio.
                        var sistemaMunicipio = Contexto.sistema_municipio.FirstOrDefault(p => (int?)p.codi_municipio == itemAtual.codi_municipio);
                        if (sistemaMunicipio != null)
                        {
                            ufComboBox.SelectedValue = sistemaMunicipio.esta_municipio;
                        }
                        // Pre-fills the CEP from the most recent record (highest
                        // codi_relacionamento) in that municipality.
                        if (Contexto.geral_relacionamento.Any(p => (int?)p.codi_municipio == itemAtual.codi_municipio))
                        {
                            itemAtual.ende_cep = Contexto.geral_relacionamento.Where(p => (int?)p.codi_municipio == itemAtual.codi_municipio).OrderByDescending(q => q.codi_relacionamento).First().ende_cep;
                        }
                    }
                }
                catch { }
            }
            // Chained assignment: all four limit fields become 0.
            itemAtual.limi_pre_pago = itemAtual.limi_usado = itemAtual.limi_total_cliente = itemAtual.limi_disponivel = 0;
            // Rebuilds the municipality list for the UF just selected, keeping the selected
            // municipality.
            UfComboBox_OnLostFocus(null, null);
            limiteAprazoTextBox.IsReadOnly = false;
            conjugeStackPanel.Visibility =
            referenciasStackPanel.Visibility =
            LicencaSoftwareButton.Visibility = Visibility.Collapsed;
            // The lambda is attached on every call and never removed. Each later visibility change
            // of the CNPJ box calls Focus on it.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Runs the checks in order and returns false at the first one the user does not accept,
        /// after moving focus to the field involved. Along the way it normalizes the item: IE
        /// formatting for MT, clearing the unused CNPJ or CPF, "SN" for a missing number, emptying
        /// phones that hold only a prefix, and the contract code taken from the radio buttons.
        /// </summary>
        public bool AntesDeGravar()
        {
            //return false para cancelar o salvamento.
            var itemAtual = View.CurrentItem as geral_relacionamento;
            // An empty marital status is set to "N".
            if (string.IsNullOrEmpty(itemAtual.esta_civil))
            {
                itemAtual.esta_civil = "N";
            }
            //valida o preenchimento da IE com relação ao estado informado
            var cadastrou = $"Posso {(View.IsAddingNew ? "incluir" : "gravar")}";
            // Text containing "ISENT" skips every IE check. The mask is removed before parsing, so
            // "12.345.678-9" parses as 123456789. Text that doesn't parse, for example more than
            // 19 digits, leaves 0 and skips the UF and format checks, but the duplicate and length
            // checks below still run.
            if (!string.IsNullOrEmpty(itemAtual.nume_ie) && !itemAtual.nume_ie.Contains("ISENT"))
            {
                var numeroIeValido = 0L;
                long.TryParse(itemAtual.nume_ie.RemoveNaoNumeros(), out numeroIeValido);
                if (numeroIeValido > 0)
                {
                    // An IE with digits needs a UF to be validated against, so a missing UF
                    // cancels the save.
                    var uf = ufComboBox.SelectedValue?.ToString();
                    if (string.IsNullOrWhiteSpace(uf))
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", ao informar Inscrição Estadual, uma UF deve estar preenchida.", CorFundo.VERMELHO);
                        cepTextBox.Focus();
                        return false;
                    }
                    // "EX" marks a foreign address and skips state validation.
                    if (uf != "EX")
                    {
                        // For MT the IE is rewritten with FormataIeMt before validating, and the
                        // rewritten value is what gets saved.
                        if (uf == "MT")
                        {
                            itemAtual.nume_ie = itemAtual.nume_ie.FormataIeMt(false);
                        }
                        var validaIe = new ValidaInscricaoEstadual { AbreviacaoUf = uf };
                        var validacao = validaIe.Validate(itemAtual.nume_ie, null);
                        // A failed format check is only a warning; the user may save anyway.
                        if (!validacao.IsValid)
                        {
                            if (MensagemAlerta.Pergunta($"A Inscrição Estadual, não passou no teste de validação.\n{cadastrou} mesmo assim ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                            {
                                (tipoFisicaJuridicaComboBox.SelectedIndex == 1 ? inscricaoEstadualPjTextBox : inscricaoEstadualPfTextBox).Focus();
                                return false;
                            }
                        }
                    }
                }
                // inscricaoEstadualJaExiste shows its own message naming the other record; this
                // then asks whether to save anyway.
                if (inscricaoEstadualJaExiste())
                {
                    if (MessageBox.Show($"{cadastrou} o Cadastro mesmo com a INSCRIÇÃO ESTADUAL duplicada ?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        (tipoFisicaJuridicaComboBox.SelectedIndex == 1 ? inscricaoEstadualPjTextBox : inscricaoEstadualPfTextBox).Focus();
                        return false;
                    }
                }
                // After the mask is removed, more than 14 digits always cancels.
                if (itemAtual.nume_ie.RemoveNaoNumeros().Length > 14)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Inscrição Estadual não pode ter mais de 14 dígitos significativos.", CorFundo.VERMELHO);
                    (tipoFisicaJuridicaComboBox.SelectedIndex == 1 ? inscricaoEstadualPjTextBox : inscricaoEstadualPfTextBox).Focus();
                    return false;
                }
            }
            // Only the document matching the person type is kept: a physical person loses the
            // CNPJ, and any other type loses the CPF.
            if (itemAtual.tipo_fisica_juridica == "F")
            {
                itemAtual.nume_cnpj = "";
            }
            else
            {
                itemAtual.nume_cpf = "";
            }
            var cnpjDuplicado = false;
            // cnpjJaExiste shows the existing record, and the question text grows from the "Posso
            // incluir/gravar" prefix. After the clearing above, at most one of the CNPJ and CPF
            // questions can be asked.
            if (!string.IsNullOrWhiteSpace(itemAtual.nume_cnpj) && cnpjJaExiste())
            {
                cadastrou += " o Cadastro mesmo estando com o CNPJ Duplicado ?";
                cnpjDuplicado = true;
                if (MessageBox.Show(cadastrou, "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    cnpjTextBox.Focus();
                    return false;
                }
            }
            var cpfDuplicado = false;
            if (!string.IsNullOrWhiteSpace(itemAtual.nume_cpf) && cpfJaExiste())
            {
                cadastrou += " o Cadastro mesmo estando com o CPF Duplicado ?";
                cpfDuplicado = true;
                if (MessageBox.Show(cadastrou, "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    cpfTextBox.Focus();
                    return false;
                }
            }
            // This label only feeds the duplicate-name message below; if a CNPJ or CPF duplicate
            // was accepted, the message also names that document.
            var rotuloNomeFantasia = Login.NomeSistema.Replace("-", "").ToUpper() == "FARMS" && Login.AtividadeSementeira && ListaRelacionamentos.FiltroRelacionamentoTipo == 'C' ? "Nome da Fazenda" : "Nome de Fantasia";
            if (cnpjDuplicado || cpfDuplicado)
            {
                rotuloNomeFantasia += $", bem como o {(cnpjDuplicado ? "CNPJ" : "CPF")}";
            }
            var nomeRazaoSocial = itemAtual.nome_razao_social;
            var nomeFantasia = itemAtual.nome_fantasia;
            // Only runs when both names are filled.
            if (!string.IsNullOrEmpty(nomeRazaoSocial) && !string.IsNullOrEmpty(nomeFantasia))
            {
                // Three separate queries, each excluding the current record by
                // codi_relacionamento, check razão social, nome fantasia and IE independently. The
                // three matches may come from different records.
                var razaoExiste = Contexto.geral_relacionamento.Any(p => p.nome_razao_social == nomeRazaoSocial && p.codi_relacionamento != itemAtual.codi_relacionamento);
                var fantasiaExiste = Contexto.geral_relacionamento.Any(p => p.nome_fantasia == nomeFantasia && p.codi_relacionamento != itemAtual.codi_relacionamento);
                var ieExiste = Contexto.geral_relacionamento.Any(p => p.nume_ie == itemAtual.nume_ie && p.codi_relacionamento != itemAtual.codi_relacionamento);
                if (razaoExiste && fantasiaExiste && ieExiste)
                {
                    // Saving is blocked only for a new record, only when all three match, and only
                    // when a document duplicate was already accepted or no CNPJ or CPF was given.
                    // Edits of existing records pass.
                    if (cnpjDuplicado || cpfDuplicado || string.IsNullOrEmpty(itemAtual.nume_cnpj + itemAtual.nume_cpf))
                    {
                        if (View.IsAddingNew)
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Nome/Razão Social e o " + rotuloNomeFantasia + "\n e a Inscrição Estadual já foram Cadastrados.", CorFundo.CINZA);
                            razaoSocialTextBox.Focus();
                            return false;
                        }
                    }
                }
            }
            // Zero and 1–10 are refused. The "SUPORTE" login still sees the message for 1–10 but
            // may continue.
            if (itemAtual.nume_codigo_reduzido == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O código reduzido não pode ser ZERO", CorFundo.CINZA);
                CodigoReduzidoTextBox.Focus();
                return false;
            }
            if (itemAtual.nume_codigo_reduzido < 11)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", os Códigos de 1 a 10 são reservados pelo " + Login.NomeSistema + " Titanium", CorFundo.CINZA);
                if (Login.UsuarioRegistrado.logi_usuario != "SUPORTE")
                {
                    CodigoReduzidoTextBox.Focus();
                    return false;
                }
            }
            // The short code must be unique among other records; the alert names the record that
            // already has it.
            if (Contexto.geral_relacionamento.Any(p => p.nume_codigo_reduzido == itemAtual.nume_codigo_reduzido && p.codi_relacionamento != itemAtual.codi_relacionamento))
            {
                var relacionamento = Contexto.geral_relacionamento.FirstOrDefault(p => p.nume_codigo_reduzido == itemAtual.nume_codigo_reduzido && p.codi_relacionamento != itemAtual.codi_relacionamento);
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse CÓDIGO REDUZIDO já foi cadastrado para \n" + relacionamento.nome_razao_social, CorFundo.CINZA);
                CodigoReduzidoTextBox.Focus();
                return false;
            }
            // A missing street number is stored as "SN".
            if (string.IsNullOrEmpty(itemAtual.ende_nume))
            {
                itemAtual.ende_nume = "SN";
            }
            // The mobile needs 11 characters, and the primary and secondary phones need 10. A
            // value of 1–2 characters, such as the two-digit prefix the GotFocus handlers fill in,
            // is cleared instead of rejected. For example, "65" becomes "" while "6599" is
            // refused. Null values are left alone.
            if (itemAtual.fone_celular != null && itemAtual.fone_celular.Length < 11)
            {
                if (itemAtual.fone_celular.Length > 2)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nº do Celular recusado.", CorFundo.CINZA);
                    foneCelularTextBox.Focus();
                    return false;
                }
                itemAtual.fone_celular = "";
            }
            if (itemAtual.fone_primario != null && itemAtual.fone_primario.Length < 10)
            {
                if (itemAtual.fone_primario.Length > 2)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nº do Telefone Primário recusado.", CorFundo.CINZA);
                    fonePrimarioTextBox.Focus();
                    return false;
                }
                itemAtual.fone_primario = "";
            }
            if (itemAtual.fone_secundario != null && itemAtual.fone_secundario.Length < 10)
            {
                if (itemAtual.fone_secundario.Length > 2)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nº do Telefone Secundário recusado.", CorFundo.CINZA);
                    foneSecundarioTextBox.Focus();
                    return false;
                }
                itemAtual.fone_secundario = "";
            }
            // Only a one-character district is refused; empty is allowed.
            if (!string.IsNullOrEmpty(itemAtual.ende_bairro) && itemAtual.ende_bairro.Length == 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Bairro deve ter de 2 a 60 caracteres.", CorFundo.CINZA);
                endeBairroText.Focus();
                return false;
            }
            if (!string.IsNullOrEmpty(itemAtual.mail_relacionamento))
            {
                var mails = itemAtual.mail_relacionamento.Split(';');
                foreach (var mail in mails)
                {
                    if (mail.Trim().Length <= 0)
                    {
                        continue;
                    }
                    if (!Preenchimento.ValidaEmail(mail.Trim()))
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o e-mail informado\n" + mail + "\nNÃO É VÁLIDO.\nUse ; (ponto-e-vírgula) para separar vários e-mails.", CorFundo.AMARELO);
                        emailRelacionamentoTextBox.Focus();
                        return false;
                    }
                }
            }
            // F, L and R follow the radio buttons; with none of them checked the contract is "A"
            // (avulso).
            if (SuporteFullRadioButton.IsChecked.EhVerdadeiro())
            {
                itemAtual.tipo_contrato = "F";
            }
            else if (SuporteLocalRadioButton.IsChecked.EhVerdadeiro())
            {
                itemAtual.tipo_contrato = "L";
            }
            else if (SuporteRemotoRadioButton.IsChecked.EhVerdadeiro())
            {
                itemAtual.tipo_contrato = "R";
            }
            else
            {
                itemAtual.tipo_contrato = "A";
            }
            // Other records with the same CEP and no linked municipality get this record's
            // municipality code in the context. This happens as the last step, only when the other
            // checks have passed.
            if (Contexto.geral_relacionamento.Any(p => p.sistema_municipio == null))
            {
                Contexto.geral_relacionamento.Where(p => p.ende_cep == itemAtual.ende_cep && p.sistema_municipio == null).ToList().ForEach(q => { q.codi_municipio = itemAtual.codi_municipio; });
            }
            // True lets the host go on with the save.
            return true; // permite gravar
        }

        /// <summary>
        /// The host passes the refreshed saved item. The method keeps a contact in the
        /// "Relacionamentos" group in step with it, keyed by tipo_pessoa "R" and codi_pessoa =
        /// codi_relacionamento, and returns false if anything in that process throws.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            //O item passa por um refresh após a gravação, assim o item é passado e pode ser utilizado na rotina após a gravação.
            referenciasStackPanel.Visibility = Visibility.Collapsed;
            //Grava o cliente na agenda
            try
            {
                // The group is created and saved at once, so the First lookup below can find it.
                var grupos = Contexto.geral_contato_grupo.ToList();
                if (!grupos.Exists(p => p.nome_contato_grupo == "Relacionamentos"))
                {
                    Contexto.geral_contato_grupo.AddObject(new geral_contato_grupo { nome_contato_grupo = "Relacionamentos", hexa_cor_grupo = "#FFADD8E6" });
                    Contexto.SaveChanges();
                }
                // A new contact is used unless one already exists for this relacionamento, in
                // which case that existing entity is updated in place. Both lists are loaded into
                // memory before Exists runs.
                var contato = new geral_contato();
                var relacionamento = item as geral_relacionamento;
                if (Contexto.geral_contato.ToList().Exists(p => p.tipo_pessoa == "R" && p.codi_pessoa == relacionamento.codi_relacionamento))
                {
                    contato = Contexto.geral_contato.First(p => p.tipo_pessoa == "R" && p.codi_pessoa == relacionamento.codi_relacionamento);
                }
                contato.tipo_pessoa = "R";
                contato.codi_pessoa = relacionamento.codi_relacionamento;
                contato.sistema_municipio = relacionamento.sistema_municipio;
                contato.obse_contato = relacionamento.obse_relacionamento;
                // Mail and name are cut to 45 characters, presumably the contact columns' width.
                contato.mail_contato = relacionamento.mail_relacionamento.Trunca(45);
                contato.fone_primario = relacionamento.fone_primario;
                contato.fone_secundario = relacionamento.fone_secundario;
                contato.fone_celular = relacionamento.fone_celular;
                contato.ende_contato = relacionamento.ende_logradouro;
                contato.nome_pessoa_contato = relacionamento.nome_contato;
                contato.ende_bairro = relacionamento.ende_bairro;
                contato.ende_cep = relacionamento.ende_cep;
                contato.nome_contato = relacionamento.nome_razao_social.Trunca(45);
                contato.geral_contato_grupo = Contexto.geral_contato_grupo.First(p => p.nome_contato_grupo == "Relacionamentos");
                // A codi_contato of 0 means the contact was never stored, so it is added to the
                // context; an existing one is only updated.
                if (contato.codi_contato == 0)
                {
                    Contexto.geral_contato.AddObject(contato);
                }
                Contexto.SaveChanges();
                return true;
            }
            catch
            {
                // Any failure in the contact sync returns false.
                return false;
            }
        }

        /// <summary>
        /// Cancelling always proceeds.
        /// </summary>
        public bool AoCancelar()
        {
            return true;
        }

        /// <summary>
        /// The credit-limit field is editable only between this call and AlteracaoEncerrada.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            limiteAprazoTextBox.IsReadOnly = false;
            return true;
        }

        public void AlteracaoEncerrada()
        {
            limiteAprazoTextBox.IsReadOnly = true;
        }

        /// <summary>
        /// Any value other than "J" is treated as a physical person: the profession panel shows,
        /// notes are 620 wide, and the panels for consumption-only NF-e and granted credit are
        /// hidden. For legal persons notes widen to 1010, the NF-e panel shows, and granted credit
        /// follows its parameter.
        /// </summary>
        private void AtualizaVisibilidadeFisicaJuridica(geral_relacionamento relacionamentoAtual)
        {
            if (relacionamentoAtual.tipo_fisica_juridica != "J")
            {
                profissaoStackPanel.Visibility = Visibility.Visible;
                observacoesTextBox.Width = 620;
                nfeVendaSohConsumoStackPanel.Visibility =
                creditoOutorgadoStackPanel.Visibility = Visibility.Collapsed;
                // "UC".Contains is true for "U" and "C" (and for an empty string), which show the
                // spouse panel; other statuses such as the default "N" show filiation.
                filiacaoStackPanel.Visibility = "UC".Contains(relacionamentoAtual.esta_civil) ? Visibility.Collapsed : Visibility.Visible;
                conjugeStackPanel.Visibility = "UC".Contains(relacionamentoAtual.esta_civil) ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                conjugeStackPanel.Visibility =
                profissaoStackPanel.Visibility =
                filiacaoStackPanel.Visibility =
                conjugeStackPanel.Visibility = Visibility.Collapsed;
                observacoesTextBox.Width = 1010;
                nfeVendaSohConsumoStackPanel.Visibility = Visibility.Visible;
                creditoOutorgadoStackPanel.Visibility = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_MVA_MARGEM_DE_VALOR_AGREGADO_PARA_GERAR_CREDITO_OUTORGADO_SUBST_TRIB_SN) == "S"
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Opens the municipality search popup for the typed UF. Its choice is written into
        /// municipioComboBox, and the list is rebuilt afterwards for that UF.
        /// </summary>
        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The combo's display text must be one of the UfItem texts; anything else does
            // nothing.
            var sigla = ufComboBox.Text;
            if (sigla == null)
            {
                return;
            }
            //Se o idestado não está na lista cancela.
            if (new UfItem().ListaItens.All(p => p.texto != sigla))
            {
                return;
            }
            var tela = new Cadastro.TabelasBase.Municipios.ListaMunicipios(sigla);
            // These settings make the list behave as a picker that writes the selected
            // MunicipiosItem back into municipioComboBox.
            tela.ListaBaseTela.AbertaComoPopup = true;
            tela.ListaBaseTela.ComboBoxRetornoPesquisa = municipioComboBox;
            tela.ListaBaseTela.TipoComboBoxItem = typeof(MunicipiosItem);
            var popup = new Popup(tela, Window.GetWindow(this));
            popup.ShowDialog();
            // The selected value is read before ItemsSource is replaced and written back
            // afterwards, so the choice survives the new list.
            var idMunicipio = municipioComboBox.SelectedValue;
            municipioComboBox.ItemsSource = new MunicipiosItem(sigla).ListaItens;
            municipioComboBox.SelectedValue = idMunicipio;
        }

        /// <summary>
        /// Also called directly with null arguments after code sets the UF. The display text
        /// "EXTERIOR" sets codi_municipio to -1 and jumps to the mobile field. Any other UF reloads
        /// the municipality list and keeps the current selection.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (ufComboBox.SelectedValue == null)
            {
                return;
            }
            var sigla = ufComboBox.Text;
            if (sigla == "EXTERIOR")
            {
                ((geral_relacionamento)View.CurrentItem).codi_municipio = -1;
                foneCelularTextBox.Focus();
                return;
            }
            var idMunicipio = municipioComboBox.SelectedValue;
            municipioComboBox.ItemsSource = new MunicipiosItem(sigla).ListaItens;
            municipioComboBox.SelectedValue = idMunicipio;
            if (municipioComboBox == null)
            {
                KeyboardSimulator.KeyDown(Keys.Shift);
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                KeyboardSimulator.KeyUp(Keys.Shift);
            }
        }

        /// <summary>
        /// Copies the razão social into an empty nome fantasia, except when the system name is
        /// FARMS, where that field holds the farm name.
        /// </summary>
        private void razaoSocialTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var relacionamento = View.CurrentItem as geral_relacionamento;
            if (relacionamento == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(nomeFantasiaTextBox.Text) && Login.NomeSistema.Replace("-", "").ToUpper() != "FARMS")
            {
                relacionamento.nome_fantasia = razaoSocialTextBox.Text;
            }
        }

        /// <summary>
        /// Fires when the CEP binding writes to the item.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_relacionamento;
            // A CEP shorter than 8 characters, or a cleared one (null), is not looked up.
            if ((itemAtual.ende_cep ?? "").Length < 8)
            {
                return;
            }
            // The UF and municipality combos are enabled before the lookup, so they stay editable
            // if it returns nothing.
            var retornaPesquisa = PesquisaWeb.CEP(itemAtual.ende_cep);
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = true;
            if (retornaPesquisa == null)
            {
                return;
            }
            // Street and district are overwritten only with non-empty results, so a lookup without
            // them keeps what was typed.
            if (!string.IsNullOrEmpty(retornaPesquisa.Logradouro))
            {
                itemAtual.ende_logradouro = retornaPesquisa.Logradouro;
            }
            if (!string.IsNullOrEmpty(retornaPesquisa.Bairro))
            {
                itemAtual.ende_bairro = retornaPesquisa.Bairro;
            }
            // The UF is set first and the list reloaded, so the municipality code set next is
            // present in the list.
            ufComboBox.SelectedValue = retornaPesquisa.Municipio.esta_municipio;
            UfComboBox_OnLostFocus(null, null);
            itemAtual.codi_municipio = retornaPesquisa.Municipio.codi_municipio;
            municipioComboBox.SelectedValue = retornaPesquisa.Municipio.codi_municipio;
            // The combos lock only when the municipality was found, keeping the address consistent
            // with the lookup; otherwise they stay enabled for manual choice.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = (municipioComboBox.SelectedValue == null);
        }

        /// <summary>
        /// Returns true, after showing the other record, when another record with a different
        /// codi_relacionamento has the same digits-only CNPJ. Returns false when the field is empty
        /// or the type combo is not at index 1, the index that selects the PJ fields elsewhere in
        /// this class.
        /// </summary>
        private bool cnpjJaExiste()
        {
            var cnpjNoCampo = cnpjTextBox.Text.RemoveNaoNumeros();
            if (string.IsNullOrEmpty(cnpjNoCampo) || tipoFisicaJuridicaComboBox.SelectedIndex != 1)
            {
                return false;
            }
            var codigoRelacionamentoAtual = ((geral_relacionamento)View.CurrentItem).codi_relacionamento;
            if (Contexto.geral_relacionamento.Any(p => p.nume_cnpj == cnpjNoCampo && p.codi_relacionamento != codigoRelacionamentoAtual))
            {
                var r = Contexto.geral_relacionamento.First(p => p.nume_cnpj == cnpjNoCampo && p.codi_relacionamento != codigoRelacionamentoAtual);
                // "F" and "C" get their own labels; any other code, such as "CF", is shown as
                // client and supplier.
                var t = r.tipo_relacionamento == "F" ? "Fornecedor" : r.tipo_relacionamento == "C" ? "Cliente" : "Cliente & Fornecedor";
                MensagemAlerta.Exibe("Este CNPJ já está cadastrado para o " + t + "\n\n" + r.nome_razao_social + "\n" + r.nome_fantasia + "\nInscrição Estadual:" + r.nume_ie, CorFundo.CINZA);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same check as cnpjJaExiste for the CPF, but only '.', '-' and '_' are removed from the
        /// text, and it applies when the type combo is at index 0.
        /// </summary>
        private bool cpfJaExiste()
        {
            var cpfNoCampo = cpfTextBox.Text.Replace(".", "").Replace("-", "").Replace("_", "");
            if (string.IsNullOrEmpty(cpfNoCampo) || tipoFisicaJuridicaComboBox.SelectedIndex != 0)
            {
                return false;
            }
            var codigoRelacionamentoAtual = ((geral_relacionamento)View.CurrentItem).codi_relacionamento;
            if (Contexto.geral_relacionamento.Any(p => p.nume_cpf == cpfNoCampo && p.codi_relacionamento != codigoRelacionamentoAtual))
            {
                var r = Contexto.geral_relacionamento.First(p => p.nume_cpf == cpfNoCampo && p.codi_relacionamento != codigoRelacionamentoAtual);
                var t = r.tipo_relacionamento == "F" ? "Fornecedor" : r.tipo_relacionamento == "C" ? "Cliente" : "Cliente & Fornecedor";
                MensagemAlerta.Exibe("Este CPF já está cadastrado para o " + t + "\n\n" + r.nome_razao_social + "\n" + r.nome_fantasia + "\nInscrição Estadual:" + r.nume_ie, CorFundo.CINZA);
                return true;
            }
            return false;
        }

        //Verifica os dois campos de inscrição estadual e retorna TRUE se o valor de algum dos campos existe no banco de dados
        private bool inscricaoEstadualJaExiste()
        {
            // Uses the PF or PJ IE box depending on the type combo. Stored IEs are compared with
            // both the stripped form and the text as typed, so "12.345-6" matches records saved as
            // "123456" or as "12.345-6".
            var inscricaoNovaPf = inscricaoEstadualPfTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace("_", "");
            var inscricaoNovaPfNumerica = inscricaoEstadualPfTextBox.Text;
            if (tipoFisicaJuridicaComboBox.SelectedIndex == 1)
            {
                inscricaoNovaPf = inscricaoEstadualPjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace("_", "");
                inscricaoNovaPfNumerica = inscricaoEstadualPjTextBox.Text;
            }
            // Empty and exempt ("ISENT…") registrations are never reported as duplicates.
            if (string.IsNullOrEmpty(inscricaoNovaPf) || inscricaoNovaPf.Contains("ISENT"))
            {
                return false;
            }
            var codigoRelacionamentoAtual = ((geral_relacionamento)View.CurrentItem).codi_relacionamento;
            var relacionamento = Contexto.geral_relacionamento.FirstOrDefault(p => (p.nume_ie == inscricaoNovaPf || p.nume_ie == inscricaoNovaPfNumerica) && p.codi_relacionamento != codigoRelacionamentoAtual);
            if (relacionamento != null)
            {
                // ReSharper disable once StringLiteralTypo
                var t = relacionamento.tipo_relacionamento == "F" ? "Fornecedor" : relacionamento.tipo_relacionamento == "C" ? "Cliente" : "Cliente & Fornecedor";
                MensagemAlerta.Exibe("Esta INSCRIÇÃO ESTADUAL já está cadastrada para o " + t + "\n\n" + relacionamento.nome_razao_social + "\n" + relacionamento.nome_fantasia + "\nCNPJ:" + relacionamento.nume_cnpj + " / CPF:" + relacionamento.nume_cpf, CorFundo.VERMELHO);
                return true;
            }
            return false;
        }

        //Ensure que não possa digitar CNPJ e CPF ao mesmo tempo.
        private void cnpjTextBox_LostKeyBoardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Setting the type from whether CNPJ digits were typed keeps CNPJ and CPF exclusive. A
            // CNPJ clears the CPF and disables its box; an empty CNPJ makes the record physical.
            var relacionamentoAtual = View.CurrentItem as geral_relacionamento;
            var cnpjDigitado = cnpjTextBox.Text.RemoveNaoNumeros();
            relacionamentoAtual.tipo_fisica_juridica = string.IsNullOrEmpty(cnpjDigitado) ? "F" : "J";
            AtualizaVisibilidadeFisicaJuridica(relacionamentoAtual);
            if (string.IsNullOrEmpty(cnpjDigitado))
            {
                // Tabbing from an empty CNPJ to the razão social is redirected to the CPF box;
                // tabbing from a filled CNPJ into the disabled CPF box goes to razão social
                // instead.
                if (e.NewFocus == razaoSocialTextBox)
                {
                    cpfTextBox.IsEnabled = true;
                    cpfTextBox.Focus();
                }
            }
            else
            {
                relacionamentoAtual.nume_cpf = "";
                cpfTextBox.IsEnabled = false;
                if (e.NewFocus == cpfTextBox)
                {
                    razaoSocialTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// The CPF duplicate message appears only when focus moves on to the RG box; the result is
        /// not used.
        /// </summary>
        private void cpfTextBox_LostKeyboarFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus == nume_rgTextBox)
            {
                cpfJaExiste();
            }
        }

        /// <summary>
        /// Checks only when focus goes to another Titanium TextBox. A duplicate pulls focus back to
        /// the PJ IE box after the message.
        /// </summary>
        private void inscricaoEstaduaPj_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus is Titanium.Controles.TextBox)
            {
                var existe = inscricaoEstadualJaExiste();
                if (existe)
                {
                    inscricaoEstadualPjTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// Same as the PJ handler, but triggered by moving to a masked text box and returning to
        /// the PF IE box.
        /// </summary>
        private void inscricaoEstadualPf_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus is TextBoxMascarada)
            {
                var existe = inscricaoEstadualJaExiste();
                if (existe)
                {
                    inscricaoEstadualPfTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// Toggles the annotations panel in place of the address block. Both branches first hide
        /// references and profession and show the street and city/email rows. Opening shows the
        /// notes and hides the address data. Closing restores the address and the references
        /// button, and the profession panel follows dadosRelacionamentoFisica's visibility.
        /// </summary>
        private void AnotacoesButtonOnClick(object sender, RoutedEventArgs e)
        {
            referenciasButton.Visibility =
            referenciasStackPanel.Visibility =
            profissaoStackPanel.Visibility = Visibility.Collapsed;
            logradouroStackPanel.Visibility =
            cidadeEmailStackPanel.Visibility = Visibility.Visible;
            if (anotacoesStackPanel.Visibility == Visibility.Collapsed)
            {
                AnotacoesRelacionamentoButton.Titulo = "Oculta Anotações";
                anotacoesStackPanel.Visibility = Visibility.Visible;
                dadosEnderecoStackPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                dadosEnderecoStackPanel.Visibility =
                referenciasButton.Visibility = Visibility.Visible;
                profissaoStackPanel.Visibility = dadosRelacionamentoFisica.Visibility;
                anotacoesStackPanel.Visibility = Visibility.Collapsed;
                AnotacoesRelacionamentoButton.Titulo = "Mostra Anotações";
                observacoesTextBox.Focus();
            }
        }

        /// <summary>
        /// Recomputes the available limit from the two text boxes, not from the bound values; text
        /// that fails to parse counts as 0. For example, a limit of 1000 with 1200 used gives -200,
        /// shown in red. 0 is yellow and a positive value green.
        /// </summary>
        private void LimiteAprazoTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_relacionamento;
            var resultado1 = 0m;
            var resultado2 = 0m;
            decimal.TryParse(limiteAprazoTextBox.Text, out resultado1);
            decimal.TryParse(limiteUsadolTextBox.Text, out resultado2);
            itemAtual.limi_disponivel = resultado1 - resultado2;

            limiteDisponivelTextBox.Foreground = Brushes.Black;
            if (itemAtual.limi_disponivel == 0)
            {
                limiteDisponivelTextBox.Background = Brushes.Yellow;
            }
            else if (itemAtual.limi_disponivel < 0)
            {
                limiteDisponivelTextBox.Background = Brushes.Red;
            }
            else
            {
                limiteDisponivelTextBox.Background = Brushes.GreenYellow;
            }

            // The pre-paid field is coloured from the bound value: null or zero yellow, positive
            // green, negative red.
            if (itemAtual.limi_pre_pago.EstaNuloOuZero())
            {
                limitePrePagoTextBox.Background = Brushes.Yellow;
            }
            else if (itemAtual.limi_pre_pago > 0)
            {
                limitePrePagoTextBox.Background = Brushes.GreenYellow;
            }
            else if (itemAtual.limi_pre_pago < 0)
            {
                limitePrePagoTextBox.Background = Brushes.Red;
            }
        }

        /// <summary>
        /// Toggles the bank references panel with the street and city/email rows. Opening simulates
        /// a Next key press and then focuses the first bank combo; closing returns focus to the
        /// notes.
        /// </summary>
        private void ReferenciasButtonOnClick(object sender, RoutedEventArgs e)
        {
            if (referenciasStackPanel.Visibility == Visibility.Visible)
            {
                logradouroStackPanel.Visibility =
                cidadeEmailStackPanel.Visibility = Visibility.Visible;
                referenciasStackPanel.Visibility = Visibility.Collapsed;
                observacoesTextBox.Focus();
                return;
            }
            referenciasStackPanel.Visibility = Visibility.Visible;
            logradouroStackPanel.Visibility =
            cidadeEmailStackPanel.Visibility = Visibility.Collapsed;
            KeyboardSimulator.KeyPress(Keys.Next);
            codi_banco1ComboBox.Focus();
        }

        /// <summary>
        /// An empty mobile is pre-filled with the first two characters of the company's primary
        /// phone. Four simulated Right presses then move the caret past the mask prefix. A value
        /// left at those two characters is cleared on save.
        /// </summary>
        private void FoneCelularTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_relacionamento;
            if (string.IsNullOrEmpty(itemAtual.fone_celular))
            {
                var zeroTresZero = !string.IsNullOrEmpty(Login.EmpresaRegistrada.fone_primario) ? Login.EmpresaRegistrada.fone_primario.Substring(0, 2) : "";
                itemAtual.fone_celular = zeroTresZero;
            }
            for (var i = 0; i < 4; i++)
            {
                KeyboardSimulator.KeyPress(Keys.Right);
            }
        }

        private void FonePrimarioTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_relacionamento;
            // Values shorter than 3 characters are replaced by characters 1–2 of the mobile box
            // text, so a text starting "(65" gives "65".
            if (string.IsNullOrEmpty(itemAtual.fone_primario) || itemAtual.fone_primario.Length < 3)
            {
                itemAtual.fone_primario = foneCelularTextBox.Text.Substring(1, 2);
            }
            for (var i = 0; i < 4; i++)
            {
                KeyboardSimulator.KeyPress(Keys.Right);
            }
        }

        private void FoneSecundarioTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_relacionamento;
            if (string.IsNullOrEmpty(itemAtual.fone_secundario) || itemAtual.fone_secundario.Length < 3)
            {
                // Same as the primary phone, taking characters 1–2 from the primary phone box.
                itemAtual.fone_secundario = fonePrimarioTextBox.Text.Substring(1, 2);
            }
            for (var i = 0; i < 4; i++)
            {
                KeyboardSimulator.KeyPress(Keys.Right);
            }
        }

        /// <summary>
        /// Opens the software-selection dialog for the current record with the same context.
        /// </summary>
        private void LicencaSoftwareButtonOnClick(object sender, RoutedEventArgs e)
        {
            var relacionamento = View.CurrentItem as geral_relacionamento;
            var selecao = new SelecaoSoftware(Contexto, relacionamento);
            selecao.ShowDialog();
        }

        /// <summary>
        /// The combo can raise SelectionChanged before it is assigned or with nothing selected,
        /// hence the null checks. The spouse/filiation rule matches
        /// AtualizaVisibilidadeFisicaJuridica.
        /// </summary>
        private void estadoCivilComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (estadoCivilComboBox == null || estadoCivilComboBox.SelectedValue == null)
            {
                return;
            }
            filiacaoStackPanel.Visibility = "UC".Contains(estadoCivilComboBox.SelectedValue.ToString()) ? Visibility.Collapsed : Visibility.Visible;
            conjugeStackPanel.Visibility = "UC".Contains(estadoCivilComboBox.SelectedValue.ToString()) ? Visibility.Visible : Visibility.Collapsed;
        }

        private void tipoRelacionamentoComboBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The consumption-only NF-e flag can be edited only for types containing "C".
            nfeVendaSohConsumoCheckBox.IsEnabled = tipoRelacionamentoComboBox.SelectedValue.ToString().Contains("C");
        }

        /// <summary>
        /// On entering the razão social, a filled CNPJ may trigger a web lookup that fills the
        /// record, and the CPF is checked for duplicates. The person-type combo stays enabled only
        /// while both documents are empty.
        /// </summary>
        private void razaoSocialTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // A read-only field means the record is not being edited, so nothing is looked up.
            if (razaoSocialTextBox.IsReadOnly)
            {
                return;
            }
            profissaoStackPanel.Visibility = dadosRelacionamentoFisica.Visibility;
            var itemAtual = View.CurrentItem as geral_relacionamento;
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = true;
            if (!string.IsNullOrEmpty(cnpjTextBox.Text.RemoveNaoNumeros()))
            {
                // Looks up only for a new row, an empty razão social, or a visible CNAE panel with
                // no CNAE yet; this avoids overwriting an edited record.
                if (View.IsAddingNew || string.IsNullOrEmpty(razaoSocialTextBox.Text) || cnaeSimpStackPanel.Visibility == Visibility.Visible && string.IsNullOrEmpty(numeroCnaeTextBox.Text))
                {
                    var retornoPesquisa = PesquisaWeb.CNPJ(cnpjTextBox.Text);
                    if (retornoPesquisa != null)
                    {
                        if (!string.IsNullOrEmpty(retornoPesquisa.StatusErro))
                        {
                            // An error without "CNPJ" in its text is treated as a service or
                            // connection failure, and the user may retry: a simulated Return and
                            // focus back on the CNPJ box. Either answer ends the handler without
                            // filling anything.
                            if (!retornoPesquisa.StatusErro.Contains("CNPJ"))
                            {
                                if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", não foi possível pesquisar o CNPJ na Receita Federal. Isso ocorre por CONGESTIONAMENTO no serviço da Receita Federal ou falha na CONEXÃO de internet.\nQuer tentar novamente ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                                {
                                    KeyboardSimulator.KeyPress(Keys.Return);
                                    cnpjTextBox.Focus();
                                }
                                return;
                            }
                            // An error mentioning the CNPJ is shown, the razão social is cleared
                            // and focus returns to the CNPJ box.
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", " + retornoPesquisa.StatusErro, CorFundo.VERMELHO);
                            razaoSocialTextBox.Text = "";
                            cnpjTextBox.Focus();
                            return;
                        }
                        // Lookup values overwrite the record. Texts are cut to 60, 60, 75, 5, 20,
                        // 45 and 45 characters, and the CEP keeps only digits.
                        itemAtual.nome_razao_social = retornoPesquisa.RazaoSocial.Trunca(60);
                        itemAtual.nome_fantasia = retornoPesquisa.NomeFantasia.Trunca(60);
                        itemAtual.ende_logradouro = retornoPesquisa.Logradouro.Trunca(75);
                        itemAtual.ende_nume = retornoPesquisa.Numero.Trunca(5);
                        itemAtual.ende_complemento = retornoPesquisa.Complemento.Trunca(20);
                        itemAtual.ende_bairro = retornoPesquisa.Bairro.Trunca(45);
                        itemAtual.ende_cep = retornoPesquisa.Cep.RemoveNaoNumeros();
                        itemAtual.data_nascimento = retornoPesquisa.Abertura;
                        itemAtual.mail_relacionamento = retornoPesquisa.Email.Trunca(45);
                        itemAtual.fone_celular = retornoPesquisa.TelefoneCelular;
                        itemAtual.fone_primario = retornoPesquisa.TelefoneFixo;
                        // The UF is set and the list reloaded before the municipality code is
                        // assigned, like the CEP handler.
                        if (retornoPesquisa.Municipio != null)
                        {
                            ufComboBox.SelectedValue = retornoPesquisa.Municipio.esta_municipio;
                            UfComboBox_OnLostFocus(null, null);
                            itemAtual.codi_municipio = retornoPesquisa.Municipio.codi_municipio;
                        }
                        ufComboBox.IsEnabled = municipioComboBox.IsEnabled = (municipioComboBox.SelectedValue == null);
                        //inclui o cnae se o cliente não tiver cadastrado
                        if (itemAtual.codi_cnae == 0 && !string.IsNullOrEmpty(retornoPesquisa.Cnae))
                        {
                            // A CNAE is filled only when the record has none. The table is
                            // searched both as returned and left-padded with zeros to 7 digits, so
                            // "123456" also matches "0123456".
                            var cnaeComZero = retornoPesquisa.Cnae.PadLeft(7, '0');
                            var tabelaCnae = Contexto.fiscal_cnae.FirstOrDefault(p => p.nume_cnae == retornoPesquisa.Cnae || p.nume_cnae == cnaeComZero);
                            if (tabelaCnae != null)
                            {
                                itemAtual.codi_cnae = tabelaCnae.codi_cnae;
                            }
                        }
                    }
                    // A duplicate CNPJ asks whether to go on; "no" sends focus back to the CNPJ
                    // box. Otherwise focus jumps to nome fantasia on FARMS or to the relationship
                    // type elsewhere.
                    var mensagem = "Continua o Cadastro desse CNPJ ?";
                    if (cnpjJaExiste() && MensagemAlerta.Pergunta(mensagem, CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                    {
                        cnpjTextBox.Focus();
                    }
                    else if (Login.NomeSistema.Replace("-", "").ToUpper() == "FARMS")
                    {
                        nomeFantasiaTextBox.Focus();
                    }
                    else
                    {
                        tipoRelacionamentoComboBox.Focus();
                    }
                }
            }
            if (!string.IsNullOrEmpty(cpfTextBox.Text.RemoveNaoNumeros()))
            {
                if (cpfJaExiste())
                {
                    var mensagem = "Continua o Cadastro desse CPF ?";
                    if (MensagemAlerta.Pergunta(mensagem, CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                    {
                        cpfTextBox.Focus();
                    }
                }
            }
            // The person type can only be changed while neither CNPJ nor CPF has digits.
            tipoFisicaJuridicaComboBox.IsEnabled = string.IsNullOrEmpty(cnpjTextBox.Text.RemoveNaoNumeros()) && string.IsNullOrEmpty(cpfTextBox.Text.RemoveNaoNumeros());
        }

        /// <summary>
        /// Keeps the layout in step with the UF. The text "EXTERIOR" sets the foreign code -1,
        /// shows the country panel instead of the municipality and narrows the e-mail box to 210;
        /// any other UF restores 515.
        /// </summary>
        private void UfComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ufComboBox == null || ufComboBox.SelectedIndex < 0)
            {
                return;
            }
            if ((ufComboBox.SelectedItem as ItemCaixaCombinacao).texto == "EXTERIOR")
            {
                ((geral_relacionamento)View.CurrentItem).codi_municipio = -1;
                paisExteriorStackPanel.Visibility = Visibility.Visible;
                municipioStackPanel.Visibility = Visibility.Collapsed;
                emailRelacionamentoTextBox.Width = 210;
            }
            else
            {
                paisExteriorStackPanel.Visibility = Visibility.Collapsed;
                municipioStackPanel.Visibility = Visibility.Visible;
                emailRelacionamentoTextBox.Width = 515;
            }
        }

        /// <summary>
        /// Leaving the active checkbox for a button sends focus to the relationship-type combo
        /// instead.
        /// </summary>
        private void AtivoCheckBox_OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus is TitaniumButton)
            {
                tipoRelacionamentoComboBox.Focus();
            }
        }

        /// <summary>
        /// The note is created only when the dialog raises SelectionSucesso. The user name is cut
        /// to 20 characters.
        /// </summary>
        private void IncluirAnotacaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var selecao = new SelecaoAnotacaoRelacionamento
            {
                Owner = Window.GetWindow(this)
            };
            selecao.SelecaoSucesso += (b, c) =>
            {
                var anotacao = new geral_relacionamento_anotacao_item();
                anotacao.data_hora_anotacao = DateTime.Now;
                anotacao.desc_anotacao = selecao.anotacaoTextBox.Text;
                anotacao.nome_usuario = Login.UsuarioRegistrado.nome_usuario.Trunca(20);
                ((geral_relacionamento)View.CurrentItem).geral_relacionamento_anotacao_item.Add(anotacao);
                // An existing record saves the note at once; on a new row it is saved together
                // with the record.
                if (!View.IsAddingNew)
                {
                    Contexto.SaveChanges();
                }
            };
            selecao.ShowDialog();
        }

        /// <summary>
        /// Insert or numpad plus in the notes grid adds a note; marking the key handled keeps the
        /// grid from acting on it.
        /// </summary>
        private void RelacionamentoAnotacaoDataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Insert || e.Key == Key.Add)
            {
                e.Handled = true;
                IncluirAnotacaoButton_OnClick(null, null);
            }
        }

        private void AtivoCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            if (View.CurrentItem == null)
            {
                return;
            }
            var relacionamento = View.CurrentItem as geral_relacionamento;
            if (relacionamento == null)
            {
                return;
            }
            // A note is written only while the parent's save button is visible and the bound flag
            // is already true; not when the binding first checks the box, before the grid is
            // inside DetalheBase.
            if (relacionamento.geral_relacionamento_anotacao_item == null || !relacionamento.stat_ativo || TreeHelper.TryFindParent<DetalheBase>(this)?.gravarButton.Visibility != Visibility.Visible)
            {
                return;
            }
            // A record that already has notes is logged as a manual reactivation; one with none is
            // logged as its registration.
            var reativacao = relacionamento.geral_relacionamento_anotacao_item.Any() ? "REATIVAÇÃO MANUAL DE CLIENTE" : "CADASTRAMENTO DO CLIENTE";
            relacionamento.geral_relacionamento_anotacao_item.Add(new geral_relacionamento_anotacao_item { data_hora_anotacao = DateTime.Now, desc_anotacao = reativacao, nome_usuario = Login.UsuarioRegistrado.nome_usuario.Trunca(20) });
        }

        /// <summary>
        /// Logs a manual deactivation only when the bound flag is already false and the host's save
        /// button is visible.
        /// </summary>
        private void AtivoCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            var relacionamento = View.CurrentItem as geral_relacionamento;
            if (relacionamento == null)
            {
                return;
            }
            if (relacionamento.stat_ativo || TreeHelper.TryFindParent<DetalheBase>(this)?.gravarButton.Visibility != Visibility.Visible)
            {
                return;
            }
            relacionamento.geral_relacionamento_anotacao_item.Add(new geral_relacionamento_anotacao_item { data_hora_anotacao = DateTime.Now, desc_anotacao = "INATIVAÇÃO MANUAL DE CLIENTE", nome_usuario = Login.UsuarioRegistrado.nome_usuario.Trunca(20) });
        }

        /// <summary>
        /// Opens the cost-centre list as a picker that writes its choice into
        /// centroDeCustosComboBox.
        /// </summary>
        private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var tela = new Cadastro.CentroDeCustos.ListaCentroDeCustos();
            tela.ListaBaseTela.AbertaComoPopup = true;
            tela.ListaBaseTela.ComboBoxRetornoPesquisa = centroDeCustosComboBox;
            tela.ListaBaseTela.TipoComboBoxItem = typeof(CentroDeCustosItem);
            var popup = new Popup(tela, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void cnaePesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var tela = new Cadastro.TabelasBase.Cnae.ListaCnae();
            tela.ListaBaseTela.AbertaComoPopup = true;
            // The picked row's nume_cnae value is written into the CNAE text box.
            tela.ListaBaseTela.TextBoxRetornoPesquisa = numeroCnaeTextBox;
            tela.ListaBaseTela.NomeCampoRetornoPesquisa = "nume_cnae";
            var popup = new Popup(tela, Window.GetWindow(this));
            popup.ShowDialog();
        }
    }
}
