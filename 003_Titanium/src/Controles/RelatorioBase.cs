/*
 * Holds one report's title, description, Crystal Reports object and parameter list. Each parameter
 * is written twice: into the ParameterFields collection, which a viewer can take as its parameter
 * info, and straight into the report object. Failures in the second write are ignored, so the
 * collection is filled even when no report object is set.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium.Utilitarios;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace Titanium.Controles
{
	public class RelatorioBase
	{
		public string Titulo { get; set; } /* Título do Relatório */
		public string Descricao { get; set; } /* Descrição do Relatório */
		public ReportClass ClasseRelatorio { get; set; } /* Instância do objeto do Relatório */
		public ParameterFields Parametros { get; set; } /* Parâmetros que podem ser usados para filtrar o Relatório */
		public string Path { get; set; }
		public List<LinhaRelatorio> Detalhe { get; set; }
		public bool FonteDeDadosLocal { get; set; }

		#region Construtores
		/// <summary>
		/// Leaves ClasseRelatorio unset and takes the caller's ParameterFields as they are.
		/// </summary>
		public RelatorioBase(string titulo, string descricao, string path, ParameterFields parametros)
		{
			Path = path;
			Titulo = titulo;
			Descricao = descricao;
			Parametros = parametros;
		}
		public RelatorioBase(string titulo, string descricao, ReportClass classeRelatorio, bool fonteDeDadosLocal = false)
		{
			Titulo = titulo;
			Descricao = descricao;
			ClasseRelatorio = classeRelatorio;
			Parametros = new ParameterFields();
			FonteDeDadosLocal = fonteDeDadosLocal;
		}
		/// <summary>
		/// Sets neither ClasseRelatorio nor Path. Parameters defined later go only into Parametros.
		/// </summary>
		public RelatorioBase(string titulo, string descricao)
		{
			Titulo = titulo;
			Descricao = descricao;
			Parametros = new ParameterFields();
		}
		#endregion
		#region Métodos
		/// <summary>
		/// Adds a field holding one discrete value. An exception from SetParameterValue is
		/// swallowed, for example when ClasseRelatorio is null or has no parameter of that name,
		/// and the value remains in Parametros.
		/// </summary>
		public void DefineParametro(object nomeParametro, object valorParametro)
		{
			/* Adiciona o parametro pelo objeto Parametros */
			ParameterDiscreteValue discreteValue = new ParameterDiscreteValue();
			ParameterField field = new ParameterField();

			field.Name = nomeParametro.ToString();
			discreteValue.Value = valorParametro;
			field.CurrentValues.Add(discreteValue);

			Parametros.Add(field);

			/* Adiciona o parametro pelo ReportClass */
			try
			{
				ClasseRelatorio.SetParameterValue(nomeParametro.ToString(), valorParametro);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Adds one field with one discrete value per array element. An empty array gives a field
		/// with no current values. The whole array is then passed to the report object, and any
		/// failure there is ignored.
		/// </summary>
		public void DefineParametroMultivalorado(object nomeParametro, object[] valoresParametro)
		{
			/* Adiciona o parametro pelo objeto Parametros */
			ParameterField field = new ParameterField();

			field.Name = nomeParametro.ToString();
			foreach (var parameterDiscreteValue in valoresParametro.Select(o => new ParameterDiscreteValue { Value = o }))
			{
				field.CurrentValues.Add(parameterDiscreteValue);
			}

			Parametros.Add(field);

			/* Adiciona o parametro pelo ReportClass */
			try
			{
				ClasseRelatorio.SetParameterValue(nomeParametro.ToString(), valoresParametro);
			}
			catch
			{
			}
		}
		#endregion
		/// <summary>
		/// Shows an alert addressed to the logged-in user and returns true in every case.
		/// </summary>
		public static bool VerificaValidade()
		{
			MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", FALTA IMPLEMENTAR: Erros no Preechimento dos FILTROS:\n", CorFundo.CINZA, 0);
			return true;
		}
	}
}
