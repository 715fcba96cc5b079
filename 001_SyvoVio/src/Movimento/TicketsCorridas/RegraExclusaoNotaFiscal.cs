/*
 * Adds three rules to the shared GerenciadorExclusao.RegrasExclusao list whenever an instance is
 * constructed, one each for drivers, vehicles and routes. Each rule accepts any object and returns
 * an empty string for the types it does not handle. For its own type it opens a fresh context and
 * returns one line per ticket that references the item, giving the ticket number and date, so an
 * item with no tickets also yields an empty string. Constructing the class again appends three
 * more delegates.
 */
using System.Linq;
using SyvoVio;
using Titanium.Utilitarios;

namespace SyvoVio.Movimento.TicketsCorridas
{
    public class RegraExclusaoNotaFiscal : RegraExclusaoCreator
    {        
        public RegraExclusaoNotaFiscal()
        {
            GerenciadorExclusao.RegrasExclusao.Add(delegate(object itemAVerificar)
            {
                // Every rule in the shared list receives every item, so each one filters by type
                // first.
                if (!(itemAVerificar is syvovio_motorista_taxi))
                    return "";
                
                syvovio_motorista_taxi cadastroVerificar = itemAVerificar as syvovio_motorista_taxi;

                // A new context is created on each call, so the check reads the saved database
                // rows rather than the caller's context.
                SyvoVioEntidades entidade = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio);

                string ticketVinculado = "";

                // Example: a driver on tickets 7 and 9 gets two lines, each ending with a line
                // break.
                foreach (syvovio_ticket_corrida ticketNotas in entidade.syvovio_ticket_corrida.Where(p=> p.codi_motorista_taxi == cadastroVerificar.codi_motorista_taxi ))
                    ticketVinculado += "Este Motorista está vinculado ao Ticket nº " + ticketNotas.codi_ticket_corrida + " de "+ ticketNotas.data_ticket.Value.ToShortDateString()     + ".\n";

                return ticketVinculado;
            });

            GerenciadorExclusao.RegrasExclusao.Add(delegate(object itemAVerificar)
            {
               if (!(itemAVerificar is syvovio_veiculo_taxi))
                  return "";

               syvovio_veiculo_taxi cadastroVerificar = itemAVerificar as syvovio_veiculo_taxi;

               SyvoVioEntidades entidade = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio);

               string ticketVinculado = "";

               foreach (syvovio_ticket_corrida ticketNotas in entidade.syvovio_ticket_corrida.Where(p => p.codi_veiculo_taxi == cadastroVerificar.codi_veiculo_taxi))
                  ticketVinculado += "Este veículo está vinculado ao Ticket nº " + ticketNotas.codi_ticket_corrida + " de " + ticketNotas.data_ticket.Value.ToShortDateString() + ".\n";
               
               return ticketVinculado;
            });

            GerenciadorExclusao.RegrasExclusao.Add(delegate(object itemAVerificar)
            {
               if (!(itemAVerificar is syvovio_rota))
                  return "";

               syvovio_rota cadastroVerificar = itemAVerificar as syvovio_rota;

               SyvoVioEntidades entidade = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio);

               string ticketVinculado = "";

               foreach (syvovio_ticket_corrida ticketNotas in entidade.syvovio_ticket_corrida.Where(p => p.codi_rota == cadastroVerificar.codi_rota))
                  ticketVinculado += "Essa Rota está vinculada ao Ticketl nº " + ticketNotas.codi_ticket_corrida + " de " + ticketNotas.data_ticket.Value.ToShortDateString() + ".\n";

               return ticketVinculado;
            });

        }                        
    }
}
