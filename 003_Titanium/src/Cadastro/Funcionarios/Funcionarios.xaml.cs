/*
 * Edits one employee (geral_funcionario) record at a time: every handler reads and writes
 * View.CurrentItem, the current item of the default collection view over the context's employee
 * set, and queries the same TitaniumEntidades context for municipalities, departments, cost
 * centers, users and salespeople. Company parameters read on load decide which optional panels
 * show, and the full-record panel's visibility then gates CPF/PIS checks, storing the sex and the
 * CEP lookup. AntesDeGravar returns false to veto a save after checking CPF, dates and status, and
 * mirrors leaving data onto the linked system user. DepoisDeGravar then creates, relinks or
 * deletes the matching salesperson row according to stat_conta_comissao, and lookup buttons open
 * list screens as modal popups that write their pick back into a named combo box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Cadastro.DepartamentoSetor;
using Titanium.Cadastro.TabelasBase.Cargos;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;
using ComboBox = Titanium.Controles.ComboBox;
using TextBox = Titanium.Controles.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using Titanium.Ambiente.Usuarios;

namespace Titanium.Cadastro.Funcionarios
{
    /// <summary>
    ///     Interaction logic for Funcionarios.xaml
    /// </summary>
    public partial class GridDetalheFuncionarios : UserControl, IDetalheGrid
    {
        #region Contrutor
        /// <summary>
        /// Collection view whose CurrentItem is the employee being shown or edited; AddNew on it
        /// creates new records, so handlers read the record through it each time rather than
        /// keeping their own reference.
        /// </summary>
        private BindingListCollectionView View;
        /// <summary>
        /// Context shared with the host; the lookups below and the SaveChanges calls in
        /// DepoisDeGravar go through it, and SaveChanges persists every change pending in it.
        /// </summary>
        private TitaniumEntidades Contexto;
        public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_FuncionariosTL; } }
        public List<string> ErrosValidacao { get; set; }
        /// <summary>
        /// Field that receives focus when a new record starts and after a UF other than "EXTERIOR"
        /// is chosen.
        /// </summary>
        public UIElement PrimeiroCampo => nomeTextBox;
        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;

        /// <summary>
        /// DataContext is set before InitializeComponent so the XAML bindings resolve against the
        /// employee set as they are created; the view is then taken from that same DataContext.
        /// </summary>
        public GridDetalheFuncionarios(TitaniumEntidades contexto)
        {
            DataContext = contexto.geral_funcionario;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            // The cast needs the default view to be a BindingListCollectionView, which WPF creates
            // for sources implementing IBindingList or IListSource; any other source type makes it
            // throw InvalidCastException.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
        }
        #endregion Construtor

        #region Eventos

        /// <summary>
        /// The estetica parameter is checked before the pet/vet one, so when both are "S" the label
        /// reads "Esteticista/Fisio?"; only when neither is "S" is the clinical-attendant panel
        /// collapsed.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_ESTETICA_E_DEPILACAO_SN) == "S")
            {
                atendClinicoStackPanel.Visibility = Visibility.Visible;
                atendClinicoLabel.Content = "Esteticista/Fisio?";
            }
            else if (Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_PET_OU_VET_SN) == "S")
            {
                atendClinicoStackPanel.Visibility = Visibility.Visible;
                atendClinicoLabel.Content = "Atendente Pet/Vet?";
            }
            else { atendClinicoStackPanel.Visibility = Visibility.Collapsed; }

            // This panel's visibility also decides whether DepoisDeGravar touches salespeople at
            // all.
            contaCorrenteComissaoStackPanel.Visibility = Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada,
                Parametros.E_UTILIZA_CONTA_CORRENTE_DE_COMISSAO_VENDEDORES_E_REPRESENTANTES_SN) == "S"
                    ? Visibility.Visible
                    : Visibility.Collapsed;

            // The full-record panel's visibility is reused as a switch by the CPF/PIS validation,
            // the CEP lookup and the UF derivation below.
            fichaCadastralStackPanel.Visibility = ListaFuncionarios.UtilizaFichaCompletaDeFuncionario
                                                      ? Visibility.Visible
                                                      : Visibility.Collapsed;
            // The selected user is saved before ItemsSource is replaced and put back afterwards,
            // because swapping the list clears the selection; the municipality combo uses the same
            // save, swap and restore steps.
            var usuarioSelecionado = usuarioComboBox.SelectedValue;
            var listaUsuario = new UsuarioItem().ListaItens;
            // Index 0 puts the "Não informado" entry first, ahead of the system users.
            listaUsuario.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado"));
            usuarioComboBox.ItemsSource = listaUsuario;
            usuarioComboBox.SelectedValue = usuarioSelecionado;

            if (Login.AtividadePostoCombustivel) { vendedorFrentistaLabel.Content = "Operador de Caixa/Frentista?"; }

            var itemAtual = View.CurrentItem as geral_funcionario;

            // The sex radios have no binding: they show sexo_masc_fem here and AntesDeGravar
            // stores the checked one.
            sexoMasRadioButton.IsChecked = itemAtual?.sexo_masc_fem == "M";
            sexoFemRadioButton.IsChecked = itemAtual?.sexo_masc_fem == "F";

            // With the full record shown and a non-zero municipality, the UF is derived from the
            // municipality row and UfComboBox_OnLostFocus is invoked directly to load that UF's
            // municipality list so the bound municipality can display.
            if ((fichaCadastralStackPanel.Visibility == Visibility.Visible) && !GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_municipio))
            {
                var uf = Contexto.sistema_municipio.FirstOrDefault(p => p.codi_municipio == itemAtual.codi_municipio);
                if (uf != null)
                {
                    ufComboBox.SelectedValue = uf.esta_municipio;
                    UfComboBox_OnLostFocus(null, null);
                }
            }

            // Called with null arguments to fill the contaOperacional list and cost-center label
            // for the record shown at load.
            departamentoSetorComboBox_SourceUpdated(null, null);
        }

        /// <summary>
        /// AddNew both creates the record and makes it the view's current item, so the defaults
        /// below land on the record the form is bound to.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var itemNovo = (geral_funcionario)View.AddNew();
            itemNovo.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            itemNovo.codi_veiculo_maquina = -1;
            itemNovo.obse_funcionario = "";
            itemNovo.stat_vendedor = false;
            itemNovo.sala_fixo = 0;
            itemNovo.codi_usuario = 0;
            itemNovo.stat_funcionario = "A";

            // Whenever the first field's visibility changes, focus moves to it, so the name field
            // is ready once the panel becomes visible.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
            // Only displays the next code: the largest existing codi_funcionario plus one, or 1
            // when the table is empty thanks to DefaultIfEmpty((short)0); e.g. codes 3, 7 and 12
            // give 13. Nothing here writes it into the record.
            codigoFuncionarioLabel.Content = Contexto.geral_funcionario.Select(p => p.codi_funcionario).DefaultIfEmpty((short)0).Max() + 1;
        }

        /// <summary>
        /// Checks run in order and the first failure shows a message, focuses the offending field
        /// and returns false; past the reactivation question nothing returns false, and the
        /// remaining steps only stamp or clear leaving data.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as geral_funcionario;
            if (fichaCadastralStackPanel.Visibility == Visibility.Visible)
            {
                // Mask characters are stripped so the validator sees digits only, e.g.
                // "111.222.333-44" becomes "11122233344"; a blank or invalid CPF both block the
                // save.
                var cpfMascara = (cpfTextBox).Text.Replace(".", "").Replace("-", "").Replace("_", "");

                if (string.IsNullOrEmpty(cpfMascara) ||
                    new ValidaCPF().Validate(cpfMascara, System.Globalization.CultureInfo.CurrentCulture) !=
                    ValidationResult.ValidResult)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O nº de um CPF VÁLIDO é obrigatório.");
                    cpfTextBox.Focus();
                    return false;
                }

                var pisMascara = numeroPisTextBox.Text.Replace(".", "").Replace("-", "").Replace("_", "");

                if (new ValidaPIS()
                        .Validate(pisMascara, System.Globalization.CultureInfo.CurrentCulture)
                    != ValidationResult.ValidResult)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nº do PIS inválido.");
                    numeroPisTextBox.Focus();
                    return false;
                }

                // The radios are not bound, so this is the only place the chosen sex reaches the
                // record; with neither checked, sexo_masc_fem keeps its previous value.
                if (sexoMasRadioButton.IsChecked == true) itemAtual.sexo_masc_fem = "M";
                else if (sexoFemRadioButton.IsChecked == true) itemAtual.sexo_masc_fem = "F";
            }
            // Runs whether or not the full record is shown and uses the bound nume_cpf: another
            // record (different codi_funcionario) with the same CPF in the same company whose
            // status is not "D" blocks the save; a match with status "D" or in another company
            // does not.
            var usuarioJaExiste = Contexto.geral_funcionario
                .FirstOrDefault(p => p.nume_cpf == itemAtual.nume_cpf &&
                    p.codi_funcionario != itemAtual.codi_funcionario &&
                    p.codi_empresa == itemAtual.codi_empresa && p.stat_funcionario != "D");

            if (usuarioJaExiste != null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                    ", este CPF já está cadastrado para o Funcionário" +
                    "\n\n" + usuarioJaExiste.nome_funcionario +
                    "\n\nE esse funcionário não está DESLIGADO dessa Empresa.", CorFundo.VERMELHO);
                cpfTextBox.Focus();
                return false;
            }

            // The upper bound for data_admissao is the last day of next month: the first of the
            // current month, plus two months, minus one day, so any day in March gives 30 April.
            // The string "01/MM/yyyy" is parsed with the current culture, which therefore must
            // read the day first.
            var dataLimiteAdmissao = Convert.ToDateTime("01/" + DateTime.Now.ToString("MM/yyyy")).AddMonths(2).AddDays(-1);
            if (itemAtual.data_admissao > dataLimiteAdmissao)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data Limite para Admissão:" + dataLimiteAdmissao.ToShortDateString());
                dataAdmissaoTextBox.Focus();
                return false;
            }

            // A leaving date counts only when it has a value other than DateTime.MinValue; equal
            // dates pass, and only a leaving date strictly before admission fails.
            if ((itemAtual.data_saida.HasValue && (itemAtual.data_saida != DateTime.MinValue))
            && (itemAtual.data_saida < itemAtual.data_admissao))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data de DEMISSÃO ANTERIOR à data de ADMISSÃO !");
                dataSaidaTextBox.Focus();
                return false;
            }

            if (itemAtual.stat_funcionario == "D" && GerenciadorObjetos.EstaNullOuMinValue(itemAtual.data_saida))
            { /*se o funcionario foi desligado e a data de demissão do colaborador esta em branco*/
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a data de DESLIGAMENTO não foi informada !");
                dataSaidaTextBox.Focus();
                return false;
            }

            // A leaving date on a record whose status is not "D": status "A" is treated as a
            // reactivation and, if the user agrees, data_saida is cleared; any other status is
            // refused.
            if (itemAtual.stat_funcionario != "D" && !GerenciadorObjetos.EstaNullOuMinValue(itemAtual.data_saida))
            {
                if (itemAtual.stat_funcionario == "A")
                {
                    if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", O Funcionário estava DESLIGADO. Deseja REATIVÁ-LO ?",
                        CorFundo.LARANJA) == BotaoSelecao.NAO) { return false; }
                    // Clearing data_saida here sends the record into the clearing branch below, so
                    // a reactivated employee and its linked user both lose their leaving stamp in
                    // the same pass.
                    itemAtual.data_saida = null;
                }
                else
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Foi informada a data de DESLIGAMENTO mas, o Status do Funcionário NÃO ESTÁ 'DESLIGADO' !");
                    dataSaidaTextBox.Focus();
                    return false;
                }
            }

            // Resolved once for both branches below; null when codi_usuario matches no system
            // user, in which case only the employee is updated.
            var usuarioAtualRelacionado = Contexto.sistema_usuario.FirstOrDefault(p => p.codi_usuario == itemAtual.codi_usuario);

            if (!GerenciadorObjetos.EstaNullOuMinValue(itemAtual.data_saida))
            {
                // The leaving stamp (today and the current user) is set only the first time; later
                // saves of an already dismissed employee keep the original date and user.
                if (GerenciadorObjetos.EstaNullOuMinValue(itemAtual.data_desligamento))
                {
                    itemAtual.data_desligamento = DateTime.Today;
                    itemAtual.codi_usuario_desligamento = Login.UsuarioRegistrado.codi_usuario;
                }

                if (usuarioAtualRelacionado != null)
                {
                    // The linked user is stamped only when no other employee sharing that
                    // codi_usuario is still without a leaving date, so a user tied to two
                    // employees stays active while either remains employed.
                    if (!Contexto.geral_funcionario.Any(p => (p.codi_usuario == itemAtual.codi_usuario) && (p.codi_funcionario != itemAtual.codi_funcionario)
                        && (p.data_saida == null || p.data_saida == DateTime.MinValue)))
                    {
                        usuarioAtualRelacionado.data_desligamento = itemAtual.data_desligamento;
                        usuarioAtualRelacionado.codi_usuario_desligamento = itemAtual.codi_usuario_desligamento;
                    }
                }
            }
            else if (GerenciadorObjetos.EstaNullOuMinValue(itemAtual.data_saida))
            {
                // Without a leaving date the employee's stamp is reset to null and 0, and the
                // linked user is reset too, regardless of other employees sharing it.
                itemAtual.data_desligamento = null;
                itemAtual.codi_usuario_desligamento = 0;

                if (usuarioAtualRelacionado != null)
                {
                    usuarioAtualRelacionado.data_desligamento = null;
                    usuarioAtualRelacionado.codi_usuario_desligamento = 0;
                }
            }

            return true;
        }

        /// <summary>
        /// Does nothing unless the commission-account panel is visible. With stat_conta_comissao
        /// set, a salesperson is matched by codi_funcionario or by nome_razao_social equal to the
        /// employee's name, so one created earlier under the same name is relinked instead of
        /// duplicated.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            if (contaCorrenteComissaoStackPanel.Visibility != Visibility.Visible) return true;
            var itemAtual = View.CurrentItem as geral_funcionario;

            if (itemAtual.stat_conta_comissao)
            {
                var vendedor = Contexto.geral_vendedor_representante
                    .FirstOrDefault(p => p.codi_funcionario == itemAtual.codi_funcionario ||
                                         p.nome_razao_social == itemAtual.nome_funcionario);
                if (vendedor == null)
                {
                    // New salesperson defaults: tipo_fisica_juridica "F",
                    // tipo_vendedor_representante "V", commission 0, active; the municipality
                    // falls back to the company's when the employee's is null or zero.
                    Contexto.geral_vendedor_representante.AddObject(new geral_vendedor_representante
                    {
                        codi_empresa = itemAtual.codi_empresa,
                        codi_funcionario = itemAtual.codi_funcionario,
                        codi_municipio = (GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_municipio)
                                    ? Login.EmpresaRegistrada.codi_municipio : itemAtual.codi_municipio),
                        nome_razao_social = itemAtual.nome_funcionario,
                        nome_fantasia = itemAtual.nome_funcionario,
                        perc_comissao = 0,
                        tipo_fisica_juridica = "F",
                        tipo_vendedor_representante = "V",
                        stat_vendedor = true
                    });
                }
                else { vendedor.codi_funcionario = itemAtual.codi_funcionario; }

                // Saved here through the shared context, so the salesperson change is persisted by
                // this call.
                Contexto.SaveChanges();
            }
            else if (!itemAtual.stat_conta_comissao)
            {
                // Unlike the creation branch, removal matches by codi_funcionario only, and
                // deletion happens only when GerenciadorExclusao.SolicitarExclusao returns an
                // empty string; otherwise the salesperson row stays.
                var vendedor = Contexto.geral_vendedor_representante
                    .FirstOrDefault(p => p.codi_funcionario == itemAtual.codi_funcionario);
                if (vendedor != null && GerenciadorExclusao.SolicitarExclusao(vendedor) == "")
                {
                    Contexto.geral_vendedor_representante.DeleteObject(vendedor);
                    Contexto.SaveChanges();
                }
            }

            return true;
        }

        public bool AoCancelar() { return true; }

        public bool AoAlterarOuIncluir() { return true; }
        public void AlteracaoEncerrada() { }

        private void cargoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The popup writes the chosen cargo back into cargoComboBox, building the entry as a
            // CargosItem; ShowDialog blocks until the list closes.
            var lista = new ListaCargos {ListaBaseTela = {AbertaComoPopup = true, ComboBoxRetornoPesquisa = cargoComboBox, TipoComboBoxItem = typeof(CargosItem)}};
            var janelaPopup = new Popup(lista, Window.GetWindow(this));
            janelaPopup.ShowDialog();
        }

        private void usuarioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaUsuarios { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = usuarioComboBox, TipoComboBoxItem = typeof(UsuarioItem) } };
            var janelaPopup = new Popup(lista, Window.GetWindow(this));
            janelaPopup.ShowDialog();
        }

        /// <summary>
        /// Leaving the CPF box toward cancel, name or status skips the check so the user can back
        /// out; otherwise a true result from cpfJaExiste sends a simulated Up key press through
        /// KeyboardSimulator.
        /// </summary>
        private void cpfTextBox_LostKeyboarFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if ((cpfTextBox).IsReadOnly) return;
            if (e.NewFocus == TreeHelper.TryFindParent<DetalheBase>(this).cancelarButton || e.NewFocus == nomeTextBox ||
                e.NewFocus == statusFuncionarioComboBox) { return; }
            if (cpfJaExiste()) { KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Up); }
        }

        /// <summary>
        /// Returns true when the typed CPF must not be kept: blank, or already used by another
        /// employee under the rules below. Returns false when the CPF is free or when the user
        /// accepts reusing an earlier record, in which case personal data is copied into the
        /// current one.
        /// </summary>
        private bool cpfJaExiste()
        {
            // Spaces are removed here as well as the mask characters, e.g. "111.222.333-44 "
            // becomes "11122233344".
            var cpfAtual = (cpfTextBox).Text.Replace(".", "").Replace("-", "").Replace("_", "").Replace(" ", "");

            if (string.IsNullOrEmpty(cpfAtual))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O nº do CPF deve ser preenchido corretamente.", CorFundo.VERMELHO);
                return true;
            }
            var itemAtual = View.CurrentItem as geral_funcionario;

            var codigoFuncionario = itemAtual.codi_funcionario;
            // This first search spans all companies and statuses; any match leads into the rules
            // below, and First then fetches a matching record for the message and the copy.
            if (Contexto.geral_funcionario.Any(p => p.nume_cpf == cpfAtual && p.codi_funcionario != codigoFuncionario))
            {
                var funcionarioJaExiste =
                   Contexto.geral_funcionario
                        .First(p => p.nume_cpf == cpfAtual && p.codi_funcionario != codigoFuncionario);

                var mensagemJaExiste = "Este CPF já está cadastrado para o Funcionário"
                        + "\n\n" + funcionarioJaExiste.nome_funcionario;

                // Editing a saved employee (code above zero) blocks on any other employee with
                // this CPF; only a new record goes on to the company and status test.
                if (codigoFuncionario > 0)
                {
                    MensagemAlerta.Exibe(mensagemJaExiste, CorFundo.VERMELHO);
                    return true;
                }

                // Same rule as the duplicate check in AntesDeGravar: an employee of this company
                // whose status is not "D" blocks.
                var usuarioJaExisteEmpresa =
                    Contexto.geral_funcionario
                        .FirstOrDefault(
                            p => p.nume_cpf == cpfAtual && p.codi_funcionario != codigoFuncionario &&
                                p.codi_empresa == itemAtual.codi_empresa && p.stat_funcionario != "D");

                if (usuarioJaExisteEmpresa != null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este CPF já está cadastrado para o Funcionário" +
                        "\n\n" + usuarioJaExisteEmpresa.nome_funcionario +
                        "\n\nE esse funcionário não está DESLIGADO dessa Empresa.", CorFundo.VERMELHO);
                    return true;
                }

                // When the only matches are dismissed or in other companies, the user may register
                // the person again; answering no keeps the CPF refused.
                if (MensagemAlerta.Pergunta(mensagemJaExiste + "\n\nDeseja cadastrar esse funcionário NOVAMENTE com um novo Vínculo ?") == BotaoSelecao.NAO) { return true; }

                // Copies personal, document, address and contact fields from the match found
                // above, so the new bond starts with the person's existing data; company, status,
                // dates and job fields are not copied.
                itemAtual.codi_municipio = funcionarioJaExiste.codi_municipio;
                itemAtual.codi_nacionalidade = funcionarioJaExiste.codi_nacionalidade;
                itemAtual.ctps_emissao = funcionarioJaExiste.ctps_emissao;
                itemAtual.ctps_numero = funcionarioJaExiste.ctps_numero;
                itemAtual.ctps_serie = funcionarioJaExiste.ctps_serie;
                itemAtual.ctps_uf = funcionarioJaExiste.ctps_uf;
                itemAtual.data_nascimento = funcionarioJaExiste.data_nascimento;
                itemAtual.data_chegada_brasil = funcionarioJaExiste.data_chegada_brasil;
                itemAtual.ende_bairro = funcionarioJaExiste.ende_bairro;
                itemAtual.ende_cep = funcionarioJaExiste.ende_cep;
                itemAtual.ende_complemento = funcionarioJaExiste.ende_complemento;
                itemAtual.ende_logradouro = funcionarioJaExiste.ende_logradouro;
                itemAtual.ende_nume = funcionarioJaExiste.ende_nume;
                itemAtual.esta_civil = funcionarioJaExiste.esta_civil;
                itemAtual.fone_primario = funcionarioJaExiste.fone_primario;
                itemAtual.fone_secundario = funcionarioJaExiste.fone_secundario;
                itemAtual.fone_celular = funcionarioJaExiste.fone_celular;
                itemAtual.grau_instrucao = funcionarioJaExiste.grau_instrucao;
                itemAtual.mail_funcionario = funcionarioJaExiste.mail_funcionario;
                itemAtual.nome_funcionario = funcionarioJaExiste.nome_funcionario;
                itemAtual.nome_mae = funcionarioJaExiste.nome_mae;
                itemAtual.nome_pai = funcionarioJaExiste.nome_pai;
                itemAtual.nume_cnh = funcionarioJaExiste.nume_cnh;
                itemAtual.nume_pis = funcionarioJaExiste.nume_pis;
                itemAtual.nume_reservista = funcionarioJaExiste.nume_reservista;
                itemAtual.nume_rg = funcionarioJaExiste.nume_rg;
                itemAtual.sexo_masc_fem = funcionarioJaExiste.sexo_masc_fem;
                itemAtual.vali_cnh = funcionarioJaExiste.vali_cnh;
            }

            return false;
        }

        /// <summary>
        /// Runs when the CEP binding pushes a value, and only with the full record shown. The UF
        /// and municipality combos are disabled when the web lookup returns an address and enabled
        /// for manual entry when it returns null.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (fichaCadastralStackPanel.Visibility != Visibility.Visible) return;
            var itemAtual = View.CurrentItem as geral_funcionario;

            var cepPesquisaWeb = PesquisaWeb.CEP(itemAtual.ende_cep);

            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = cepPesquisaWeb == null;

            if (cepPesquisaWeb == null) return;

            itemAtual.ende_logradouro = cepPesquisaWeb.Logradouro;
            itemAtual.ende_bairro = cepPesquisaWeb.Bairro;
            // The UF is set and its list reloaded before the municipality is selected, because the
            // combo can only select a value present in the list for that UF.
            ufComboBox.SelectedValue = cepPesquisaWeb.Municipio.esta_municipio;
            UfComboBox_OnLostFocus(null, null);
            itemAtual.codi_municipio = cepPesquisaWeb.Municipio.codi_municipio;
            municipioComboBox.SelectedValue = cepPesquisaWeb.Municipio.codi_municipio;
        }

        /// <summary>
        /// The popup opens only when the typed UF equals the text of some UfItem entry; the negated
        /// All is the same as Any with equality.
        /// </summary>
        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var ufSelecionado = ufComboBox.Text;
            if (ufSelecionado != null && !(new UfItem().ListaItens.All(p => p.texto != ufSelecionado)))
            {
                var lista = new ListaMunicipios(ufSelecionado)
                {
                    ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = municipioComboBox, TipoComboBoxItem = typeof(MunicipiosItem) }
                };
                var janelaPopup = new Popup(lista, Window.GetWindow(this));
                janelaPopup.ShowDialog();
                // After the popup the list is rebuilt for the UF, keeping the selection, so a
                // municipality chosen in the popup is found in the combo.
                var municipioSelecionado = municipioComboBox.SelectedValue;
                municipioComboBox.ItemsSource = new MunicipiosItem(ufSelecionado).ListaItens;
                municipioComboBox.SelectedValue = municipioSelecionado;
            }
        }

        /// <summary>
        /// Also called directly with null arguments from load, the CEP lookup and name focus. With
        /// no UF selected the municipality controls are hidden and municipioSemUfLabel shown
        /// instead.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (!(municipioComboBox == null))
            {
                if (ufComboBox.SelectedValue != null)
                {
                    var ufSelecionado = ufComboBox.Text;

                    // The "EXTERIOR" UF sets codi_municipio to -1, hides every municipality
                    // control and moves focus to the CEP; any other UF shows them and reloads that
                    // UF's municipalities.
                    if (ufSelecionado == "EXTERIOR")
                    {
                        (View.CurrentItem as geral_funcionario).codi_municipio = -1;
                        exteriorLabel.Visibility = Visibility.Visible;
                        municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
                        municipioSemUfLabel.Visibility = municipioLabel.Visibility = Visibility.Collapsed;
                        cepTextBox.Focus();
                    }
                    else
                    {
                        municipioSemUfLabel.Visibility = exteriorLabel.Visibility = Visibility.Collapsed;
                        municipioLabel.Visibility = municipioComboBox.Visibility =
                            municipioPesquisaButton.Visibility = Visibility.Visible;

                        var municipioSelecionado = municipioComboBox.SelectedValue;
                        municipioComboBox.ItemsSource = new MunicipiosItem(ufSelecionado).ListaItens;
                        municipioComboBox.SelectedValue = municipioSelecionado;

                        // Focus returns to the first field unless the municipality combo already
                        // holds it.
                        if (!municipioComboBox.IsFocused) PrimeiroCampo.Focus();
                    }
                }
                else
                {
                    municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
                    municipioSemUfLabel.Visibility = Visibility.Visible;
                    exteriorLabel.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void fonePrimarioTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_funcionario;
            // The default DDD is the first two characters of the company's primary phone, e.g.
            // "1133334444" gives "11"; an empty company phone gives "", and a value is written
            // only when the employee has no primary phone.
            var dddPadrao = (!string.IsNullOrEmpty(Login.EmpresaRegistrada.fone_primario) ? Login.EmpresaRegistrada.fone_primario.Substring(0, 2) : "");

            if (string.IsNullOrEmpty(itemAtual.fone_primario))
            {
                itemAtual.fone_primario = dddPadrao;
            }
        }

        private void foneSecundarioTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_funcionario;
            // Takes the two characters at index 1 and 2 of the displayed primary phone, e.g. "(11)
            // 3333-4444" gives "11"; the text must hold at least three characters for Substring.
            // The field is filled when empty or shorter than three characters.
            var dddAtual = fonePrimarioTextBox.Text.Substring(1, 2);

            if (string.IsNullOrEmpty(itemAtual.fone_secundario) || (itemAtual.fone_secundario.Length < 3))
            {
                itemAtual.fone_secundario = dddAtual;
            }
        }

        private void foneCelularTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_funcionario;
            // Same DDD copy as for the secondary phone, applied to the mobile number.
            var dddAtual = fonePrimarioTextBox.Text.Substring(1, 2);

            if (string.IsNullOrEmpty(itemAtual.fone_celular) || (itemAtual.fone_celular.Length < 3))
            {
                itemAtual.fone_celular = dddAtual;
            }
        }

        #endregion Eventos

        /// <summary>
        /// Lets the status change without the usual alter step: the parent DetalheBase is switched
        /// to editing with its save button shown and alter button hidden, then the status combo is
        /// opened, enabled and made editable.
        /// </summary>
        private void statusButton_OnClick(object sender, RoutedEventArgs e)
        {
            TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility = Visibility.Visible;
            TreeHelper.TryFindParent<DetalheBase>(this).EstaEditando = true;
            TreeHelper.TryFindParent<DetalheBase>(this).alterarButton.Visibility = Visibility.Collapsed;
            statusFuncionarioComboBox.IsDropDownOpen = true;
            statusFuncionarioComboBox.IsEnabled = true;
            statusFuncionarioComboBox.defineEditavel(true);
            statusFuncionarioComboBox.Focus();
        }

        /// <summary>
        /// After a status is picked the observation box becomes editable, and status "D" also
        /// enables the leaving-date box, which AntesDeGravar then requires.
        /// </summary>
        private void statusFuncionarioComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (statusFuncionarioComboBox.SelectedValue == null) return;

            var itemAtual = View.CurrentItem as geral_funcionario;
            observacaoTextBox.defineEditavel(true);

            if (itemAtual.stat_funcionario == "D") { dataSaidaTextBox.IsEnabled = true; dataSaidaTextBox.defineEditavel(true); }
        }

        private void nomeTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_funcionario;
            if (itemAtual == null) return;

            // codigoMunicipio stays 0 when the combo has no value or its value does not parse as
            // an int.
            int codigoMunicipio = default(int);
            // An employee with no municipality gets the company's in the combo, and the UF is then
            // derived from whatever the combo holds.
            if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_municipio))
                municipioComboBox.SelectedValue = Login.EmpresaRegistrada.codi_municipio;
            if (municipioComboBox.SelectedValue != null)
                int.TryParse(municipioComboBox.SelectedValue.ToString(), out codigoMunicipio);

            var uf = Contexto.sistema_municipio.FirstOrDefault(p => p.codi_municipio == codigoMunicipio);

            if (uf != null)
            {
                ufComboBox.SelectedValue = uf.esta_municipio;
                UfComboBox_OnLostFocus(null, null);
            }
        }

        /// <summary>
        /// A read-only CPF box cannot be edited, so focus skips ahead to the leaving date when
        /// enabled, otherwise to the observation box.
        /// </summary>
        private void cpfTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if ((cpfTextBox).IsReadOnly)
            {
                if (dataSaidaTextBox.IsEnabled) dataSaidaTextBox.Focus();
                else observacaoTextBox.Focus();
            }
        }

        private void departamentoSetorPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var lista = new ListaDepartamentoSetor(Contexto)
            {
                ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = departamentoSetorComboBox, TipoComboBoxItem = typeof(DepartamentoSetorItem) }
            };
            Popup janelaPopup = new Popup(lista, Window.GetWindow(this));
            janelaPopup.ShowDialog();
        }

        private void contaOperacionalPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Does nothing until the record's department exists in geral_departamento_setor, since
            // the accounts offered depend on its cost center.
            var itemAtual = View.CurrentItem as geral_funcionario;

            var departamentoExistente = Contexto.geral_departamento_setor.FirstOrDefault(p => p.codi_departamento_setor == itemAtual.codi_departamento_setor);

            if (departamentoExistente == null) { return; }
            // Accounts offered must have tipo_natureza_conta "D" and a codi_centro_custo_padrao of
            // 0 or equal to the department's cost center; e.g. with department cost center 5,
            // accounts with 5 or 0 appear and one with 7 does not.
            var lista = new ListaContaOperacional(p => (p as cash_conta_operacional).tipo_natureza_conta == "D" &&
                    (((p as cash_conta_operacional).codi_centro_custo_padrao != 0 &&
                    (p as cash_conta_operacional).codi_centro_custo_padrao == departamentoExistente.codi_centro_custo) || ((p as cash_conta_operacional).codi_centro_custo_padrao == 0)))
            {
                // The combo filter repeats the list filter and adds nume_nivel_quarto != 0, so the
                // combo holds only accounts with a non-zero nume_nivel_quarto.
                ListaBaseTela =
            {
                AbertaComoPopup = true,
                ComboBoxRetornoPesquisa = contaOperacionalComboBox,
                TipoComboBoxItem = typeof(ContaOperacionalItem),
                FiltroComboBoxItem = p => (p as cash_conta_operacional).nume_nivel_quarto != 0 && (p as cash_conta_operacional).tipo_natureza_conta == "D" &&
                            (((p as cash_conta_operacional).codi_centro_custo_padrao != 0 && (p as cash_conta_operacional).codi_centro_custo_padrao == departamentoExistente.codi_centro_custo) || ((p as cash_conta_operacional).codi_centro_custo_padrao == 0)),
                ItemPesquisaValido = o =>
                {
                    // A picked account with nume_nivel_quarto 0, which the message calls a group,
                    // is rejected: a warning shows and false is returned.
                    if ((o as cash_conta_operacional).nume_nivel_quarto != 0) return true;
                    MensagemAlerta.Exibe("A conta selecionada corresponde a um grupo, e portanto não aceita lançamentos.", CorFundo.VERMELHO);
                    return false;
                }
            }
            };

            Popup janelaPopup = new Popup(lista, Window.GetWindow(this));
            janelaPopup.ShowDialog();
        }

        private void departamentoSetorComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Guards cover calls where the view is missing or has no current record, or where the
            // account combo is not yet created.
            if (View == null || View.CurrentItem == null || contaOperacionalComboBox == null) { return; }

            var itemAtual = View.CurrentItem as geral_funcionario;
            var departamentoSelecionado = itemAtual.codi_departamento_setor;

            var departamentoExistente = Contexto.geral_departamento_setor.FirstOrDefault(p => p.codi_departamento_setor == departamentoSelecionado);

            if (departamentoExistente == null) { return; }
            var centroCusto = Contexto.cash_centro_custo.FirstOrDefault(p => p.codi_centro_custo == departamentoExistente.codi_centro_custo);

            // The cost-center label changes only when the department's cost center is found;
            // otherwise it keeps its previous text.
            if (centroCusto != null) { centroDeCustosLabel.Content = centroCusto.nome_centro_custo; }
            // This holds the department's codi_conta_operacional, which becomes the combo's
            // selection after the list is rebuilt with the same filter as the lookup popup, so
            // picking a department proposes its default account.
            var centroCustoSelecionado = departamentoExistente.codi_conta_operacional;
            contaOperacionalComboBox.ItemsSource = new ContaOperacionalItem(p => p.nume_nivel_quarto != 0 && p.tipo_natureza_conta == "D" &&
                (((p as cash_conta_operacional).codi_centro_custo_padrao != 0 && (p as cash_conta_operacional).codi_centro_custo_padrao == departamentoExistente.codi_centro_custo) || ((p as cash_conta_operacional).codi_centro_custo_padrao == 0)), "").ListaItens;
            contaOperacionalComboBox.SelectedValue = centroCustoSelecionado;
        }
    }
}
