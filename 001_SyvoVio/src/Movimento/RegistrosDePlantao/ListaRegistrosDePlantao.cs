using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Modelos;
using SyvoVio.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Movimento.RegistrosDePlantao
{
    public class ListaRegistrosDePlantao : UserControl, ILista
    {
        private const string Titulo = "Registros de Plantão / Expediente";
        public SyvoVioEntidades Contexto = new SyvoVioEntidades(Login.ConexaoStringSyvoVio);
        
        public Enum PermissaoTela
        {
            get { return Permissoes.SyvoVio_Movimento_PlantaoTL; }
        }

        #region ILista
        public IEnumerable<object> Colecao
        {
            get
            {
                //necessário ordenar os itens antes de filtrar.
                IOrderedQueryable<syvovio_plantao>
                   consulta = Contexto.syvovio_plantao.OrderByDescending(p => p.codi_plantao);
                // The ordering is built as a query on the database; with no filter the whole
                // ordered set is loaded into a list, while with a filter the Func overload of
                // Where runs in memory over the ordered results, so the newest shift (highest
                // codi_plantao) still comes first.
                return Filtro == null ? consulta.ToList() : consulta.Where(Filtro);
            }
        }


        public Func<object, bool> Filtro
        {
            get;
            set;
        }

        public ListaBase ListaBaseTela
        {
            get;
            private set;
        }
        #endregion

        public ListaRegistrosDePlantao()
        {
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Lançto", new Binding("codi_plantao"), 0.07,
                    AlinhamentoColuna.DIREITA),
                new ColunaTexto("Motorista", new Binding("syvovio_motorista_taxi.nome_motorista_taxi"), 0.3,
                    AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Carro", new Binding("syvovio_veiculo_taxi.desc_veiculo_taxi"), 0.2,
                    AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Início", new Binding("data_inicio") { StringFormat = "{0:d}" }, 0.1,
                    AlinhamentoColuna.CENTRO),
                new ColunaTexto("Hr.Início", new Binding("hora_inicio"), 0.1, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Registrado por", new Binding("sistema_usuario.nome_usuario"), 0.2,
                    AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Término", new Binding("data_termino") { StringFormat = "{0:d}" }, 0.1,
                    AlinhamentoColuna.CENTRO),
                new ColunaTexto("Hrs.Término", new Binding("hora_termino"), 0.1, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Canc",
                    new Binding("stat_cancelado") { Converter = new ConversorSituacaoCancelado() }, 0.06,
                    AlinhamentoColuna.ESQUERDA)
            };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoTelaDetalhe = typeof(DetalheRegistrosDePlantao)
            };

            // The delete button is hidden; shifts are cancelled, not removed.
            ListaBaseTela.OcultaBotaoFiltrar = true;
            ListaBaseTela.OcultaBotaoRelatorio = true;
            ListaBaseTela.OcultaBotaoExcluir = true;
            ListaBaseTela.OcultaBotaoFiltrar = true;

            ListaBaseTela.AdicionaParametroPesquisa("Nº Lançto", "codi_plantao");
            ListaBaseTela.AdicionaParametroPesquisa("Motorista", "syvovio_motorista_taxi.nome_motorista_taxi");
            ListaBaseTela.AdicionaParametroPesquisa("Veículo/Taxi", "syvovio_veiculo_taxi.desc_veiculo_taxi");

            AddChild(ListaBaseTela);
        }
        /// <summary>
        /// Cancelling only sets stat_cancelado and saves; the record stays in the list and in the
        /// database. The user must confirm with Yes first.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            if (ListaBaseTela.ItemSelecionado == null)
            {
                MensagemAlerta.Exibe("É necessário selecionar o Plantão na Lista para poder cancelá-lo");
                return;
            }
            syvovio_plantao plantao = ListaBaseTela.ItemSelecionado as syvovio_plantao;
            // data_inicio is read with .Value, so a shift without a start date would throw here
            // before the question is shown.
            if (System.Windows.MessageBox.Show("Confirma o CANCELAMENTO do Registro de Plantão " + plantao.codi_plantao.ToString() + "  de " + plantao.data_inicio.Value.ToShortDateString() + " às " + plantao.hora_inicio.ToString() + "?", "Confirmação", System.Windows.MessageBoxButton.YesNo) != System.Windows.MessageBoxResult.Yes) { return; }

            plantao.stat_cancelado = true;
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe("Plantão " + plantao.codi_plantao.ToString() + " CANCELADO com sucesso", tipo: CorFundo.Amarelo);
        }
        public bool AplicaPesquisa(object o)
        {
            // An empty search text accepts every shift.
            if (String.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) { return true; }
            string PesquisaFormatado = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            syvovio_plantao plantao = (o as syvovio_plantao);
            string vColunaPesquisa = "";

            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                case 0:
                    // In the first search option a text that parses as a whole number matches only
                    // the shift with that exact number; for example "42" matches shift 42 and
                    // never a driver or car name containing 42.
                    int inteiro; //Para saber se é uma busca pelo ID ou não.
                    if (Int32.TryParse(PesquisaFormatado, out inteiro))
                    {
                        return (plantao.codi_plantao == inteiro);
                    }
                    // Otherwise the driver name and car description are joined with an underscore,
                    // for example "Joao_Corolla", so one search text can hit either; a missing
                    // driver or car simply leaves its part out.
                    if (plantao.syvovio_motorista_taxi != null)
                    {
                        vColunaPesquisa = plantao.syvovio_motorista_taxi.nome_motorista_taxi;
                    }
                    if (plantao.syvovio_veiculo_taxi != null)
                    {
                        vColunaPesquisa += "_" + plantao.syvovio_veiculo_taxi.desc_veiculo_taxi;
                    }
                    break;
                case 1:
                    if (plantao.syvovio_motorista_taxi != null)
                    {
                        vColunaPesquisa = plantao.syvovio_motorista_taxi.nome_motorista_taxi;
                    }
                        break;
                case 2:
                    if (plantao.syvovio_veiculo_taxi != null)
                    {
                        vColunaPesquisa = plantao.syvovio_veiculo_taxi.desc_veiculo_taxi;
                    }
                    break;


            }
            // Accents are removed from both sides before comparing, but the comparison keeps
            // letter case, so "joao" does not match "Joao". An unknown option index leaves the
            // column empty, which matches nothing except an empty search, and that case already
            // returned true above.
            return TrataString.RemoveAcentos(vColunaPesquisa).Contains(PesquisaFormatado);
        }
    }
    public class RegraExclusaoNotaFiscal : RegraExclusaoCreator
    {
        public RegraExclusaoNotaFiscal()
        {
            // Each rule returns an empty string when the item is not its type or has no linked
            // shifts; any returned text lists every linked shift, one per line, for the deletion
            // manager.
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is syvovio_motorista_taxi))
                {
                    return "";
                }
                string mensagem = "";
                syvovio_motorista_taxi cadastroVerificar = itemAVerificar as syvovio_motorista_taxi;
                // Each check opens its own context so it queries current database rows rather than
                // entities already tracked by the screen's context.
                SyvoVioEntidades Contexto = new SyvoVioEntidades(Login.ConexaoStringSyvoVio);

                IQueryable<syvovio_plantao> consulta = Contexto.syvovio_plantao.Where(p => p.codi_motorista_taxi == cadastroVerificar.codi_motorista_taxi);

                foreach (syvovio_plantao item in consulta)
                {
                    // Like the cancel prompt, this reads data_inicio.Value, so a linked shift with
                    // no start date throws instead of adding a line.
                    mensagem += "Este Motorista está vinculado ao Plantão nº " + item.codi_plantao.ToString() + " de " + item.data_inicio.Value.ToShortDateString() + ".\n";
                }
                return mensagem;
            });

            // Same check for cars: a car linked to any shift, cancelled or not, produces a
            // blocking message.
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is syvovio_veiculo_taxi))
                {
                    return "";
                }
                string mensagem = "";
                syvovio_veiculo_taxi cadastroVerificar = itemAVerificar as syvovio_veiculo_taxi;
                SyvoVioEntidades Contexto = new SyvoVioEntidades(Login.ConexaoStringSyvoVio);

                IQueryable<syvovio_plantao> consulta = Contexto.syvovio_plantao.Where(p => p.codi_veiculo_taxi == cadastroVerificar.codi_veiculo_taxi);

                foreach (syvovio_plantao item in consulta)
                {
                    mensagem += "Este veículo está vinculado ao Plantão nº " + item.codi_plantao.ToString() + " de " + item.data_inicio.Value.ToShortDateString() + ".\n";
                }
                return mensagem;
            }
           );
        }
    }
}
