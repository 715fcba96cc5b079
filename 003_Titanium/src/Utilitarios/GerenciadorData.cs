using MySql.Data.MySqlClient;
using System;
using System.Windows.Forms;

namespace Titanium.Utilitarios
{
	public class GerenciadorData
	{
		/// <summary>
		/// Returns null when the connection fails, when the database name is empty, or when the
		/// server value cannot be parsed with the current culture.
		/// </summary>
		public static DateTime? ObterDataHoraServidor()
		{
			// Caso o programa esteja sendo executado no mesmo computador que o Banco de Dados, utilizar a data e a hora do próprio computador
			if (Settings.Default.enderecoBanco.ToUpper() == TrataString.RemoveAcentos(SystemInformation.ComputerName).ToUpper() ||
				Settings.Default.enderecoBanco.ToUpper() == "LOCALHOST")
				return DateTime.Now;

			string conexaoComBancoNovo = "server=" + Settings.Default.enderecoBanco + "; " +
									"database=" + Settings.Default.nomeBanco + "; " +
									"uid=" + Login.UserBanco + "; " +
									"password=" + Login.PasswordBanco + "; " +
									"port=" + Login.PortaMySqlServer;
			MySqlConnection conn = new MySqlConnection(conexaoComBancoNovo);
			try
			{
				conn.Open();
			}
			catch (System.Data.Common.DbException)
			{
				return null;
			}

			// The empty database name is checked only after the connection has opened.
			if (string.IsNullOrEmpty(Settings.Default.nomeBanco))
			{
				conn.Close();
				return null;
			}

			MySqlCommand cmdSql = new MySqlCommand("SELECT SYSDATE()", conn);
			cmdSql.CommandType = System.Data.CommandType.Text;
			string dataHora = cmdSql.ExecuteScalar().ToString();
			conn.Close();

			if (DateTime.TryParse(dataHora, out DateTime dtRetorno))
				return dtRetorno;

			return null;
		}

		/// <summary>
		/// Retorna o último dia do mês
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public static DateTime UltimoDiaDoMes(DateTime data)
		{
			// Example: 10/02/2024 gives 29/02/2024. Input rejected by
			// GerenciadorObjetos.EstaNullOuMinValue returns DateTime.MinValue.
			if (!GerenciadorObjetos.EstaNullOuMinValue(data))
				return new DateTime(data.Year, data.Month, DateTime.DaysInMonth(data.Year, data.Month));

			return DateTime.MinValue;
		}

		/// <summary>
		/// Obtém a próxima data de um dia útil (sem feriados/fim de semana)
		/// </summary>
		/// <param name="data">Data para verificar o próximo dia útil futuro</param>
		/// <param name="decrementaDiaUtil">Recua o dia caso ele seja um feriado/fim de semana</param>
		/// <returns></returns>
		public static DateTime DiaUtilProximo(DateTime data, bool decrementaDiaUtil = false)
		{
			// Steps one day at a time, forward or backward, until it reaches a day that is neither
			// a holiday nor a Saturday or Sunday. A working day is returned unchanged.
			if (EhFeriado(data) != "" || EhFimDeSemana(data))
				return DiaUtilProximo(data.AddDays(decrementaDiaUtil ? -1 : 1), decrementaDiaUtil);

			return data;
		}

		/// <summary>
		/// Retorna o dia útil futuro desconsiderando feriados e finais de semana.
		/// </summary>
		/// <param name="diaInicial">A partir deste dia que será contado</param>
		/// <param name="diasContar">Conta X dias úteis são diasContar a partir da Data informada</param>
		/// <returns></returns>
		public DateTime DiaUtilFuturo(DateTime diaInicial, int diasContar)
		{
			// se o diasContar for menor que 0 retorna o dia atual.
			if (diasContar < 0)
				return diaInicial;

			// Non-working days are passed over without being counted. From a Friday with
			// diasContar = 1 the result is the next Monday, or later if that Monday is a holiday.
			// diasContar = 0 returns diaInicial even when it is not a working day.
			DateTime diaAtual = diaInicial;

			// realiza a contagem de dias úteis
			for (int i = 0; i < diasContar; i++)
			{
				// adiciona um dia a mais a contagem a cada repetição.
				diaAtual = diaAtual.AddDays(1);

				// se não for dia útil
				if (GerenciadorData.DiaUtilProximo(diaAtual, true) != diaAtual)
					// se for feriado ou final de semana ele não conta decrementa o dia atual e incrementa depois
					i--;
			}

			return diaAtual;
		}

		/// <summary>
		/// Verifica se o Dia informado é Dia útil (sem feriados/fim de semana)
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public static bool EhDiaUtil(DateTime data)
		{
			return EhFeriado(data) == "" && !EhFimDeSemana(data);
		}

		/// <summary>
		/// Retorna se o dia informado é " Sábado ou Domingo "
		/// </summary>
		/// <param name="data"></param>
		public static bool EhFimDeSemana(DateTime data)
		{
			// Verifico se eh sabado ou domingo
			return data.DayOfWeek == DayOfWeek.Saturday || data.DayOfWeek == DayOfWeek.Sunday;
		}

		/// <summary>
		/// Retorna se o dia informado é " Domingo "
		/// </summary>
		/// <param name="data"></param>
		public static bool EhDomingo(DateTime data)
		{
			// Verifico se eh domingo
			return data.DayOfWeek == DayOfWeek.Sunday;
		}

		/// <summary>
		/// Retorna se o dia é feriado
		/// </summary>
		/// <param name="data"></param>
		public static string EhFeriado(DateTime data)
		{
			// verifico se é algum destes feriados "móveis"
			DateTime[] feriadoMovel = CalculaMoveis(data.ToString("yyyy"));

			// Páscoa
			if (feriadoMovel[0].Date == data.Date)
				return "PÁSCOA " + data.ToString("yyyy");

			// Sexta-feira Santa
			if (feriadoMovel[0].Date.AddDays(-2) == data.Date)
				return "SEXTA-FEIRA SANTA " + data.ToString("yyyy");

			// carnaval (terça-feira)
			if (feriadoMovel[1].Date == data.Date)
				return "CARNAVAL " + data.ToString("yyyy");

			// Quarta-feira de cinzas 
			if (feriadoMovel[1].Date.AddDays(1) == data.Date)
				return "QUARTA-FEIRA DE CINZAS " + data.ToString("yyyy");

			// Corpus Christi
			if (feriadoMovel[2].Date == data.Date)
				return "CORPUS CHRISTI " + data.ToString("yyyy");

			// Confraternização Universal
			if ((data.Date.Month == 1))
				if (data.Date.Day == 1)
					return "CONFRATERNIZAÇÃO UNIVERSAL " + data.ToString("yyyy");

			// Dia do Trabalho
			if ((data.Date.Month == 5))
				if (data.Date.Day == 1)
					return "DIA DO TRABALHO " + data.ToString("yyyy");

			// Independência do Brasil
			if ((data.Date.Month == 9))
				if (data.Date.Day == 7)
					return "INDEPENDÊNCIA DO BRASIL " + data.ToString("yyyy");

			// Tiradentes
			if ((data.Date.Month == 4))
				if (data.Date.Day == 21)
					return "DIA DE TIRADENTES " + data.ToString("yyyy");

			// Nossa Senhora Aparecida 
			if ((data.Date.Month == 10))
				if (data.Date.Day == 12)
					return "DIA DE N. SRA. APARECIDA " + data.ToString("yyyy");

			// Proclamação da República
			if ((data.Date.Month == 11))
				if (data.Date.Day == 15)
					return "PROCLAMAÇÃO DA REPÚBLICA " + data.ToString("yyyy");

			// Dia de Finados
			if ((data.Date.Month == 11))
				if (data.Date.Day == 2)
					return "FINADOS " + data.ToString("yyyy");

			// Natal
			if ((data.Date.Month == 12))
				if (data.Date.Day == 25)
					return "NATAL " + data.ToString("yyyy");

			// An empty string means the date is not a holiday, and callers test against "" rather
			// than null. Holiday names carry the year, e.g. "NATAL 2024".
			return "";
		}

		/// <summary>
		/// Calcula e retorna os feriados móveis para o ANO fornecido
		/// </summary>
		/// <param name="Ano">O ano ex: 2009. Esta função pode calcular feriados para anos de 1900 até 2299</param>
		/// <returns>Um array contendo 3 elementos do tipo DateTime. A ordem de retorno é: 1-Pascoa 2-Carnaval 3-Corpus Cristi</returns>
		private static DateTime[] CalculaMoveis(string Ano)
		{
			// Result indexes: 0 is Easter, 1 is Carnival Tuesday (Easter − 47 days), 2 is Corpus
			// Christi (Easter + 60). EhFeriado also derives Good Friday (Easter − 2) and Ash
			// Wednesday (Carnival + 1).
			DateTime[] RetVal = new DateTime[3];
			// Only the first four characters are read, so the string must start with a four-digit
			// year.
			int ano = Convert.ToInt32(Ano.Substring(0, 4));

			int A = 0;
			int B = 0;

			// Observaçao importante - os intervalos aqui usados podem ser estendidos para mais anos sem nenhum constragimento
			if ((ano >= 1900) & (ano <= 2099))
			{
				// A and B change by century range. Years outside 1900–2299 fall back to the
				// 1900–2099 pair.
				A = 24;
				B = 5;
			}
			else if ((ano >= 2100) & (ano <= 2199))
			{
				A = 24;
				B = 6;
			}
			else if ((ano >= 2200) & (ano <= 2299))
			{
				A = 25;
				B = 7;
			}
			else
			{
				A = 24;
				B = 5;
			}

			// Procedimentos para cálculo das datas dos feriados
			int a = ano % 19;
			int b = ano % 4;
			int c = ano % 7;
			int d = (19 * a + A) % 30;
			int e = (2 * b + 4 * c + 6 * d + B) % 7;
			int FDias, FMes;

			// Calculo propriamente dito
			if ((d + e) > 9)
			{
				FDias = d + e - 9;
				FMes = 4;
				// Gauss's exceptions (1981, 2049, 2076...): 26 April and, for d = 28, e = 6, a > 10, 25 April fall a week early.
				if (FDias == 26 || (FDias == 25 && d == 28 && e == 6 && a > 10))
					FDias -= 7;
			}
			else
			{
				FDias = d + e + 22;
				FMes = 3;
			}

			// Worked example for 2024: a = 10, b = 0, c = 1, d = 4, e = 5. d + e = 9 is not above
			// 9, so the day is 9 + 22 = 31 March, which makes Carnival 13 February and Corpus
			// Christi 30 May.
			DateTime pascoa = new DateTime(ano, FMes, FDias);
			RetVal[0] = pascoa;

			DateTime Carnaval = pascoa.AddDays(-47);
			RetVal[1] = Carnaval;

			DateTime CorpusChristi = pascoa.AddDays(60);
			RetVal[2] = CorpusChristi;

			return RetVal;
		}
	}
}
