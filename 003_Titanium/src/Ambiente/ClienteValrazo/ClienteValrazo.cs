/*
 * Edits the single sistema_clientepacto record in a DetalheBase shell that DetalheClienteValrazo
 * builds around GridDetalheClienteValrazo. Both classes use the default collection view of
 * contexto.sistema_clientepacto: the outer class moves it to the edited item, and every grid
 * handler then reads View.CurrentItem. On load the grid fills in missing data and picks the UF.
 * Field events run CEP and CNPJ web lookups, check the CNPJ and state registration for duplicates,
 * and toggle the municipality controls. Before a save it copies the record into a sistema_empresa
 * row with no nome_fantasia, and after the save it refreshes the Login globals.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;
using TextBox = System.Windows.Controls.TextBox;
using Titanium.Ambiente.DefineParametros;

#endregion

namespace Titanium.Ambiente.ClienteValrazo
{
    /// <summary>
    ///     Interaction logic for ClienteValrazo.xaml
    /// </summary>
    // ReSharper disable once RedundantExtendsListEntry
    public partial class GridDetalheClienteValrazo : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Static, so every instance shares it and each new grid's constructor replaces it. All
        /// handlers read the record being edited from this view's CurrentItem.
        /// </summary>
        private static BindingListCollectionView View;
        /// <summary>
        /// The same context that supplies the DataContext; lookups, duplicate checks and the
        /// SaveChanges in UserControl_Loaded all go through it.
        /// </summary>
        private TitaniumEntidades Contexto;

        public GridDetalheClienteValrazo(TitaniumEntidades contexto)
        {
            // The DataContext is the whole entity set, not one item, so XAML bindings follow the
            // current item of its default view.
            DataContext = contexto.sistema_clientepacto;
            Contexto = contexto;
            InitializeComponent();
            // Starts empty, and nothing in this class adds to it.
            ErrosValidacao = new List<string>();
            // GetDefaultView returns the same default view for the same collection, so the item
            // made current by DetalheClienteValrazo is the one this grid edits.
            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(DataContext);
        }

        #region IDetalheGrid Members

        public Enum PermissaoTela => Permissoes.Titanium_Ambiente_EmpresasTL;

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo => cnpjTextBox;

        public BindingListCollectionView ViewAtual => View;

        public Panel ContainerCampos => camposGrid;

        /// <summary>
        /// Does nothing, so a new record gets no defaults here; UserControl_Loaded fills only an
        /// empty nome_razao_social.
        /// </summary>
        public void InicializaNovo(Object itemPrevio)
        {
        }

        /// <summary>
        /// Returns false and puts focus on razão social when the name is shorter than 7 characters.
        /// Otherwise it stages the copy into sistema_empresa and returns true.
        /// </summary>
        public bool AntesDeGravar()
        {
            var clienteValrazo = (sistema_clientepacto) View.CurrentItem;

            // Example: "ACME SA" has 7 characters and passes; "ACME S" has 6 and is rejected.
            if (clienteValrazo.nome_razao_social.Length < 7)
            {
                MensagemAlerta.Exibe("O Nome/Razão Social deve ter pelo menos 7 caracteres", CorFundo.VERMELHO, 0);
                razaoSocialTextBox.Focus();
                return false;
            }

            // The target is whichever sistema_empresa row FirstOrDefault returns with a null or
            // empty nome_fantasia. If there is none, nothing is copied. The changes stay on the
            // tracked entity in Contexto and are not saved here.
            var novaEmpresa = Contexto.sistema_empresa.FirstOrDefault(p => string.IsNullOrEmpty(p.nome_fantasia));
            if (novaEmpresa != null)
            {
                // Razão social and nome fantasia each fill both the company field and its emitente
                // counterpart.
                novaEmpresa.nome_razao_social = novaEmpresa.nome_razao_social_emitente =
                    clienteValrazo.nome_razao_social;
                novaEmpresa.nome_fantasia  = novaEmpresa.nome_fantasia_emitente = clienteValrazo.nome_fantasia;
                novaEmpresa.codi_municipio = clienteValrazo.codi_municipio;
                novaEmpresa.data_inicio    = clienteValrazo.data_cadastro;
                novaEmpresa.ende_bairro    = clienteValrazo.ende_bairro;
                novaEmpresa.ende_cep       = clienteValrazo.ende_cep;
                novaEmpresa.ende_complemento = clienteValrazo.ende_complemento;
                novaEmpresa.ende_logradouro  = clienteValrazo.ende_logradouro;
                novaEmpresa.ende_numero      = clienteValrazo.ende_nume;
                novaEmpresa.fone_celular     = clienteValrazo.fone_celular;
                novaEmpresa.fone_primario    = clienteValrazo.fone_primario;
                novaEmpresa.fone_secundario  = clienteValrazo.fone_secundario;
                novaEmpresa.mail_empresa     = clienteValrazo.mail_clientepacto;
                novaEmpresa.nome_contato     = clienteValrazo.nome_contato;
                novaEmpresa.nume_cnpj        = clienteValrazo.nume_cnpj;
                novaEmpresa.nume_inscricao_estadual = clienteValrazo.nume_ie;
            }

            return true;
        }

        /// <summary>
        /// Ignores isInsercao and item. Login.ClienteValrazo becomes the first row of the set.
        /// Login.EmpresaRegistrada is re-read by its own code from this context, so it reflects any
        /// copy made in AntesDeGravar.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, Object item)
        {
            //  Regrava as variáveis globais
            Login.ClienteValrazo    = Contexto.sistema_clientepacto.First();
            Login.EmpresaRegistrada = Contexto.sistema_empresa.First(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa);
            return true;
        }

        /// <summary>
        /// Always allows the cancel.
        /// </summary>
        public bool AoCancelar()
        {
            return true;
        }

        /// <summary>
        /// Always allows editing or inserting.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        #endregion

        /// <summary>
        /// Runs against whatever record the shared view holds when the control is shown.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var empresa     = View.CurrentItem as sistema_clientepacto;

            // Without a current record there is nothing to fill, and the UF and version label are
            // left untouched.
            if (empresa == null) return;

            // An empty name falls back to the database name from the settings, upper-cased.
            if (string.IsNullOrEmpty(empresa.nome_razao_social))
                empresa.nome_razao_social = Settings.Default.nomeBanco.ToUpper();
            else if (empresa.nome_razao_social.Contains("CADASTRO AUTOMATICO") &&
                     !Login.EmpresaRegistrada.nome_razao_social.Contains("CADASTRO AUTOMATICO"))
            {
                // Reached only when the record still carries the "CADASTRO AUTOMATICO" placeholder
                // and the logged-in company does not. The company's name, documents, address,
                // phones and e-mail then replace it.
                empresa.nome_razao_social         = Login.EmpresaRegistrada.nome_razao_social;
                empresa.nome_fantasia          = Login.EmpresaRegistrada.nome_fantasia;
                empresa.nume_cnpj             = Login.EmpresaRegistrada.nume_cnpj;
                empresa.nume_ie               = Login.EmpresaRegistrada.nume_inscricao_estadual;
                empresa.codi_municipio  = Login.EmpresaRegistrada.codi_municipio;
                empresa.ende_logradouro = Login.EmpresaRegistrada.ende_logradouro;
                empresa.ende_nume         = Login.EmpresaRegistrada.ende_numero;
                empresa.ende_bairro     = Login.EmpresaRegistrada.ende_bairro;
                empresa.ende_cep        = Login.EmpresaRegistrada.ende_cep;
                empresa.ende_complemento    = Login.EmpresaRegistrada.ende_complemento;
                empresa.fone_primario    = Login.EmpresaRegistrada.fone_primario;
                empresa.fone_secundario  = Login.EmpresaRegistrada.fone_secundario;
                empresa.fone_celular     = Login.EmpresaRegistrada.fone_celular;
                empresa.mail_clientepacto = Login.EmpresaRegistrada.mail_empresa;
                // The registration date becomes now, and the active period starts today with no
                // time part.
                empresa.data_cadastro    = DateTime.Now;
                empresa.data_periodo_ativo = DateTime.Today;


                // Persists the replacement immediately on load, without passing through
                // AntesDeGravar.
                Contexto.SaveChanges();
            }

            // The UF is preselected from the stored municipality (-1 is abroad), as in
            // GridDetalheEmpresa, so leaving the CNPJ keeps the stored municipality.
            var codigoMunicipio = empresa.codi_municipio;
            // Only a set municipality code preselects the UF. -1 maps to "EXTERIOR", and any other
            // code maps to its municipality's UF.
            if (codigoMunicipio.EstaNuloOuZero() == false)
                ufComboBox.SelectedValue = codigoMunicipio == -1 ? "EXTERIOR" : Contexto.sistema_municipio.Where(p => p.codi_municipio == codigoMunicipio).Select(p => p.esta_municipio).FirstOrDefault();
            // Called with null arguments only to apply visibility and load the municipality list
            // for the UF chosen above.
            UfComboBox_OnLostFocus(null, null);

            versaoNaRedeLabel.Content = Login.VersaoAtualizadaNaRede;
        }

        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the parameters window closes, so the reload below sees the
            // saved parameters.
            new SelecaoParametros(View.CurrentItem as sistema_clientepacto)
            {Owner = Window.GetWindow(this)}.ShowDialog();
            
            //  Recarrega os valores na memória
            Login.CarregaListaParametros(Contexto);
            // This is read from Login.ClienteValrazo, which is refreshed only after a save, not from
            // the item being edited.
            Login.PastaArquivosComunsValrazo = GerenciadorParametros.ObterParametro(Login.ClienteValrazo,
                Parametros.C_PASTA_ARQUIVOS_COMUNS_VALRAZO);
             
        }

        /// <summary>
        /// Fires when the CEP binding writes to the record.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var empresa = View.CurrentItem as sistema_clientepacto;
            // A CEP shorter than 8 characters is treated as incomplete and not looked up; a cleared
            // one arrives as null (ConversorDesmascara).
            if ((empresa.ende_cep ?? "").Length < 8) return;
            // The web lookup can take the full UI thread time, because it is a synchronous call.
            var dados = PesquisaWeb.CEP(empresa.ende_cep);

            // Locks UF and municipality when the lookup found an address, and unlocks them for
            // manual entry when it returned null.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = dados == null;

            if (dados == null) return;
            empresa.ende_logradouro = dados.Logradouro;
            empresa.ende_bairro      = dados.Bairro;
            // The UF is set and its municipality list rebuilt first, so codi_municipio is assigned
            // after the combo already lists that UF's municipalities.
            ufComboBox.SelectedValue = dados.Municipio.esta_municipio;
            UfComboBox_OnLostFocus(null, null);
            empresa.codi_municipio = dados.Municipio.codi_municipio;
        }

        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var uf = ufComboBox.Text;
            // Leaves without opening the search when the UF text is null or is not one of UfItem's
            // texts.
            if (uf == null ||
                new UfItem().ListaItens.All(p => p.texto != uf))
                return;

            // Opens a modal municipality list filtered by the UF; the chosen item is returned into
            // municipioComboBox as a MunicipiosItem.
            new Popup(new ListaMunicipios(uf)
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = municipioComboBox,
                    TipoComboBoxItem        = typeof(MunicipiosItem)
                }
            }, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Returns true, after a red alert, when another record already has the typed state
        /// registration.
        /// </summary>
        private bool inscricaoEstadualJaExiste()
        {
            // Removes the mask characters, e.g. "13.123.456-7" becomes "131234567", to match the
            // stored digits.
            var inscricaoEstadualAtual = inscricaoEstadualPjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "")
                .Replace("_", "");

            // An empty registration is never reported as a duplicate.
            if (string.IsNullOrEmpty(inscricaoEstadualAtual)) return false;


            // The record's own code is excluded, so re-saving an unchanged record does not match
            // itself.
            var codigoclienteValrazoAtual = (View.CurrentItem as sistema_clientepacto).codi_clientepacto;

            if (Contexto.sistema_clientepacto.Any(p => p.nume_ie == inscricaoEstadualAtual && p.codi_clientepacto != codigoclienteValrazoAtual))
            {
                // Repeats the Any predicate to fetch the conflicting record for the message.
                var clienteValrazo = Contexto.sistema_clientepacto.First(p => p.nume_ie == inscricaoEstadualAtual && p.codi_clientepacto != codigoclienteValrazoAtual);
                MensagemAlerta.Exibe("Esta INSCRIÇÃO ESTADUAL já está cadastrada para o ClienteValrazo \n\n" +
                                     clienteValrazo.nome_razao_social + "\n" + clienteValrazo.nome_fantasia + "\nCNPJ:" +
                                     clienteValrazo.nume_cnpj, CorFundo.VERMELHO, 0);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The duplicate check runs only when focus moves into the state registration field. Its
        /// result is not used, so a duplicate CNPJ only shows the alert.
        /// </summary>
        private void cnpjTextBox_LostKeyBoardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus == inscricaoEstadualPjTextBox)
                cnpjJaExiste();

            // With no UF chosen, this defaults to "MT" and sets the municipality to Cuiabá when
            // found under either spelling.
            if (ufComboBox.SelectedValue == null)
            {
                ufComboBox.SelectedValue = "MT";
                var municipio = Contexto.sistema_municipio.FirstOrDefault(p => p.nome_municipio == "Cuiabá" || p.nome_municipio == "CUIABÁ");
                if (municipio != null) (View.CurrentItem as sistema_clientepacto).codi_municipio = municipio.codi_municipio;
            }

            UfComboBox_OnLostFocus(null, null);
        }

        /// <summary>
        /// Same pattern as inscricaoEstadualJaExiste, but matches nume_cnpj and shows a grey alert.
        /// </summary>
        private bool cnpjJaExiste()
        {
            // Example: "12.345.678/0001-90" becomes "12345678000190" before comparison.
            var cnpjAtual = ((TextBox) cnpjTextBox).Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace("_", "");

            if (string.IsNullOrEmpty(cnpjAtual)) return false;

            var codigoClienteValrazoAtual = (View.CurrentItem as sistema_clientepacto).codi_clientepacto;

            if (Contexto.sistema_clientepacto.Any(p => p.nume_cnpj == cnpjAtual && p.codi_clientepacto != codigoClienteValrazoAtual))
            {
                var clienteValrazo = Contexto.sistema_clientepacto.First(p => p.nume_cnpj == cnpjAtual && p.codi_clientepacto != codigoClienteValrazoAtual);
                MensagemAlerta.Exibe("Este CNPJ já está cadastrado para a ClienteValrazo\n\n" + clienteValrazo.nome_razao_social + "\n" +
                                     clienteValrazo.nome_fantasia + "\nInscrição Estadual:" + clienteValrazo.nume_ie, CorFundo.CINZA,
                    0);
                return true;
            }

            return false;
        }

        private void inscricaoEstaduaPj_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Checks only when moving forward to the contact name. On a duplicate, focus goes back
            // to the registration field.
            if (e.NewFocus == nomeContatoTextBox && inscricaoEstadualJaExiste())
                inscricaoEstadualPjTextBox.Focus();
        }

        private void razaoSocialTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Copies razão social into nome fantasia only when nome fantasia is empty and the
            // system name, with hyphens removed and upper-cased, is not "FARMS"; "Far-ms" also
            // counts as "FARMS".
            if (string.IsNullOrEmpty(nomeFantasiaTextBox.Text) && Login.NomeSistema.Replace("-", "").ToUpper() != "FARMS")
                nomeFantasiaTextBox.Text = razaoSocialTextBox.Text;
        }

        /// <summary>
        /// Chooses one of three layouts: no UF shows the "municipality without UF" label;
        /// "EXTERIOR" stores -1 and shows the exterior label; any other UF shows the municipality
        /// picker.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (municipioComboBox != null && ufComboBox.SelectedValue != null)
            {
                var uf = ufComboBox.Text;
                if (uf == "EXTERIOR")
                {
                    (View.CurrentItem as sistema_clientepacto).codi_municipio = -1;
                    exteriorLabel.Visibility                          = Visibility.Visible;
                    municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
                    municipioSemUfLabel.Visibility                    = Visibility.Collapsed;
                    municipioLabel.Visibility                         = Visibility.Collapsed;
                    // Foreign addresses skip the municipality fields and go straight to CEP.
                    cepTextBox.Focus();
                }
                else
                {
                    municipioLabel.Visibility                       = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Visible;
                    municipioSemUfLabel.Visibility                  = exteriorLabel.Visibility     = Visibility.Collapsed;
                    // The selected value is saved around the ItemsSource swap and restored so that
                    // replacing the list keeps the current municipality.
                    var selectedValue = municipioComboBox.SelectedValue;
                    municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
                    municipioComboBox.SelectedValue = selectedValue;
                }
            }
            else
            {
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
                municipioSemUfLabel.Visibility = Visibility.Visible;
                exteriorLabel.Visibility       = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Runs the CNPJ lookup when the user enters razão social, so the lookup effectively
        /// follows leaving the CNPJ field.
        /// </summary>
        private void razaoSocialTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var EmpresaAtual = View.CurrentItem as sistema_clientepacto;
            // Re-enabled before each attempt; they are locked again only after a successful fill.
            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = true;
            //  Ao sair do campo de CNPJ, quando a razão social estiver vazia faz a consulta
            if (!string.IsNullOrEmpty(TrataString.RemoveNaoNumeros(((TextBox) cnpjTextBox).Text)))
            {
                //  Pesquisa o CNPJ
                if (string.IsNullOrEmpty(razaoSocialTextBox.Text) || View.IsAddingNew)
                {
                    // A null result leaves the fields and combos as they are.
                    var dados = PesquisaWeb.CNPJ(((TextBox) cnpjTextBox).Text);
                    if (dados != null)
                    {
                        if (!string.IsNullOrEmpty(dados.StatusErro))
                        {
                            // An error mentioning "CNPJ" is treated as a bad number: the name is
                            // cleared and focus returns to CNPJ. Any other error offers a retry.
                            if (dados.StatusErro.Contains("CNPJ"))
                            {
                                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", " + dados.StatusErro,
                                    CorFundo.VERMELHO, 0);

                                razaoSocialTextBox.Text = "";
                                cnpjTextBox.Focus();
                            }
                            else
                            {
                                if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario +
                                                            ", não foi possível pesquisar o CNPJ na Receita Federal. Isso ocorre por CONGESTIONAMENTO no serviço da Receita Federal ou falha na CONEXÃO de internet.\nQuer tentar novamente ?",
                                        CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                                {
                                    // On "yes", focus returns to CNPJ, so the lookup runs again
                                    // the next time razão social gets focus.
                                    KeyboardSimulator.KeyPress(Keys.Return);
                                    cnpjTextBox.Focus();
                                }
                            }
                        }
                        else
                        {
                            // Text fields pass through TrataString.Trunca with limits 60, 60, 75,
                            // 5, 20, 45 and 45. The CEP keeps only its digits, and phones are
                            // stored as returned.
                            EmpresaAtual.nome_razao_social = TrataString.Trunca(dados.RazaoSocial, 60);
                            EmpresaAtual.nome_fantasia  = TrataString.Trunca(dados.NomeFantasia, 60);
                            EmpresaAtual.ende_logradouro = TrataString.Trunca(dados.Logradouro, 75);
                            EmpresaAtual.ende_nume         = TrataString.Trunca(dados.Numero, 5);
                            EmpresaAtual.ende_complemento    = TrataString.Trunca(dados.Complemento, 20);
                            EmpresaAtual.ende_bairro     = TrataString.Trunca(dados.Bairro, 45);
                            EmpresaAtual.ende_cep        = TrataString.RemoveNaoNumeros(dados.Cep);
                            EmpresaAtual.mail_clientepacto = TrataString.Trunca(dados.Email, 45);
                            EmpresaAtual.fone_celular    = dados.TelefoneCelular;
                            EmpresaAtual.fone_primario   = dados.TelefoneFixo;

                            if (dados.Municipio != null)
                            {
                                ufComboBox.SelectedValue = dados.Municipio.esta_municipio;
                                UfComboBox_OnLostFocus(null, null);
                                // As in the CEP handler, the municipality code is set only after
                                // the UF list is rebuilt.
                                EmpresaAtual.codi_municipio = dados.Municipio.codi_municipio;
                            }

                            // The combos stay editable only when no municipality ended up
                            // selected.
                            ufComboBox.IsEnabled = municipioComboBox.IsEnabled = municipioComboBox.SelectedValue == null;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hosts the grid in a DetalheBase and opens it for viewing or inserting.
    /// </summary>
    public class DetalheClienteValrazo : UserControl
    {
        private const string Titulo = "Cliente Valrazo";
        private GridDetalheClienteValrazo detalhe;
        public BindingListCollectionView View;
        private DetalheBase detalheBase;

        /// <summary>
        ///     Instancia DetalheClienteValrazo
        /// </summary>
        public DetalheClienteValrazo(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(contexto.sistema_clientepacto);
            // Sets the current item before the grid is built; the grid takes the same default view
            // and edits this item.
            View.MoveCurrentTo(ItemEdicao);
            detalhe    = new GridDetalheClienteValrazo(contexto);
            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            // DetalheBase receives the same context and view that the grid uses.
            detalheBase.inicializaBanco(contexto, View);
            // A null item starts an insertion; any other item opens in view mode.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
