using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Cadastro.RotasDestinos
{
    /// <summary>
    /// Routes/destinations with their two fares. The ticket screens open it as a search popup,
    /// passing their own context.
    /// </summary>
    public class ListaRotasDestinos : UserControl, ILista
    {
        private const string Titulo = "Rotas / Destinos";

        public SyvoVioEntidades Contexto;

        public Enum PermissaoTela => Permissoes.SyvoVio_Cadastro_RotasDestinosTL;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                var colecao = Contexto.syvovio_rota.OrderBy(p => p.nome_rota);
                return Filtro == null ? colecao.ToList() : colecao.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        public ListaRotasDestinos(SyvoVioEntidades contexto)
        {
            Contexto = contexto ?? new SyvoVioEntidades(Login.ConexaoStringSyvoVio);

            var colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto("Código", new Binding("nume_rota"), 0.08, AlinhamentoColuna.DIREITA),
                                  new ColunaTexto("Rota / Destino", new Binding("nome_rota"), 0.45, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Município", new Binding("sistema_municipio.nome_municipio"), 0.25, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Bandeira 1", new Binding("valo_bandeira_1") { StringFormat = "N2" }, 0.1, AlinhamentoColuna.DIREITA),
                                  new ColunaTexto("Bandeira 2", new Binding("valo_bandeira_2") { StringFormat = "N2" }, 0.1, AlinhamentoColuna.DIREITA),
                              };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
                                {
                                    TipoTelaDetalhe = typeof(DetalheRotasDestinos),
                                    TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindowAsync)
                                };
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            // The order sets the indexes AplicaPesquisa switches on: 0 = name, 1 = code.
            ListaBaseTela.AdicionaParametroPesquisa("Rota / Destino", "nome_rota");
            ListaBaseTela.AdicionaParametroPesquisa("Código", "nume_rota");

            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // A route used by tickets is refused by the registered delete rules before the user
            // is asked.
            var mensagem = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            if (mensagem != "")
            {
                MensagemAlerta.Exibe(mensagem, CorFundo.LARANJA);
                return;
            }
            if (!MensagemAlerta.ConfirmaExclusao("a Rota/Destino selecionada ")) return;

            ((SyvoVioEntidades)ListaBaseTela.Contexto).syvovio_rota.DeleteObject((syvovio_rota)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe("Ok. Rota/Destino excluída com sucesso", CorFundo.AZUL);
        }

        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;
            var texto = ListaBaseTela.TextoPesquisa.RemoveAcentos().Trim().ToUpper();
            var rota = (syvovio_rota)o;

            // A numeric text under "Código" matches the route number exactly: "12" finds 12 but
            // not 120.
            if (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex == 1)
                return rota.nume_rota.ToString() == texto;
            return (rota.nome_rota ?? "").RemoveAcentos().ToUpper().Contains(texto);
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
