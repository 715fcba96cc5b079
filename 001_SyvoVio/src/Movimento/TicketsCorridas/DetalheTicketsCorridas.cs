using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium.Utilitarios;
using Titanium.Controles;

namespace SyvoVio.Movimento.TicketsCorridas
{
   /// <summary>
   /// Detail screen for one ticket. An existing ticket opens read-only, and only cancelling is
   /// allowed, from the list.
   /// </summary>
   public class DetalheTicketsCorridas : UserControl
   {
       private const string Titulo = "Ticket / Corrida";

       public GridDetalheTicketsCorridas detalhe;
       public static BindingListCollectionView View;
       public bool AbertaModoLancamento = false;
       public DetalheBase detalheBase;

      public DetalheTicketsCorridas(SyvoVioEntidades contexto, object itemEdicao)
      {           
          if (itemEdicao != null)
          {
             int codigo = ((syvovio_ticket_corrida)itemEdicao).codi_ticket_corrida;
             // The view holds only the query for this ticket's code, so the screen's binding sees
             // just that one record.
             View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.syvovio_ticket_corrida.Where(p => p.codi_ticket_corrida == codigo));
             // This selects the passed entity as the current item. It only matches if that entity
             // was loaded by the same context.
             View.MoveCurrentTo(itemEdicao);
          }
          else
             View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.syvovio_ticket_corrida.Where(p => p.codi_ticket_corrida == 0));

         detalhe = new GridDetalheTicketsCorridas(contexto);

         //////////////////////////////////////////////////////////////////////////////////
         // Neste caso não utiliza o SaveBase

         detalheBase = new DetalheBase();
         this.AddChild(detalheBase);

         //adiciona o grid específico da tela na área de dados da base
         detalheBase.GridDetalheDados.Children.Add(detalhe);

         //adiciona o título com o nome da tela na área de botões da base
         detalheBase.Titulo = Titulo;
         
         //faz a ligação com o banco e passa o binding da tela
         detalheBase.inicializaBanco(contexto, View);
                  
         //seta a visualiação do form atual para Adição ou Visualização
         if (itemEdicao == null)
         {
            // Passing null opens insertion mode on an empty view, because no ticket has code 0.
            detalheBase.iniciaInsercao();
         }
         else
         {
            var ticketcorrida = (syvovio_ticket_corrida)itemEdicao;
            detalheBase.iniciaVisualizacao(itemEdicao);
            // So pode cancelar
            detalheBase.alterarButton.Visibility =  Visibility.Collapsed;

            // A ticket with no date shows an empty date in the header.
            detalheBase.AdicionaSubTituloCabecalho("Ticket nº " + ticketcorrida.codi_ticket_corrida.ToString() + "  de  " + (ticketcorrida.data_ticket.HasValue ? ticketcorrida.data_ticket.Value.ToShortDateString() : "") + "  às  " +ticketcorrida.hora_ticket.ToString(),null,Brushes.BlueViolet);
         }
      }
    }
}
