/*
 * Row shape for the time-card report: one instance per punch record, with four punch times, the
 * note, and lateness texts that RelatorioWindow fills only when a time passes its threshold.
 */
using System;
using System.Data.Entity;
using System.Windows;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Movimento.MarcacaoPonto.Relatorios
{
    public class RelatorioMarcacaoPonto
    {
        public int codigoMarcacaoPonto { get; set; }
        public int codigoFuncionario { get; set; }
        public string nomeFuncionario { get; set; }
        public string dataMarcacaoPonto { get; set; }
        public TimeSpan horaEntrada { get; set; }
        public TimeSpan horaSaidaAlmoco { get; set; }
        public TimeSpan horaRetornoAlmoco { get; set; }
        public TimeSpan horaFinalExpediente { get; set; }
        public string observacaoMarcacaoPonto { get; set; }
        /// <summary>
        /// The lateness fields hold preformatted text such as "17    Minutos". RelatorioWindow
        /// leaves them null when the punch is on time or missing.
        /// </summary>
        public string totalMinutosEntradaAtrasado { get; set; }
        public string totalMinutoEntradaAlmocoAtrasado { get; set; }
        public string TotalMinutoBancoHorasEntrada { get; set; }
        public string TotalMinutoBancoHorasEntradaAlmoco { get; set; }
        public string TotalSaidaAlmoco { get; set; }
    }
}
