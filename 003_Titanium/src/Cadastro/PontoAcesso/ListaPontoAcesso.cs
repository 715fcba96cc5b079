/*
 * Lists access points in a ListaBase grid built over its own TitaniumEntidades context, newest
 * login first. The constructor defines the columns, adds a Parameters button and search fields,
 * greys out inactive rows, and hides the include and delete buttons while still wiring the delete
 * event. Deletion first asks GerenciadorExclusao, then asks the user to confirm, then deletes and
 * saves through the ListaBase context. AplicaPesquisa supplies the name search for the ILista
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium.Ambiente.DefineParametros;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.PontoAcesso
{
    public class ListaPontoAcesso : UserControl, ILista
    {
        private const string Titulo = "Cadastros de Pontos de Acesso";

        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Ambiente_PontoDeAcessoTL;

        public ListaBase ListaBaseTela { get; private set; }
        public IEnumerable<object> Colecao
        {
            get
            {
                IEnumerable<sistema_ponto_de_acesso> colecao = from p in Contexto.sistema_ponto_de_acesso
                                                         orderby p.data_hora_login descending
                                                         select p;
                // With no Filtro the query is materialized by ToList; otherwise Enumerable.Where
                // returns a deferred sequence that reruns the query each time it is enumerated.
                return Filtro == null ? colecao.ToList() : colecao.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        public ListaPontoAcesso()
        {

            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // The inactivation column uses StringFormat {0:d}, so only the short date part of
            // data_final_atividade is shown.
            var Colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Ponto de Acesso/Pdv",  new Binding("nome_ponto_de_acesso"),  0.3),
                new ColunaTexto("Data/Hora Cadastro",       new Binding("data_cadastro"),          0.25),
                new ColunaTexto("Pasta Backup Automatico",       new Binding("path_backup_ponto_acesso"),  0.3),
                new ColunaTexto("Data/Hora Login",       new Binding("data_hora_login"),          0.25),
                new ColunaTexto("Usuário Login",       new Binding("nome_usuario_login"),          0.4),
                new ColunaTexto("Data/Hora Logout",       new Binding("data_hora_logout"),          0.25),
                new ColunaTexto("Inativação",       new Binding("data_final_atividade"){StringFormat = "{0:d}"},          0.12),
                new ColunaTexto("Hora Inativ.",       new Binding("hora_final_atividade"),          0.12),


            };

            // Filtro is still null here, so ListaBase receives the fully materialized list from
            // Colecao.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, Colunas) {TipoTelaDetalhe = typeof(DetalhePontoAcesso)};
            ListaBaseTela.AdicionaNovoBotaoOperacao("Parâmetros", "Ctrl R", ParametrosButton_OnClick, ListaBase.AlinhamentoBotao.DIREITA);

            ListaBaseTela.AdicionaParametroPesquisa("Login",         "data_hora_login");
            ListaBaseTela.AdicionaParametroPesquisa("Ponto de Acesso",      "nome_ponto_de_acesso");

            // Foreground is assigned in both branches because rows can be reused, so a stale
            // colour would otherwise carry over. A row stays black only when its item is a
            // sistema_ponto_de_acesso whose stat_ativo TrataBooleano reads as true; anything else
            // becomes dark gray.
            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args == null)
                    return;

                var Ponto = args.Row.DataContext as sistema_ponto_de_acesso;

                args.Row.Foreground = Ponto != null && TrataBooleano.EhVerdadeiro(Ponto.stat_ativo) ? Brushes.Black : Brushes.DarkGray;
            };

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            ListaBaseTela.OcultaBotaoIncluir = true;
            ListaBaseTela.OcultaBotaoExcluir = true;

            this.AddChild(ListaBaseTela);

        }

        /// <summary>
        /// Needs a selected row; SelecaoParametros opens as a modal dialog owned by the window
        /// hosting this list, so this handler waits until it closes.
        /// </summary>
        private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
        {

            if (ListaBaseTela.GridPesquisa.SelectedItem == null)
            {
                MensagemAlerta.Exibe("Selecione o Ponto de Acesso que deseja acessar os parâmetros.", CorFundo.CINZA, 0);
                return;
            }

            var t1 = new SelecaoParametros(ListaBaseTela.GridPesquisa.SelectedItem as sistema_ponto_de_acesso);
            t1.Owner = Window.GetWindow(this);
            t1.ShowDialog();
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
           
            string mensagem = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);

            // An empty message means GerenciadorExclusao allows the deletion; any other text is
            // shown in red and stops here.
            if (mensagem != "")
            {
                MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO, 0);
                return;
            }

            var pontoAcesso = (sistema_ponto_de_acesso)ListaBaseTela.ItemSelecionado;            

            if (!MensagemAlerta.ConfirmaExclusao("o Ponto de Acesso nº " + pontoAcesso.codi_ponto_de_acesso.ToString()))
                return;            

            ((TitaniumEntidades)ListaBaseTela.Contexto).sistema_ponto_de_acesso.DeleteObject((sistema_ponto_de_acesso)ListaBaseTela.ItemSelecionado);
            // Until SaveChanges runs, DeleteObject only marks the entity in the context.
            ListaBaseTela.Contexto.SaveChanges();

            // pontoAcesso still holds its values after the save, so its name can still be shown in
            // the message.
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok! Ponto de Acesso " + pontoAcesso.nome_ponto_de_acesso + " excluído com sucesso", CorFundo.ROXO, 0);

        }

        #region ILista Membros

        /// <summary>
        /// Both sides are upper-cased so the match ignores case, and blank search text matches
        /// every item. For example, "  caixa " trims to "CAIXA" and matches "Caixa 01".
        /// </summary>
        public bool AplicaPesquisa(object item)
        {
            string pesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            var ponto = (sistema_ponto_de_acesso)item;

            return String.IsNullOrWhiteSpace(pesquisa) || ponto.nome_ponto_de_acesso.ToUpper().Contains(pesquisa);
        }

        #endregion

    }
}
