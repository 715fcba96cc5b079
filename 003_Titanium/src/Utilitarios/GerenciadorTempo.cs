using System;

namespace Titanium.Utilitarios {
    public static class GerenciadorTempo {

        #region GESTÃO TEMPO

        /// <summary>
        /// A hora do dia em segundos inteiros, sem fração, qualquer que seja o formato de hora da cultura.
        /// </summary>
        public static TimeSpan HoraAtual() => TimeSpan.FromSeconds(Math.Floor(DateTime.Now.TimeOfDay.TotalSeconds));

        /// <summary>
        /// Obter o tempo em horas, minutos e segundos aproximados da diferença de horas.
        /// </summary>
        /// <param name="horaInicio">DateTime da Hora do Início</param>
        /// <param name="horaFim">DateTime a Hora do Fim</param>
        /// <returns>String com uma aproximação da diferença de horas no formato: HH:mm:ss</returns>
        public static string TempoDecorridoHhMmSs(DateTime horaInicio, DateTime horaFim) {
            double totalSegundos = (horaFim - horaInicio).TotalSeconds;
            double segundos = totalSegundos % 60;
            double totalMinutos = Math.Truncate(totalSegundos / 60);
            double minutos = totalMinutos % 60;
            double horas = Math.Truncate(totalMinutos / 60);

            if (horas != 0) {
                return string.Format("{0:00h}:{1:00m}:{2:00s}", horas, minutos, segundos);
            }
            if (minutos == 0) {
                return string.Format("{0:n2}", segundos) + "s";
            }
            return string.Format("{0:00m}:{1:00s}", minutos, segundos);
        }
        /// <summary>
        /// Calcula a quantidade de anos, meses e dias entre o Hoje e uma data passada
        /// </summary>
        /// <param name="dataInicio">Data a ser pesquisada</param>
        public static string TempoDecorridoAnosMesesDias(DateTime dataInicio) {
            int dias = (int)DateTime.Today.Subtract(dataInicio).TotalDays;

            decimal anos = Math.Truncate((decimal)(dias / 365));
            int restoEmDias1, tmp = 0, meses;
            Math.DivRem(dias, 365, out restoEmDias1);
            if (restoEmDias1 > 30) {
                tmp = Convert.ToInt32(Math.Truncate((decimal)(restoEmDias1 / 30)));
                Math.DivRem((restoEmDias1 - (tmp * 30)), 365, out meses);
            } else {
                meses = restoEmDias1;
            }

            string texto = "";
            texto = anos > 1 ? anos + " Anos" : anos == 1 ? "1 Ano " : "";
            texto += (anos > 0 && tmp == 0 && meses > 0) ? " e " : "";

            texto += tmp > 1 ? " " + tmp + " Meses " : tmp == 1 ? " 1 Mês " : "";
            texto += (meses > 0 && tmp > 0) ? " e " : "";

            texto += meses > 1 ? meses + " Dias " : meses == 1 ? " Dia " : "";

            // Zero days gives this text.
            if (anos + tmp + meses == 0) {
                texto = "Menos de 1 dia de Vida";
            }

            return texto;
        }

        #endregion
    }
}
