/*
 * Lists system users in a grid with a status filter (all, active or dismissed), a name search,
 * deletion and access to per-user parameters. The constructor builds the columns and hands the
 * query from Colecao to ListaBase. When the filter window succeeds, its filter is copied into
 * Filtro, the list is refreshed and the status title is relabeled. Status lives in the static
 * SelecaoFiltroUsuario.StatusAtual, which both the query and the title read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Titanium.Ambiente.DefineParametros;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Usuarios
{
    public sealed class ListaUsuarios : UserControl, ILista
    {
        #region Campos

            private const string Titulo = "Usuários";
            public TitaniumEntidades Contexto;
            public Enum PermissaoTela => Permissoes.Titanium_Gerencial_GerenciamentoDeUsuariosTL;
            public ListaBase ListaBaseTela { get; private set; }

            /// <summary>
            /// The query is rebuilt on each read, using whatever StatusAtual and Filtro hold at
            /// that moment.
            /// </summary>
            public IEnumerable<object> Colecao
            {
                get
                {
                    //Inicia com filtro Todos (Default).
                    if (Filtro == null)
                    {
                        // With no filter set, status is reset to "T", so the list starts with
                        // every user even if the static field still holds a status from earlier.
                        SelecaoFiltroUsuario.StatusAtual = "T";
                    }
                    
                    // "D" keeps users whose dismissal date is neither null nor DateTime.MinValue,
                    // and "A" keeps the rest, treating MinValue as no date. A user whose dismissal
                    // date is MinValue therefore appears under "A" and "T" but not under "D".
                    var usuarios =
                        from usuario in Contexto.sistema_usuario
                        where ((SelecaoFiltroUsuario.StatusAtual == "T"
                              || (SelecaoFiltroUsuario.StatusAtual == "D" && usuario.data_desligamento != null && usuario.data_desligamento != DateTime.MinValue)
                              || (SelecaoFiltroUsuario.StatusAtual == "A" && (usuario.data_desligamento == null || usuario.data_desligamento == DateTime.MinValue))
                                 ))
                        orderby usuario.nome_usuario
                        select usuario;

                    if (Filtro == null)
                    {
                        // Without a filter the query runs now and returns a list. With a filter,
                        // rows are fetched and then filtered in memory by the delegate, each time
                        // the result is enumerated.
                        return usuarios.ToList<object>();
                    }

                    return usuarios.AsEnumerable<object>().Where(Filtro);
                }
            }

            public Func<object, bool> Filtro { get; set; }

        #endregion

        #region Construtor

            public ListaUsuarios()
            {
                Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

                // The three date columns that can be empty use ConversorDataNulo for display.
                var colunas = new List<DataGridColumn>
                {
                    new ColunaTexto("Nome", new System.Windows.Data.Binding("nome_usuario"), 0.45, AlinhamentoColuna.ESQUERDA),
                    new ColunaTexto("Login", new System.Windows.Data.Binding("logi_usuario"), 0.2, AlinhamentoColuna.ESQUERDA),
                    new ColunaTexto("Data/Hora Cadastro", new System.Windows.Data.Binding("data_cadastro"), 0.25, AlinhamentoColuna.ESQUERDA),
                    new ColunaTexto("Responsável pelo Cadastro", new System.Windows.Data.Binding("sistema_usuario_responsavel.nome_usuario"), 0.3, AlinhamentoColuna.ESQUERDA),
                    new ColunaTexto("Data/Hora Login", new System.Windows.Data.Binding("data_hora_login") {Converter = new ConversorDataNulo() }, 0.25,AlinhamentoColuna.ESQUERDA),
                    new ColunaTexto("Ponto de Acesso Login", new System.Windows.Data.Binding("nome_ponto_de_acesso_login"), 0.3, AlinhamentoColuna.ESQUERDA),
                    new ColunaTexto("Data/Hora Logout", new System.Windows.Data.Binding("data_hora_logout") { Converter = new ConversorDataNulo() }, 0.25, AlinhamentoColuna.ESQUERDA),
                    new ColunaTexto("Desligamento", new System.Windows.Data.Binding("data_desligamento") { Converter = new ConversorDataNulo() }, 0.25, AlinhamentoColuna.ESQUERDA),
                };

                // Colecao is read here while Filtro is still null, so the first list shows all
                // users. The delete button is hidden for every login other than "TPS".
                ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
                {
                    TipoTelaDetalhe = typeof(DetalheUsuarios),
                    JanelaPesquisaComposta = new SelecaoFiltroUsuario(Contexto),
                    OcultaBotaoExcluir = Login.UsuarioRegistrado.logi_usuario != "TPS"
                };
                ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (d, d_e) =>
                {
                    // The filter window's delegate replaces the current Filtro, and the list is
                    // reloaded with it before the title is relabeled.
                    Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                    ListaBaseTela.AtualizaLista(false);
                    exibeFiltrosAtivos();
                };
                ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
                {
                    if (args == null)
                    {
                        return;
                    }

                    // Active users are drawn in black. Rows with a dismissal date, or rows that
                    // are not users, are drawn in dark gray.
                    var linha = args.Row.DataContext as sistema_usuario;
                    //Grid cinza (usuario desligado)
                    args.Row.Foreground = ((linha != null) && linha.data_desligamento.EstaNullOuMinValue()) ? Brushes.Black : Brushes.DarkGray;
                };
                // Title slot 0 holds the fixed "Status" caption; slot 1 starts empty and is filled
                // by exibeFiltrosAtivos.
                ListaBaseTela.AdicionaNovoTituloFiltro("Status", null, Brushes.Black);
                ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
                ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
                ListaBaseTela.AdicionaNovoBotaoOperacao("Acessar Parâmetros", "Ctrl M", ParametrosButton_OnClick, ListaBase.AlinhamentoBotao.DIREITA);
                

                AddChild(ListaBaseTela);
                // Sets the initial status label once the list is in place.
                exibeFiltrosAtivos();
            }

        #endregion

        #region Eventos

            private void exibeFiltrosAtivos()
            {
                ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroUsuario.StatusAtual == "A" ? "ATIVOS" : SelecaoFiltroUsuario.StatusAtual == "D" ? "DESLIGADOS" : "TODOS";
            }

            void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
            {
                // The parameters window needs a selected user; without one, focus goes back to the
                // search box.
                if (ListaBaseTela.GridPesquisa.SelectedItem == null)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, é necessário selecionar um usuário antes de prosseguir.", CorFundo.CINZA);
                    ListaBaseTela.TextoPesquisaTextBox.Focus();
                    return;
                }

                new SelecaoParametros(ListaBaseTela.GridPesquisa.SelectedItem as sistema_usuario) { Owner = Window.GetWindow(this) }.ShowDialog();
            }

            void ListaBaseExcluiSelecionado(object sender, EventArgs e)
            {
                // An empty string means deletion is allowed; any other text is the reason shown to
                // the user.
                var podeExcluir = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

                if (podeExcluir != "")
                {
                    MensagemAlerta.Exibe(podeExcluir, CorFundo.VERMELHO);
                    return;
                }

                if (!MensagemAlerta.ConfirmaExclusao("o usuário " + ((sistema_usuario)ListaBaseTela.ItemSelecionado).nome_usuario))
                {
                    return;
                }

                ((TitaniumEntidades) ListaBaseTela.Contexto).sistema_usuario.DeleteObject((sistema_usuario)ListaBaseTela.ItemSelecionado);
                
                // DeleteObject only marks the row, and it leaves the database when SaveChanges
                // runs here.
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Item excluído com sucesso", CorFundo.ROXO);

            }

            public bool AplicaPesquisa(object o)
            {
                // An empty search matches every row.
                if (string.IsNullOrEmpty(ListaBaseTela.TextoPesquisa))
                {
                    return true;
                }

                var textoPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

                // Accents are removed on both sides and the name is upper-cased, while the search
                // text is used as given. A match is the search text found anywhere in the name.
                return TrataString.RemoveAcentos(((sistema_usuario)o).nome_usuario.ToUpper()).Contains(textoPesquisa);

            }
            #endregion
    }

}
