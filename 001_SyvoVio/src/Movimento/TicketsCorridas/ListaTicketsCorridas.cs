/*
 * Builds the ticket/ride list screen for the logged-in company, with a ListaBase host that opens
 * DetalheTicketsCorridas as its detail screen, a report window and SelecaoFiltroCorridas as its
 * composite filter. Colecao supplies the rows: until a filter is chosen, it works out a default
 * date range from the company's tickets and writes it into SelecaoFiltroCorridas' static current
 * dates, which the query and the period label both read. Confirming the filter window stores its
 * predicate in Filtro, reloads the list and rewrites the period label. The list's delete action
 * marks a ticket cancelled instead of removing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Movimento.TicketsCorridas
{
   public class ListaTicketsCorridas : UserControl, ILista
    {
       private const string Titulo = "Tickets / Corridas";

       /// <summary>
       /// Extra row predicate taken from the composite filter window; while null, Colecao
       /// recomputes the default date range on each read.
       /// </summary>
       public Func<object, bool> Filtro { get; set; }
       public System.Enum PermissaoTela
       {
          get
          {
             return Permissoes.SyvoVio_Movimento_TicketsCorridasTL;
          }
       }

       public ListaTicketsCorridas()
       {
          Contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio);

         // adiciona as colunas da lista
          List<DataGridColumn> listaDataGridColumn = new List<DataGridColumn>
         {
             new ColunaTexto("Ticket", new Binding("codi_ticket_corrida"), 0.07,AlinhamentoColuna.DIREITA),                             
             new ColunaTexto("Data", new Binding("data_ticket") {StringFormat = "{0:d}"}, 0.10,AlinhamentoColuna.CENTRO), 
             new ColunaTexto("Hora", new Binding("hora_ticket"), 0.10,AlinhamentoColuna.CENTRO),                             
             new ColunaTexto("Motorista", new Binding("syvovio_motorista_taxi.nome_motorista_taxi"), 0.30,AlinhamentoColuna.ESQUERDA),               
             new ColunaTexto("Carro", new Binding("syvovio_veiculo_taxi.desc_veiculo_taxi"), 0.20,AlinhamentoColuna.ESQUERDA),               
             new ColunaTexto("Rota / Destino", new Binding("desc_rota"), 0.50,AlinhamentoColuna.ESQUERDA),               
             new ColunaTexto("Bandeira", new Binding("tipo_bandeira"), 0.08,AlinhamentoColuna.CENTRO), 
             new ColunaComposta("Valor", "valo_liquido", 0.09, AlinhamentoColuna.DIREITA) {BindingTexto = new Binding("valo_liquido") { StringFormat = "{0:c}" }, BindingFrente = new Binding("stat_cancelado") { Converter = new Utilitarios.ConversorCorCancelado() }},
             new ColunaTexto("Canc", new Binding("stat_cancelado") { Converter = new Utilitarios.ConversorSituacaoCancelado() }, 0.06,AlinhamentoColuna.ESQUERDA)             
          };

          // Cria a ListaBase, passando os parametros de personalizacao 
          ListaBaseTela = new ListaBase(
                                                 Titulo, // titulo da tela de lista
                                                  Contexto, // objectContext das entidades
                                                  Colecao, // IEnumerable com o binding da tela
                                                  listaDataGridColumn) // colunas na dataGrid
                                                  {
                                                     TipoJanelaRelatorio = typeof (SyvoVio.Movimento.TicketsCorridas.Relatorios.RelatorioWindowAsync),
                                                     TipoTelaDetalhe     = typeof (DetalheTicketsCorridas),

                                                     JanelaPesquisaComposta = new SelecaoFiltroCorridas(Contexto)
                                                  };

          // sobe o filtro (para ser utilizado na consulta da base) assim que o SelecaoFiltro chamar o evento
          ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += ((e,o) =>
                                                                           {
                                                                              // Filtro must be set before AtualizaLista so that
                                                                              // the reload reads the new predicate through
                                                                              // Colecao.
                                                                              this.Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                                                                              ListaBaseTela.AtualizaLista();
   
                                                                              exibeFiltrosAtivos();
                                                                           });

          // Coloca a funcionalidade de excluir na Lista
          ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

          // Tickets are not created from this list, and the delete button is relabelled because it
          // cancels the ticket.
          ListaBaseTela.OcultaBotaoIncluir = true;
          ListaBaseTela.excluirButton.Titulo     = "Cancelar";

          // Parametros de Pesquisa Disponiveis
          ListaBaseTela.AdicionaParametroPesquisa("Nº Ticket", "codi_ticket_corrida");
          ListaBaseTela.AdicionaParametroPesquisa("Motorista", "syvovio_motorista_taxi.nome_motorista_taxi");          
          ListaBaseTela.AdicionaParametroPesquisa("Rota / Destino", "desc_rota");
          ListaBaseTela.AdicionaParametroPesquisa("Veículo/Taxi", "syvovio_veiculo_taxi.desc_veiculo_taxi");

          // Exibe as informacoes do filtro ao lado da pesquisa(possiveis filtro extras colocados no SelecaoFiltro além do por data)
          ListaBaseTela.AdicionaNovoTituloFiltro("Período:", null, Brushes.Black);
          // The second filter title starts empty; exibeFiltrosAtivos fills the label at index 1
          // with the period text.
          ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);

          this.AddChild(ListaBaseTela);

          // Runs after ListaBaseTela was built, whose construction read Colecao and set the
          // default dates shown here.
          exibeFiltrosAtivos();
       }

       /// <summary>
       /// Cancels the selected ticket after confirmation: it sets stat_cancelado and saves through
       /// the list's context, so the row stays in the list.
       /// </summary>
       private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
       {
          if (ListaBaseTela.ItemSelecionado == null)
          {
             MensagemAlerta.Exibe("É necessário selecionar o Ticket na Lista para poder cancelá-lo", CorFundo.VERMELHO);
             return;
          }

          syvovio_ticket_corrida ticketcorrida = ListaBaseTela.ItemSelecionado as syvovio_ticket_corrida;

          // Any answer other than Yes leaves the ticket unchanged.
          if (MessageBox.Show("Confirma o CANCELAMENTO do Ticket nº " + ticketcorrida.codi_ticket_corrida.ToString() +"  de " + ticketcorrida.data_ticket.Value.ToShortDateString()+ " às " + ticketcorrida.hora_ticket.ToString() +"?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
          {
             return;
          }

          ticketcorrida.stat_cancelado = true;
          
          // salva a alteração no contexto
          ListaBaseTela.Contexto.SaveChanges();

          MensagemAlerta.Exibe("Ticket " + ticketcorrida.codi_ticket_corrida.ToString() + " CANCELADO com sucesso", CorFundo.VERDE);
       }


       /// <summary>
       /// Writes the current period into the filter label. A one-day range such as day 5 to day 5
       /// shows a single date, while day 5 to day 10 shows both dates joined by " a ".
       /// </summary>
       private void exibeFiltrosAtivos()
       {
          ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroCorridas.DataInicialAtual.ToShortDateString();
          ListaBaseTela.ObterTituloFiltro(1).Content = ListaBaseTela.ObterTituloFiltro(1).Content + (SelecaoFiltroCorridas.DataInicialAtual == SelecaoFiltroCorridas.DataFinalAtual ? "" : " a " + SelecaoFiltroCorridas.DataFinalAtual.ToShortDateString());
       }
              
       /// <summary>
       /// Text-search predicate for a row, driven by the selected parameter, whose index follows
       /// the order of the AdicionaParametroPesquisa calls. Accents are removed from both the typed
       /// text and the searched value before the substring test.
       /// </summary>
       public bool AplicaPesquisa(object o)
       {
          // An empty search box accepts every row.
          if (string.IsNullOrEmpty(ListaBaseTela.TextoPesquisa))
          {
             return true;
          }

          string buscaTratada = ListaBaseTela.TextoPesquisa.RemoveAcentos();
          syvovio_ticket_corrida ticketcorrida = o as syvovio_ticket_corrida;
          String valorPesquisa = "";

          int ticket;

          // FAZ A PESQUISA
         
          switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
          {
             case 0:
                // Numeric text searches only by exact ticket number, so "123" matches ticket 123
                // and no driver or vehicle text.
                if (int.TryParse(buscaTratada, out ticket))
                {
                   return ticketcorrida.codi_ticket_corrida == ticket;
                }

                // Non-numeric text is searched in the driver name and the vehicle description
                // joined by "_", and either may be absent.
                if (ticketcorrida.syvovio_motorista_taxi != null)
                 valorPesquisa  += ticketcorrida.syvovio_motorista_taxi.nome_motorista_taxi;

                if (ticketcorrida.syvovio_veiculo_taxi != null)
                   valorPesquisa += "_" + ticketcorrida.syvovio_veiculo_taxi.desc_veiculo_taxi;
                
                break;
             case 1:
                if (ticketcorrida.syvovio_motorista_taxi != null)
                    valorPesquisa += ticketcorrida.syvovio_motorista_taxi.nome_motorista_taxi;
                break;
             case 2:
                // The search uses desc_rota, the same field the list column and the parameter
                // name show.
                if (ticketcorrida.desc_rota  != null)
                   valorPesquisa = ticketcorrida.desc_rota;
                break;
             // Vehicle search, matched against the description with a leading "_".
             case 3:

                if (ticketcorrida.syvovio_veiculo_taxi != null)
                   valorPesquisa += "_" + ticketcorrida.syvovio_veiculo_taxi.desc_veiculo_taxi;
                break;
          }

          // With no parameter case taken, or with null fields, the value stays empty and only
          // matches an empty search text.
          return valorPesquisa.RemoveAcentos().Contains(buscaTratada);
       }

       
       public IEnumerable<object> Colecao
       {
            get
              {
                // Default range: it starts today when the company has a ticket dated today or
                // later, otherwise on the day of its latest ticket. The end is never before today.
                // Example: today is day 10 and the latest ticket is on day 5, so the range becomes
                // day 5 to day 10.
                if (this.Filtro == null)
                {
                   DateTime dataInicial = DateTime.Today; DateTime dataFinal = DateTime.Today;

                   // A company with no tickets keeps today as both start and end.
                   if (Contexto.syvovio_ticket_corrida.Any(p => p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa))
                   {                     
                      if (!Contexto.syvovio_ticket_corrida.Where(p => p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa).Any(p => p.data_ticket >= dataInicial))
                         dataInicial = Contexto.syvovio_ticket_corrida.Where(p => p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa).Max(p => p.data_ticket).Value;
                      
                      // The end starts as the latest ticket date, which may be later than today.
                      dataFinal = Contexto.syvovio_ticket_corrida.Where(p => p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa).Max(p => p.data_ticket) ?? DateTime.Today;
                   }
                  

                   SelecaoFiltroCorridas.DataInicialAtual = dataInicial;
                  SelecaoFiltroCorridas.DataFinalAtual = (dataFinal < DateTime.Today ? DateTime.Today : dataFinal);                   
                }                              

                // Rows are restricted to the registered company and the inclusive current date
                // range, with the highest ticket number first.
                var colecao = from p in Contexto.syvovio_ticket_corrida
                              where p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa
                              && p.data_ticket >= SelecaoFiltroCorridas.DataInicialAtual
                              && p.data_ticket <= SelecaoFiltroCorridas.DataFinalAtual
                              orderby p.codi_ticket_corrida descending
                                  select p;
                                                              
                // Filtro is a Func, not an expression, so it is applied in memory after the
                // date-range query and is evaluated lazily. The unfiltered case is materialized
                // with ToList.
                return this.Filtro == null ? colecao.ToList() : colecao.Where(this.Filtro);
            }
        }

       /// <summary>
       /// Created once in the constructor and read by the event handlers, the search predicate and
       /// the period label.
       /// </summary>
       public ListaBase ListaBaseTela { get; private set; }
       public SyvoVioEntidades Contexto;
    }
}
