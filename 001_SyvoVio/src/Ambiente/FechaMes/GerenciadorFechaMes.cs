/*
 * Deletes every ride ticket dated up to a month's last day, then moves the client's active period
 * to the following day through a second, separate context. Callers must subscribe to
 * TarefaAtualModificada before running, because each TarefaAtual assignment raises it to report
 * progress text. The static FechamentoEmAndamento flag is shared with the window that starts the
 * job, and this class clears it on the success path and the outer-failure path. The context passed
 * in is disposed by ExecutaFechamentoMes itself.
 */
using System;
using System.Data.Objects;
using System.Linq;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Ambiente.FechaMes
{
    public class GerenciadorFechaMes
    {
        /// <summary>
        /// Static, so one flag guards every instance; the caller sets it to true before starting
        /// and it is cleared again when the closing returns.
        /// </summary>
        public static bool FechamentoEmAndamento;

        public Exception ErroOcorrido;

        private string tarefaAtual;

        public string TarefaAtual
        {
            get { return tarefaAtual; }
            set
            {
                tarefaAtual = value;

                // Invoked without a null check, so a handler must be subscribed before TarefaAtual
                // is first set.
                TarefaAtualModificada.Invoke(null, null);
            }
        }

        public event EventHandler TarefaAtualModificada;

        public string ExecutaFechamentoMes(DateTime dataFinalMes, SyvoVioEntidades contexto)
        {
            using (var driveContext = contexto)
            {
                driveContext.CommandTimeout = 760;
                var horaInicio = DateTime.Now;

                try
                {
                    TarefaAtual = "Carregando Lista de Corridas para ELIMINAR...lançadas até " +
                                  dataFinalMes.ToShortDateString();
                    var listaCorridas = driveContext.syvovio_ticket_corrida.Where(
                        p => p.data_ticket <= dataFinalMes).ToList();

                    string tempoCorridoString;
                    var cont = 1;
                    var totalCorridas = listaCorridas.Count;

                    foreach (var corrida in listaCorridas)
                    {
                        try
                        {
                            tempoCorridoString = GerenciadorTempo.TempoDecorridoHhMmSs(horaInicio, DateTime.Now);
                            TarefaAtual += tempoCorridoString;

                            TarefaAtual = "Eliminando Corridas..." + cont + " de " + totalCorridas +
                                          "  em " + tempoCorridoString;
                            driveContext.syvovio_ticket_corrida.DeleteObject(corrida);

                            // Commits every 1000 deletions. For example, 2500 rows are saved at
                            // 1000 and at 2000, and the SaveChanges after the loop commits the
                            // remaining 500.
                            int resto;
                            Math.DivRem(cont, 1000, out resto);
                            if (resto == 0) driveContext.SaveChanges();
                            cont++;
                        }
                        catch (Exception ex)
                        {
                            // A failing row only records its exception and the loop continues, so
                            // the method can still return Sucesso with ErroOcorrido holding the
                            // last row error.
                            ErroOcorrido = ex;
                        }
                    }
                    driveContext.SaveChanges();

                    GerenciadorMemoria.LimpaLixo();
                }
                catch (Exception ex)
                {
                    // A failure while loading or saving returns here, before the active period is
                    // changed.
                    ErroOcorrido = ex;
                    FechamentoEmAndamento = false;
                    return "Erro:" + ex.Message;
                }

                using (var DriveContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
                {
                    // The active period starts the day after the closed month, e.g. closing 31/12
                    // sets it to 1/1. Login.ClienteValrazo is reloaded so the session sees the new
                    // date.
                    DriveContext.sistema_clientepacto.First().data_periodo_ativo = dataFinalMes.AddDays(1);
                    DriveContext.SaveChanges();
                    Login.ClienteValrazo = DriveContext.sistema_clientepacto.First();
                }
            }
            FechamentoEmAndamento = false;
            // The window compares against this exact text to tell success apart from the Erro:
            // message.
            return "Sucesso";
        }
    }
}
