/*
 * Code-behind for the WPF detail panel that edits one sistema_usuario: its registration data, its
 * allowed bank/cash accounts, its supervisor cash password and its per-company permission matrix.
 * The record being edited is always the CurrentItem of the shared static View, and edits go
 * through the TitaniumEntidades context passed to the constructor. Loading fills the two account
 * lists and the permission panel. AntesDeGravar then validates and syncs the account choices into
 * entity rows, and DepoisDeGravar writes the permission panel back per company. Button and key
 * handlers change the lists or the panel in memory, and some of them save at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MouseKeyboardLibrary;
using Titanium.Ambiente.DefineParametros;
using Titanium.Controles;
using Titanium.Utilitarios;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using UserControl = System.Windows.Controls.UserControl;
using TextBox = Titanium.Controles.TextBox;
using ComboBox = Titanium.Controles.ComboBox;
using CheckBox = Titanium.Controles.CheckBox;

namespace Titanium.Ambiente.Usuarios
{
    // ReSharper disable once PartialTypeWithSinglePart
    public partial class GridDetalheUsuarios : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela => Permissoes.Titanium_Gerencial_GerenciamentoDeUsuariosTL;
        /// <summary>
        /// Static, so every instance of this panel shares one view. The constructor replaces it
        /// with DetalheUsuarios.View, and all other methods read the edited user from its
        /// CurrentItem.
        /// </summary>
        private static BindingListCollectionView View;
        /// <summary>
        /// Error list required by IDetalheGrid. It starts empty and nothing in this class adds to
        /// it; validation failures here are shown with MensagemAlerta instead.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }
        public UIElement PrimeiroCampo => nomeUsuarioTextBox;
        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;

        private readonly TitaniumEntidades Contexto;
        /// <summary>
        /// Working copies behind the two account list boxes, filled in the Loaded handler. Entries
        /// with chaveNumerica 0 ("TODAS") and -1 ("NENHUMA") act as exclusive choices, while
        /// positive keys are real cash_banco_caixa codes.
        /// </summary>
        private List<ItemCaixaCombinacao> ListaBancoCaixaDisponivel { get; set; }
        private List<ItemCaixaCombinacao> ListaBancoCaixaPermitido { get; set; }

        /// <summary>
        /// The view must already have a current item, because DataContext is bound to it before any
        /// loading runs. A null CurrentItem just leaves DataContext null.
        /// </summary>
        public GridDetalheUsuarios(TitaniumEntidades contexto)
        {
            InitializeComponent();
            View = DetalheUsuarios.View;
            Contexto = contexto;
            var item = (sistema_usuario)View.CurrentItem;
            DataContext = item;
            ErrosValidacao = new List<string>();
        }

        // ReSharper disable once UnusedMember.Local
        private void GridDetalheUsuarios_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Prepares the panel each time it loads. It sets up the link fields, the company
            // choice and both account lists. For an existing user it also restores saved accounts,
            // responsible names, terminated-user state, images, the supervisor password and the
            // permission list.
            var itemAtual = (sistema_usuario)View.CurrentItem;

            // The supplier combo is only filled when the company parameter equals "S"; otherwise
            // the whole link section is hidden and the combo stays empty.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_LINK_RVS_TITANIUM_SN) != "S")
            {
                linkRVSStackPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                fornecedorComboBox.ItemsSource = new RelacionamentosItem(
                    p => p.tipo_relacionamento.Contains("F") && p.stat_ativo, @"NENHUM")
                    .ListaItens;
            }

            empresaComboBox.SelectedValue = Login.EmpresaRegistrada.codi_empresa;

            // After the insert, "NENHUMA" (-1) sits just after the list's first entry. The later
            // RemoveAt(1) relies on that position for new users.
            ListaBancoCaixaDisponivel = new BancoCaixaItem(p => p.codi_banco_caixa > 0, " TODAS (inclusive cadastros futuros)").ListaItens;
            ListaBancoCaixaDisponivel.Insert(1, new ItemCaixaCombinacao(null, -1, " NENHUMA"));
            bancoCaixaDisponivelListBox.ItemsSource = ListaBancoCaixaDisponivel.OrderBy(p => p.texto);
            ListaBancoCaixaPermitido = new List<ItemCaixaCombinacao>();
            bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido;

            // A new or missing record starts with only "NENHUMA" permitted. It is removed from the
            // available list at index 1 and the handler returns early, so the permission list and
            // images are not loaded here.
            if (itemAtual == null || View.IsAddingNew)
            {
                ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao {chaveNumerica = -1, texto = @" NENHUMA"});
                ListaBancoCaixaDisponivel.RemoveAt(1);
                reativarButton.Visibility = Visibility.Collapsed;
                return;
            }

            // Existing users open read-only for permissions. AoAlterarOuIncluir enables the panel
            // again when editing starts.
            permissoesUsuarioPanel.IsEnabled = false;

            // A user with no account rows gets a row with code 0, so the "TODAS" entry shows. This
            // adds to the tracked entity collection, not only to the screen lists.
            if (!itemAtual.sistema_usuario_banco_caixa_permissao.Any())
            {
                itemAtual.sistema_usuario_banco_caixa_permissao.Add(new sistema_usuario_banco_caixa_permissao {codi_banco_caixa = 0});
            }
            // ToList copies the rows first so the collection is not enumerated live. Each saved
            // code is removed from the available list by key; if it is not found, Remove(null)
            // simply does nothing.
            foreach (sistema_usuario_banco_caixa_permissao itemSelecionado in itemAtual.sistema_usuario_banco_caixa_permissao.ToList())
            {
                ItemCaixaCombinacao asu = ListaBancoCaixaDisponivel.FirstOrDefault(p => p.chaveNumerica == itemSelecionado.codi_banco_caixa);
                ListaBancoCaixaDisponivel.Remove(asu);
                // Code 0 adds "TODAS" here and then, since 0 is not -1, also reaches the lookup
                // below. That lookup adds a second entry only if a cash_banco_caixa row with code
                // 0 exists.
                if (itemSelecionado.codi_banco_caixa == 0)
                {
                    ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao { chaveNumerica = 0, texto = " TODAS (inclusive cadastros futuros)" });
                }
                if (itemSelecionado.codi_banco_caixa == -1)
                {
                    ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao { chaveNumerica = -1, texto = " NENHUMA" });
                }
                else
                {
                    cash_banco_caixa bancoCaixa = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == (int?) itemSelecionado.codi_banco_caixa);
                    if (bancoCaixa != null)
                    {
                        // The display text is "reduced code - name", or just the name when the
                        // reduced code is blank. For example, "12" and "Caixa" give "12 - Caixa".
                        string textoTrecho = bancoCaixa.nume_codigo_reduzido;
                        textoTrecho += string.IsNullOrWhiteSpace(textoTrecho) ? "" : " - ";
                        textoTrecho += bancoCaixa.nome_banco_caixa;
                        ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao
                        {
                            chaveNumerica = bancoCaixa.codi_banco_caixa,
                            texto = textoTrecho
                        });
                    }
                }
            }
            // Both sources are rebound as sorted copies. A leading space in " TODAS" and "
            // NENHUMA" sorts them before ordinary names.
            bancoCaixaDisponivelListBox.ItemsSource = ListaBancoCaixaDisponivel.OrderBy(p => p.texto);
            bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido.OrderBy(p => p.texto);

            fornecedorComboBox.SelectedValue = itemAtual.codi_fornecedor_linkrvs.GetValueOrDefault();
            sistema_usuario responsavel = Contexto.sistema_usuario.FirstOrDefault(p => p.codi_usuario == itemAtual.codi_sistema_usuario_responsavel);
            responsavelCadastroLabel.Content = responsavel == null ? "??" : responsavel.nome_usuario;

            // A filled termination date marks the user as terminated. All Titanium buttons are
            // hidden in view and edit modes, and only the login "SUPORTE" can see and use the
            // reactivate button.
            if (itemAtual.data_desligamento.EstaPreenchido())
            {
                sistema_usuario responsavelDesligamento = Contexto.sistema_usuario.FirstOrDefault(p => p.codi_usuario == itemAtual.codi_usuario_desligamento);
                responsavelDesligamentoLabel.Content = responsavelDesligamento == null ? "" : responsavelDesligamento.nome_usuario;
                foreach (TitaniumButton button in this.FindChildren<TitaniumButton>())
                {
                    button.VisivelAoVisualizar = false;
                    button.VisivelAoAlterar = false;
                }
                DesligarButton.Visibility = Visibility.Collapsed;
                reativarButton.VisivelAoVisualizar = Login.UsuarioRegistrado.logi_usuario == "SUPORTE";
                reativarButton.defineEditavel(reativarButton.VisivelAoVisualizar);
            }
            else
            {
                reativarButton.Visibility = Visibility.Collapsed;
            }

            // A background path that points to a missing file is cleared and saved right away,
            // before the user is warned, so the warning is not repeated on the next load.
            if (!string.IsNullOrEmpty(itemAtual.path_fundo) && !File.Exists(itemAtual.path_fundo))
            {
                string pathFundo = itemAtual.path_fundo;
                itemAtual.path_fundo = null;
                Contexto.SaveChanges();
                MensagemAlerta.Exibe("\nImagem de Fundo de Tela NÃO LOCALIZADA:\n" + pathFundo + "\n\nPara corrigir acesse Ferramentas/Meu Perfil.\n", CorFundo.VERMELHO);
            }
            if (!string.IsNullOrEmpty(itemAtual.path_imagem))
            {
                try
                {
                    if (File.Exists(itemAtual.path_imagem))
                    {
                        // OnLoad with IgnoreImageCache reads the file fully during EndInit and
                        // skips WPF's image cache, so a replaced file with the same path shows its
                        // new content. Any failure here is caught and shown as a grey alert.
                        BitmapImage imagem = new BitmapImage();
                        imagem.BeginInit();
                        imagem.CacheOption = BitmapCacheOption.OnLoad;
                        imagem.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                        imagem.UriSource = new Uri(itemAtual.path_imagem);
                        imagem.EndInit();
                        imagemFotoUsuario_Image.Source = imagem;
                    }
                }
                catch
                {
                    MensagemAlerta.Exibe("Falha ao carregar a Foto do Usuário:\n" + Login.UsuarioRegistrado.path_imagem, CorFundo.CINZA);
                }
            }

            // The stored supervisor password is decrypted with the fixed key pair that
            // AntesDeGravar and EtiquetaSenhaButton_OnClick also use, so all three must stay the
            // same.
            var crypter = new ValrazoCrypto(3637, 4515);
            senhaSupervisorCaixaPasswordBox.Password = crypter.Descriptografa(itemAtual.senh_supervisor_caixa);

            // Permissions are loaded for the logged-in company, and the search box stays editable
            // even while the panel is disabled.
            pesquisaPermissaoTextBox.defineEditavel(true);
            CarregaPermissoesPorEmpresa(Login.EmpresaRegistrada.codi_empresa);
            // Recomputed last, this overrides the earlier visibility settings: the button shows
            // only for "SUPORTE" on a terminated user.
            reativarButton.Visibility = (Login.UsuarioRegistrado.logi_usuario == "SUPORTE") && (((sistema_usuario)View.CurrentItem).data_desligamento.EstaPreenchido()) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Starts a new record through View.AddNew and makes it current in DetalheUsuarios.View, so
        /// later CurrentItem reads see it. The previous item is not used. The responsible code is
        /// only set when the logged-in code is positive.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var novoItem = (sistema_usuario)View.AddNew();
            DataContext = novoItem;
            DetalheUsuarios.View.MoveCurrentTo(novoItem);
            novoItem.data_cadastro = DateTime.Now;
            novoItem.perc_desconto_maximo_venda = 0;
            if (Login.UsuarioRegistrado.codi_usuario > 0)
            {
                novoItem.codi_sistema_usuario_responsavel = Login.UsuarioRegistrado.codi_usuario;
            }
            permissoesUsuarioPanel.IsEnabled = true;
            // The lambda is added again on every call and focuses the first field whenever its
            // visibility changes, in either direction.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => { PrimeiroCampo.Focus(); };
        }

        /// <summary>
        /// Validates and prepares the current user before saving, in this order: unique login,
        /// discount range, company choice, account sync, termination responsible, supervisor
        /// password. The first failure shows a message, focuses the field where it can and returns
        /// false.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = (sistema_usuario)View.CurrentItem;

            short codigoUsuario = itemAtual.codi_usuario;
            string loginUsuario = itemAtual.logi_usuario;
            // The duplicate check excludes the user's own code, so re-saving an unchanged login
            // passes. The comparison is done by the context's query provider.
            if (Contexto.sistema_usuario.Any(p => p.logi_usuario.Equals(loginUsuario) && p.codi_usuario != codigoUsuario))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario+", Login já cadastrado.", CorFundo.CINZA);
                loginUsuarioTextBox.Focus();
                return false;
            }

            // A new user's stored password is the encrypted login as typed, so the first password
            // equals the login.
            if (View.IsAddingNew)
            {
                var crypto = new ValrazoCrypto(3637, 4515);
                itemAtual.senh_usuario = crypto.Criptografa(itemAtual.logi_usuario);
            }

            decimal percDescVenda;
            // The value must parse under the current culture and lie in 0 to 100 inclusive. For
            // example, 100 passes, while -1 and 100.5 are rejected.
            if (!decimal.TryParse(percDescontoVendaTextBox.Text, out percDescVenda) || percDescVenda<0 || percDescVenda>100)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Percentual de desconto inválido.", CorFundo.CINZA);
                percDescontoVendaTextBox.Focus();
                return false;
            }

            // A null or non-numeric selection leaves code 0, which passes only if a company with
            // code 0 exists.
            short codigoEmpresaSelecionada = 0;
            if (empresaComboBox.SelectedValue != null)
            {
                short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
            }
            if (Contexto.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigoEmpresaSelecionada) == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ",  a Empresa não foi selecionada corretamente.", CorFundo.VERMELHO);
                return false;
            }

            // An empty permitted list is saved as "NENHUMA" (-1), so the user always ends up with
            // at least one account row.
            if (ListaBancoCaixaPermitido.Count == 0)
            {
                ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao { chaveNumerica = -1, texto = @" NENHUMA" });
                bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido;
            }

            // Syncs the entity rows with the permitted list: rows whose code is not in the list
            // are deleted, and list keys with no row are added. For example, rows {0} and list {3,
            // 7} delete row 0 and add rows 3 and 7.
            itemAtual.sistema_usuario_banco_caixa_permissao.Where(p => !ListaBancoCaixaPermitido.Any(q => q.chaveNumerica == p.codi_banco_caixa)).ToList().ForEach(Contexto.sistema_usuario_banco_caixa_permissao.DeleteObject);
            foreach (ItemCaixaCombinacao item in ListaBancoCaixaPermitido.Where(p=> !itemAtual.sistema_usuario_banco_caixa_permissao.Any(q=> (short?)p.chaveNumerica == q.codi_banco_caixa)))
            {
                itemAtual.sistema_usuario_banco_caixa_permissao.Add(new sistema_usuario_banco_caixa_permissao { codi_banco_caixa = item.chaveNumerica });
            }

            // A terminated user keeps an existing responsible code or takes the logged-in user's.
            // An active user always has the code reset to 0, which also clears it after
            // reactivation.
            if (itemAtual.data_desligamento.EstaPreenchido())
            {
                if (itemAtual.codi_usuario_desligamento.EstaNuloOuZero())
                {
                    itemAtual.codi_usuario_desligamento = Login.UsuarioRegistrado.codi_usuario;
                }
            }
            else
            {
                itemAtual.codi_usuario_desligamento = 0;
            }

            // An empty box leaves the stored supervisor password unchanged. Otherwise the trimmed
            // text must be digits only.
            if (!string.IsNullOrEmpty(senhaSupervisorCaixaPasswordBox.Password))
            {
                if (senhaSupervisorCaixaPasswordBox.Password.Trim().Any(c => !Char.IsDigit(c)))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Senha de Supervisor de Caixa deve conter APENAS NÚMEROS.", CorFundo.CINZA);
                    senhaSupervisorCaixaPasswordBox.Focus();
                    return false;
                }
                // The digits pass through double before encryption, which drops leading zeros:
                // "0123" is stored as the encryption of "123".
                double senhaDouble = 0;
                double.TryParse(senhaSupervisorCaixaPasswordBox.Password, out senhaDouble);
                var crypter = new ValrazoCrypto(3637, 4515);
                itemAtual.senh_supervisor_caixa = crypter.Criptografa(senhaDouble.ToString());
            }

            return true;
        }
        /// <summary>
        /// Runs after the save. It writes the permission panel for the selected company from the
        /// panel's current values. It may offer to copy those permissions to the other companies
        /// and refreshes the session user when it was edited.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            var itemAtual = (sistema_usuario)View.CurrentItem;
            // Cast assumes every child of the panel is a PermissaoItem, which is all
            // CarregaPermissoesPorEmpresa adds.
            var permissoes = permissoesUsuarioPanel.Children.Cast<PermissaoItem>().ToList();

            short codigoEmpresaSelecionada = 0;
            if (empresaComboBox.SelectedValue != null)
            {
                short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
            }
            GerenciadorPermissoes.RegistraPermissao(codigoEmpresaSelecionada, itemAtual, permissoes);

            short codigoEmpresaParametro;
            // A last-accessed-company parameter that is missing or non-numeric parses to 0. That
            // sets it to the selected company and starts the copy offer below.
            short.TryParse(GerenciadorParametros.ObterParametro(itemAtual, Parametros.U_ULTIMA_EMPRESA_ACESSADA), out codigoEmpresaParametro);
            if (codigoEmpresaParametro == 0)
            {
                GerenciadorParametros.DefineParametro(itemAtual, Parametros.U_ULTIMA_EMPRESA_ACESSADA, codigoEmpresaSelecionada.ToString());
                // One question is asked for each company where this user has no sistema_permissao
                // row yet. Each yes registers the same panel values for that company.
                foreach (sistema_empresa sistemaEmpresa in Contexto.sistema_empresa.ToList())
                {
                    if (!Contexto.sistema_permissao.Any(p => p.codi_usuario == itemAtual.codi_usuario && p.codi_empresa == sistemaEmpresa.codi_empresa))
                    {
                        if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", devo atribuir as mesmas Permissões do Usuário\n" + itemAtual.nome_usuario + "\npara a Empresa/Filial\n" + sistemaEmpresa.codi_empresa + "-" + sistemaEmpresa.nome_fantasia + " ? ", CorFundo.LARANJA) == BotaoSelecao.SIM)
                        {
                            GerenciadorPermissoes.RegistraPermissao(sistemaEmpresa.codi_empresa, itemAtual, permissoes);
                        }
                    }
                }
            }

            // When the logged-in user edited themself, the session object is replaced so later
            // reads see the saved values.
            if (itemAtual.codi_usuario == Login.UsuarioRegistrado.codi_usuario)
            {
                Login.UsuarioRegistrado = itemAtual;
            }
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        /// <summary>
        /// Called when editing or inserting starts. It enables the permission panel. A terminated
        /// user gets every text box, combo and check box locked and every button hidden in edit
        /// mode.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            permissoesUsuarioPanel.IsEnabled = true;
            var itemAtual = (sistema_usuario)View.CurrentItem;
            if (itemAtual == null)
            {
                return true;
            }
            if (itemAtual.data_desligamento.EstaPreenchido())
            {
                foreach (TextBox textBox in this.FindChildren<TextBox>())
                {
                    textBox.defineEditavel(false);
                }
                foreach (ComboBox comboBox in this.FindChildren<ComboBox>())
                {
                    comboBox.defineEditavel(false);
                }
                foreach (CheckBox checkBox in this.FindChildren<CheckBox>())
                {
                    checkBox.defineEditavel(false);
                }
                foreach (TitaniumButton button in this.FindChildren<TitaniumButton>())
                {
                    button.VisivelAoAlterar = false;
                }
                // Refuses the edit (returns false) when any employee linked to this user has an
                // exit date. Otherwise, even for a terminated user, the edit proceeds in the
                // locked state.
                foreach (geral_funcionario funcionario in Contexto.geral_funcionario.Where(p => p.codi_usuario == itemAtual.codi_usuario).ToList())
                {
                    if (funcionario.data_saida.EstaPreenchido())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #region Eventos/Demais métodos da Classe

        /// <summary>
        /// Returns the panel to view mode after an edit ends: permissions read-only, search cleared
        /// and still editable.
        /// </summary>
        public void AlteracaoEncerrada()
        {
            permissoesUsuarioPanel.IsEnabled = false;
            pesquisaPermissaoTextBox.Text = "";
            pesquisaPermissaoTextBox.defineEditavel(true);
        }

        /// <summary>
        /// Lets only the logged-in user change their own photo. The common files folder must be set
        /// in the company parameters, and it and its "Imagens" subfolder are created when missing.
        /// </summary>
        private void AlterarImagemButton_OnClick(object sender, RoutedEventArgs e)
        {
            var usuarioAtual = (sistema_usuario)View.CurrentItem;
            if (usuarioAtual.codi_usuario != Login.UsuarioRegistrado.codi_usuario)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", somente o Usuário '" + nomeUsuarioTextBox.Text + "' pode mudar a própria imagem.", CorFundo.CINZA);
                return;
            }
            var arquivo = new OpenFileDialog();
            arquivo.Multiselect = true;
            arquivo.Title = @"Selecione a nova imagem do usuário";
            arquivo.Filter = @"Arquivos de Imagem|*.jpg;*.png;*.bmp";
            if (string.IsNullOrEmpty(Login.PastaArquivosComunsValrazo))
            {
                Mouse.OverrideCursor = null;
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + @", Atenção !!! A Pasta ARQUIVOS_COMUNS_VALRAZO não foi informada nos Parâmetros da Empresa.", CorFundo.CINZA);
                return;
            }
            try
            {
                if (!Directory.Exists(Login.PastaArquivosComunsValrazo))
                {
                    Directory.CreateDirectory(Login.PastaArquivosComunsValrazo);
                }
                string pastaTrabalho = Path.Combine(Login.PastaArquivosComunsValrazo, "Imagens");
                if (!Directory.Exists(pastaTrabalho))
                {
                    Directory.CreateDirectory(pastaTrabalho);
                }
            }
            catch
            {
                Mouse.OverrideCursor = null;
                MensagemAlerta.Exibe("ATENÇÃO !!! Não foi POSSÍVEL acessar a pasta ARQUIVOS_COMUNS_VALRAZO: \n" + Login.PastaArquivosComunsValrazo, CorFundo.VERMELHO);
                return;
            }
            // path_imagem holds a file path, not a folder, when it is used as the dialog's
            // starting location.
            arquivo.InitialDirectory = !string.IsNullOrWhiteSpace(usuarioAtual.path_imagem) ? usuarioAtual.path_imagem : Login.PastaArquivosComunsValrazo;
            arquivo.FileOk += (o, args) =>
            {
                if (Directory.Exists(Login.PastaArquivosComunsValrazo))
                {
                    if (!Directory.Exists(Login.PastaArquivosComunsValrazo + @"\Imagens"))
                    {
                        Directory.CreateDirectory(Login.PastaArquivosComunsValrazo + @"\Imagens");
                    }
                    // FileName gives the first selected file, which is the one used. Its copy is
                    // named with a 12-digit year-to-second prefix followed by the original name,
                    // for example twelve digits + "foto.png". An existing file of that name is
                    // overwritten.
                    string nomeArquivoNovo = DateTime.Now.ToString("yyMMddHHmmss") + arquivo.FileName.Split('\\').Last();
                    File.Copy(arquivo.FileName, Login.PastaArquivosComunsValrazo + "\\Imagens\\" + nomeArquivoNovo, true);
                    usuarioAtual.path_imagem = Login.PastaArquivosComunsValrazo + "\\Imagens\\" + nomeArquivoNovo;
                }
                else
                {
                    // If the common folder vanished between opening and confirming the dialog, the
                    // original file path is stored instead of a copy.
                    usuarioAtual.path_imagem = arquivo.FileName;
                }

                if (usuarioAtual.codi_usuario == Login.UsuarioRegistrado.codi_usuario)
                {
                    var imagem = new BitmapImage();
                    imagem.BeginInit();
                    imagem.CacheOption = BitmapCacheOption.OnLoad;
                    imagem.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    imagem.UriSource = new Uri(usuarioAtual.path_imagem);
                    imagem.EndInit();

                    // Updates the photo shown by the owner of this panel's window, which must have
                    // an Image named "usuarioImage".
                    Window janelaLogin = Window.GetWindow(this);
                    ((Image)janelaLogin.Owner.FindName("usuarioImage")).Source = imagem;
                }
            };
            arquivo.ShowDialog(Window.GetWindow(this));
        }

        #endregion

        /// <summary>
        /// Rebuilds the permission panel for one company. For a record being inserted it lists
        /// every registered permission with value 0. For an existing user it decodes the stored
        /// matrix of each system and shows one item per digit position.
        /// </summary>
        private void CarregaPermissoesPorEmpresa(short codigoEmpresa)
        {
            if (View == null || View.CurrentItem == null)
            {
                return;
            }
            permissoesUsuarioPanel.Children.Clear();
            bool isParentPesquisa = false;
            try
            {
                // A missing DetalheBase parent throws here; the exception is ignored and the panel
                // is built as for an existing user.
                isParentPesquisa = this.TryFindParent<DetalheBase>().EstaInserindo;
                var conforme = this.TryFindParent<DetalheBase>().gravarButton.Visibility;
            }
            catch (Exception)
            {
            }
            if (isParentPesquisa)
            {
                var simulador = new List<PermissaoItem>();
                int indice = 0;
                string nomeAtual = "";
                foreach (string permissao in Login.NomePermissoesRegistradas.ToList())
                {
                    // Positions count from 1 within each system prefix (text before the first '_')
                    // and restart when the prefix changes. For example, "Titanium_A",
                    // "Titanium_B", "Outro_C" get 1, 2, 1. The permission name is the text before
                    // the first ';'.
                    string nomeSistema = permissao.Split('_').First();
                    if (!nomeSistema.Equals(nomeAtual))
                    {
                        indice = 1;
                    }
                    nomeAtual = nomeSistema;
                    simulador.Add(new PermissaoItem(permissao.Split(';')[0], indice, 0));
                    indice++;
                }
                // Items are sorted by the text after the first '_', so the system prefix does not
                // decide the order. A name with no '_' or starting with '_' sorts by its whole
                // text.
                foreach (PermissaoItem item in simulador.OrderBy(i => {
                    string n = i.NomePermissao;
                    int us = n.IndexOf('_');
                    if (us <= 0) { return n; }                
                    return n.Substring(us + 1); }))
                {
                    permissoesUsuarioPanel.Children.Add(item);
                }
            }
            else
            {
                var usuarioAtual = View.CurrentItem as sistema_usuario;
                // The matrix key is built from this user's code and the company code. A matrix
                // saved under one user or company cannot be read with another's key.
                var crypto = new ValrazoCrypto(usuarioAtual.codi_usuario, codigoEmpresa);
                // ToDictionary throws if one user and company has two rows with the same
                // nome_sistema, so at most one row per system is expected.
                var matrizConsultada = usuarioAtual.sistema_permissao.Where(p => p.codi_empresa == codigoEmpresa).
                    ToDictionary(p => p.nome_sistema, p => crypto.Descriptografa(p.matriz_permissoes).ToCharArray());
                var permissoesUsuario = new List<PermissaoItem>();
                int indice = 0;
                string nomeAtual = "";
                foreach (string permissao in Login.NomePermissoesRegistradas.ToList())
                {
                    string nomeSistema = permissao.Split('_').First();
                    if (!nomeSistema.Equals(nomeAtual))
                    {
                        indice = 1;
                    }
                    nomeAtual = nomeSistema;
                    var nomePermissao = permissao.Split(';').First();
                    var chavePermissoesAtuais = matrizConsultada.FirstOrDefault(p => p.Key == nomeSistema).Value;
                    // A permission is shown only if its system has a matrix that reaches its
                    // position. Its value is the digit at position - 1, and a non-digit parses to
                    // 0. For example, matrix "105" gives positions 1, 2, 3 the values 1, 0, 5.
                    if (chavePermissoesAtuais != null && indice <= chavePermissoesAtuais.Count())
                    {
                        short valor = 0;
                        short.TryParse(chavePermissoesAtuais.ElementAt(indice - 1).ToString(), out valor);
                        permissoesUsuario.Add(new PermissaoItem(nomePermissao, indice, valor));
                    }
                    indice++;
                }
                foreach (PermissaoItem item in permissoesUsuario.OrderBy(i => {
                    string n = i.NomePermissao;
                    int us = n.IndexOf('_');
                    if (us <= 0) { return n; }                    
                    return n.Substring(us + 1); })) 
                {
                    permissoesUsuarioPanel.Children.Add(item);
                }
            }

            // Items whose displayed, accent-free, uppercase name contains "LICENCA" are hidden
            // unless the session is on the admin bank.
            foreach (PermissaoItem permissaoitem in permissoesUsuarioPanel.Children)
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                string nomePermissao = TrataString.RemoveAcentos(new ConversorNomePermissaoAtual().Convert(permissaoitem.NomePermissao, null, null, null).ToString().ToUpper());
                permissaoitem.Visibility = !Login.BancoAdmValrazo && nomePermissao.Contains("LICENCA") ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Opens the change-password popup with the current password. Stored values shorter than 16
        /// characters are taken as plain text, longer ones are decrypted. A successful change
        /// stores the new password uppercased and encrypted and saves at once.
        /// </summary>
        private void AlterarSenhaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = (sistema_usuario)View.CurrentItem;
            var crypto = new ValrazoCrypto(3637, 4515);
            var senhaOriginal = itemAtual.senh_usuario.Length < 16 ? itemAtual.senh_usuario : crypto.Descriptografa(itemAtual.senh_usuario);

            var popupSenha = new PopupAlteraSenha(Window.GetWindow(this), senhaOriginal);
            popupSenha.SelecaoSucesso += (o, args) =>
            {
                itemAtual.senh_usuario = crypto.Criptografa(popupSenha.NovaSenha.ToUpper());
                Contexto.SaveChanges();
            };
            popupSenha.ShowDialog();
        }

        /// <summary>
        /// Resets a password to the uppercased, encrypted login and saves at once. Any user may
        /// reset their own; resetting another's needs the reset permission, which
        /// UsuarioAtualPossui checks, and a yes on the confirmation.
        /// </summary>
        private void ReiniciarSenhaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = (sistema_usuario)View.CurrentItem;
            if (itemAtual.codi_usuario != Login.UsuarioRegistrado.codi_usuario && !GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Gerencial_ReiniciaSenhaUsuariosSN, TipoPermissao.Sim, Window.GetWindow(this)))
            {
                return;
            }
            const string mensagemAlerta = "Ao confirmar, a senha do usuário se tornará igual a seu login.\nDeseja reiniciar a senha para {0}?";
            if (MessageBox.Show(string.Format(mensagemAlerta,itemAtual.nome_usuario), "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }
            var crypto = new ValrazoCrypto(3637, 4515);
            itemAtual.senh_usuario = crypto.Criptografa(itemAtual.logi_usuario.ToUpper());
            Contexto.SaveChanges();
            const string mensagemAlerta2 = "{0}, a senha do usuário {1} foi reiniciada com sucesso";
            MensagemAlerta.Exibe(string.Format(mensagemAlerta2, Login.UsuarioRegistrado.nome_usuario, itemAtual.nome_usuario), CorFundo.VERDE);
        }

        /// <summary>
        /// Loads another user's permissions for the selected company into the panel without saving.
        /// Gravar must be run to keep them.
        /// </summary>
        private void CopiarPermissoesButton_OnClick(object sender, RoutedEventArgs e)
        {
            var usuarioAtual = View.CurrentItem as sistema_usuario;
            var codigoUsuarioAtual = usuarioAtual.codi_usuario;
            // For a new record (code 0) any existing user counts as another user. Otherwise a user
            // with a different code must exist.
            if (!Contexto.sistema_usuario.Any(p => codigoUsuarioAtual == 0 || p.codi_usuario != codigoUsuarioAtual))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não existem outros usuários cadastrados no sistema.", CorFundo.VERMELHO);
                return;
            }            
            short codigoEmpresaSelecionada = 0;
            if (empresaComboBox.SelectedValue != null)
            {
                short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
            }
            if (Contexto.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigoEmpresaSelecionada) == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ",  a Empresa não foi selecionada corretamente.", CorFundo.VERMELHO);
                return;
            }
            var popup = new PopupCopiaPermissaoUsuario(codigoUsuarioAtual) { Owner = Window.GetWindow(this)};
            popup.SelecaoSucesso += (o, args) =>
            {
                var usuarioConsultado = Contexto.sistema_permissao.Where(p => p.codi_usuario == popup.CodigoUsuario && p.codi_empresa == codigoEmpresaSelecionada);
                // The chosen user's matrices are decrypted with that user's code and this company,
                // matching how CarregaPermissoesPorEmpresa keys them.
                var crypto = new ValrazoCrypto(popup.CodigoUsuario, codigoEmpresaSelecionada);
                var matrizConsultada = usuarioConsultado.ToDictionary(p => p.nome_sistema, p => crypto.Descriptografa(p.matriz_permissoes).ToCharArray());
                foreach (PermissaoItem permissaoitem in permissoesUsuarioPanel.Children)
                {
                    var nomePermissao = permissaoitem.NomePermissao.Split('_').First();
                    // The chosen user must have a matrix for every system in the panel, long
                    // enough for each position and holding only digits; otherwise First, the index
                    // or short.Parse throws.
                    char caracteraValor = matrizConsultada.First(p => p.Key == nomePermissao).Value[permissaoitem.Posicao - 1];
                    permissaoitem.Valor = short.Parse(caracteraValor.ToString());
                }
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", as permissões do usuário foram obtidas com sucesso.\nEfetue a gravação para salvar as permissões.", CorFundo.AZUL);
                
            };
            popup.ShowDialog();
        }

        /// <summary>
        /// After confirmation, every item whose name contains "TL" (case-sensitive) gets 5 and
        /// every other item gets 1. Nothing is saved until the record is recorded.
        /// </summary>
        private void PermissaoTotalButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (MessageBoxResult.Yes != MessageBox.Show("Deseja atribuir permissão total ao usuário?", "Confirmação", MessageBoxButton.YesNo))
            {
                return;
            }
            foreach (PermissaoItem item in permissoesUsuarioPanel.Children)
            {
                item.Valor = (short)(item.NomePermissao.Contains("TL") ? 5 : 1);
            }
        }

        /// <summary>
        /// Filters the panel by the search text. Item names are uppercased and accent-stripped,
        /// while the typed text is only trimmed and accent-stripped. Empty text matches every item,
        /// and "LICENCA" items stay hidden unless on the admin bank.
        /// </summary>
        private void PesquisaPermissaoTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            string textoPesquisado = TrataString.RemoveAcentos(pesquisaPermissaoTextBox.Text.Trim());
            foreach (PermissaoItem permissaoitem in permissoesUsuarioPanel.Children)
            {
                string nomePermissao = TrataString.RemoveAcentos(new ConversorNomePermissaoAtual().Convert(permissaoitem.NomePermissao, null, null, null).ToString().ToUpper());
                permissaoitem.Visibility = nomePermissao.Contains(textoPesquisado) && (Login.BancoAdmValrazo || !nomePermissao.Contains("LICENCA")) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Keyboard shortcuts for the panel: F10 (which WPF reports as Key.System with SystemKey
        /// F10) focuses the search box. Ctrl+T grants all permissions, Ctrl+O copies from another
        /// user and Ctrl+X removes all. The handlers are called with nulls, which they do not read.
        /// </summary>
        private void GridDetalheUsuarios_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.System && e.SystemKey == Key.F10))
            {
                e.Handled = true;
                pesquisaPermissaoTextBox.Focus();
                return;
            }
            if ((e.Key == Key.T && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
            {
                e.Handled = true;
                PermissaoTotalButton_OnClick(null,null);
                return;
            }
            if ((e.Key == Key.O && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
            {
                e.Handled = true;
                CopiarPermissoesButton_OnClick(null, null);
                return;
            }
            if ((e.Key == Key.X && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
            {
                e.Handled = true;
                PermissaoNenhumaButton_OnClick(null, null);
            }

        }

        /// <summary>
        /// Focus leaving the login box for a Titanium button is sent to the permission search box
        /// instead.
        /// </summary>
        private void loginTextBox_LostKeyBoardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus is TitaniumButton)
            {
                pesquisaPermissaoTextBox.Focus();
            }
        }

        /// <summary>
        /// Opens the parameter selection dialog for the current user as a modal child of this
        /// panel's window.
        /// </summary>
        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
        {
            new SelecaoParametros(View.CurrentItem as sistema_usuario) { Owner = Window.GetWindow(this) }.ShowDialog();
        }

        /// <summary>
        /// Clears any forced mouse cursor, highlights the box and selects its content so typing
        /// replaces the old password.
        /// </summary>
        private void senhaSupervisorCaixaPasswordBox_GotFocus(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = null;
            senhaSupervisorCaixaPasswordBox.Background = Brushes.LimeGreen;
            senhaSupervisorCaixaPasswordBox.SelectAll();
        }

        private void senhaSupervisorCaixaPasswordBox_LostFocus(object sender, RoutedEventArgs e)
        {
            senhaSupervisorCaixaPasswordBox.Background = Brushes.White;
        }

        /// <summary>
        /// Enter is swallowed and a Tab press is simulated, so Enter moves focus to the next field.
        /// </summary>
        private void senhaSupervisorCaixaPasswordBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            }
        }

        /// <summary>
        /// Builds the label code from the decrypted supervisor password plus a check digit and
        /// opens the label window. The digits are the password with "3" appended, left-padded with
        /// zeros to 12.
        /// </summary>
        private void EtiquetaSenhaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var item = View.CurrentItem as sistema_usuario;
            if (string.IsNullOrEmpty(item.senh_supervisor_caixa))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Senha ainda não foi cadastrada.", CorFundo.VERMELHO);
                return;
            }
            var crypto = new ValrazoCrypto(3637, 4515);
            string senha = (crypto.Descriptografa(item.senh_supervisor_caixa) + "3").PadLeft(12, '0');
            int so = 0;
            // Odd positions weigh 1 and even positions weigh 3. The check digit is 10 minus the
            // last digit of the sum, with 10 becoming 0. For example, "1234" becomes
            // "000000012343", which sums to 3+2+9+4+9 = 27 and gives check digit 3, so the label
            // holds "0000000123433".
            for (int i = 1; i < 13; i++)
            {
                int valor = int.Parse(senha.Substring(i - 1, 1)) * (i == 1 ? 1 : (i % 2 == 0 ? 3 : 1));
                so += valor;
            }
            string ts = so.ToString().PadLeft(5, '0');
            int d = 10 - int.Parse(ts.Substring(4, 1));
            if (d == 10)
            {
                d = 0;
            }
            senha += d.ToString();
            new EtiquetaSupervisorCaixa(item.nome_usuario, senha).ShowDialog();
        }

        /// <summary>
        /// After a valid company and a confirmation, sets every item in the panel to 0. Nothing is
        /// saved until the record is recorded.
        /// </summary>
        private void PermissaoNenhumaButton_OnClick(object sender, RoutedEventArgs e)
        {
            short codigoEmpresaSelecionada = 0;
            if (empresaComboBox.SelectedValue != null)
            {
                short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
            }
            var empresaAtual = Contexto.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigoEmpresaSelecionada);
            if (empresaAtual == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ",  a Empresa não foi selecionada corretamente.", CorFundo.VERMELHO);
                return;
            }
            if (MensagemAlerta.Pergunta("Posso RETIRAR TODAS as permissões do \nUsuário "+nomeUsuarioTextBox.Text+"\na Empresa "+empresaAtual.nome_razao_social, CorFundo.BORDO)== BotaoSelecao.NAO)
            {
                return;
            }
            foreach (PermissaoItem item in permissoesUsuarioPanel.Children)
            {
                item.Valor = 0;
            }
        }

        /// <summary>
        /// Changing the company clears the search box and reloads the panel for that company.
        /// Values that are null, non-numeric or not positive leave the panel as it is.
        /// </summary>
        private void empresaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (empresaComboBox.SelectedValue == null)
                return;
            pesquisaPermissaoTextBox.Text = "";
            short codigoEmpresaSelecionada;
            short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
            if (codigoEmpresaSelecionada > 0)
            {
                CarregaPermissoesPorEmpresa(codigoEmpresaSelecionada);
            }
        }

        /// <summary>
        /// Re-adds the newly selected items while not everything is selected. It shows the add
        /// button and hides the remove button, so only the action for the list last clicked is
        /// offered.
        /// </summary>
        private void bancoCaixaDisponivelListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (bancoCaixaDisponivelListBox.SelectedItems.Count != bancoCaixaDisponivelListBox.Items.Count)
            {
                foreach(object item in e.AddedItems)
                    bancoCaixaDisponivelListBox.SelectedItems.Add(item);
            }
            removeSelecionadoButton.Visibility = Visibility.Collapsed;
            selecionaContaButton.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Same rule as the available list, but it shows the remove button and hides the add
        /// button.
        /// </summary>
        private void bancoCaixaPermitidoListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (bancoCaixaPermitidoListBox.SelectedItems.Count != bancoCaixaPermitidoListBox.Items.Count)
            {
                foreach (object item in e.AddedItems)
                    bancoCaixaPermitidoListBox.SelectedItems.Add(item);
            }
            removeSelecionadoButton.Visibility = Visibility.Visible;
            selecionaContaButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Enter is swallowed and only a Tab key-down is simulated.
        /// </summary>
        private void bancoCaixaListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        /// <summary>
        /// Moves the selected available accounts to the permitted list. The ItemsSource is detached
        /// first, then rebound as sorted copies. "TODAS" and "NENHUMA" (keys below 1) are
        /// exclusive: they are accepted only into an empty list. Real accounts are skipped once an
        /// exclusive entry is present.
        /// </summary>
        private void selecionaContaButton_OnClick(object sender, RoutedEventArgs e)
        {
            bancoCaixaPermitidoListBox.ItemsSource = null;
            foreach (ItemCaixaCombinacao itemSelecionado in bancoCaixaDisponivelListBox.SelectedItems)
            {
                // Adding an exclusive entry when the list is not empty stops the whole operation
                // with a message, leaving earlier additions from this click in place. A first
                // exclusive entry hides the add button.
                if (itemSelecionado.chaveNumerica < 1)
                {
                    if (ListaBancoCaixaPermitido.Count > 0)
                    {
                        bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido.OrderBy(p => p.texto);
                        MensagemAlerta.Exibe("Já existe conta na lista de Permitidas", CorFundo.BORDO);
                        return;
                    }
                    selecionaContaButton.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (ListaBancoCaixaPermitido.Any(p => p.chaveNumerica < 1))
                    {
                        continue;
                    }
                }
                ListaBancoCaixaPermitido.Add(itemSelecionado);
            }
            bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido.OrderBy(p => p.texto);
            bancoCaixaDisponivelListBox.ItemsSource = null;
            // Every permitted key is removed from the available list. Keys not found there give
            // Remove(null), which changes nothing.
            foreach (ItemCaixaCombinacao itemSelecionado in bancoCaixaPermitidoListBox.Items)
            {
                ItemCaixaCombinacao asu = ListaBancoCaixaDisponivel.FirstOrDefault(p => p.chaveNumerica == itemSelecionado.chaveNumerica);
                ListaBancoCaixaDisponivel.Remove(asu);
            }
            bancoCaixaDisponivelListBox.ItemsSource = ListaBancoCaixaDisponivel.OrderBy(p => p.texto);
        }

        /// <summary>
        /// Moves the selected permitted accounts back to the available list. It then drops from the
        /// permitted list every key now present in the available list and rebinds both as sorted
        /// copies.
        /// </summary>
        private void removeSelecaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            bancoCaixaDisponivelListBox.ItemsSource = null;
            foreach (ItemCaixaCombinacao itemSelecionado in bancoCaixaPermitidoListBox.SelectedItems)
            {
                ListaBancoCaixaDisponivel.Add(itemSelecionado);
            }
            bancoCaixaDisponivelListBox.ItemsSource = ListaBancoCaixaDisponivel.OrderBy(p => p.texto);
            bancoCaixaPermitidoListBox.ItemsSource = null;
            foreach (ItemCaixaCombinacao itemSelecionado in bancoCaixaDisponivelListBox.Items)
            {
                ItemCaixaCombinacao asu = ListaBancoCaixaPermitido.FirstOrDefault(p => p.chaveNumerica == itemSelecionado.chaveNumerica);
                if (asu != null)
                {
                    ListaBancoCaixaPermitido.Remove(asu);
                }
            }
            bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido.OrderBy(p => p.texto);
        }

        /// <summary>
        /// After confirmation, the user is terminated: the date and the responsible user are set
        /// and saved at once, and the deactivate and reactivate buttons swap.
        /// </summary>
        private void DesligarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (MensagemAlerta.Pergunta("Deseja mesmo DESLIGAR o Usuário, bloqueando o seu acesso ao Sistema ?", CorFundo.LARANJA) != BotaoSelecao.SIM)
            {
                return;
            }
            var item = View.CurrentItem as sistema_usuario;
            item.data_desligamento = DateTime.Now;
            item.codi_usuario_desligamento = Login.UsuarioRegistrado.codi_usuario;
            responsavelDesligamentoLabel.Content = Login.UsuarioRegistrado.nome_usuario;
            Contexto.SaveChanges();
            DesligarButton.Visibility = Visibility.Collapsed;
            reativarButton.Visibility = Visibility.Visible;
            nomeUsuarioTextBox.Focus();
        }

        /// <summary>
        /// After confirmation, the termination date is cleared and saved at once.
        /// codi_usuario_desligamento is left as is here; AntesDeGravar resets it to 0 at the next
        /// save.
        /// </summary>
        private void ReativarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (MensagemAlerta.Pergunta("Deseja mesmo reativar o Usuário, por sua conta e risco ?", CorFundo.ROXO) != BotaoSelecao.SIM)
            {
                return;
            }
            var item = View.CurrentItem as sistema_usuario;
            item.data_desligamento = null;
            Contexto.SaveChanges();
            DesligarButton.Visibility = Visibility.Visible;
            DesligarButton.VisivelAoVisualizar = true;
            reativarButton.Visibility = Visibility.Collapsed;
            responsavelDesligamentoLabel.Content = "";
            nomeUsuarioTextBox.Focus();
        }

        /// <summary>
        /// The search button only moves focus to the search box; filtering happens as the text
        /// changes.
        /// </summary>
        private void PesquisaPermissoesButton_OnClick(object sender, RoutedEventArgs e)
        {
            pesquisaPermissaoTextBox.Focus();
        }
    }
}
