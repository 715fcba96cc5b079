/*
 * Central error reporting for this desktop app. The unhandled-exception handler does one of three
 * things: it shuts down on a lost database connection, drops errors whose stack trace carries a
 * marker, or passes the exception to mostrarMensagem. mostrarMensagem joins the user text, the
 * inner exceptions, a shortened location from FormataPilhaChamada and optional measures into one
 * message box text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;
using System.Windows.Input;

namespace Titanium.Utilitarios
{
	/// <summary>
	/// Composite key of two codes. Being a class, two instances holding equal codes are still
	/// unequal under default comparison.
	/// </summary>
	public class ChaveCompostaRateio
	{
		public short CodigoContaOperacional;

		public short CodigoCentroDeCustos;
	}

	public class ExcecaoValrazo
	{
		/// <summary>
		/// Tratador de exceções não previstas.
		/// </summary>
		public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// This exact provider message means the database connection could not be opened, so
			// the user is told and the application shuts down.
			if ((e.ExceptionObject as System.Exception).Message == "The underlying provider failed on Open.")
			{
				System.Windows.MessageBox.Show("A conexão com o banco de dados no servidor foi perdida. Será necessário carregar o Sistema novamente.\n\n\nPor favor, verifique sua conexão de rede e efetue novo Login. Em caso de dúvidas, por favor entre em contato com o Suporte Técnico Valrazo Sistemas através do telefone (99) 5555 0100.");
				App.Current.Shutdown();
			}
			else
			{
				// Exceptions whose stack trace contains this marker are dropped with no message.
				if ((e.ExceptionObject as System.Exception).StackTrace.Contains("SAPBusinessObjects"))
				{
					return;
				}

				mostrarMensagem("Ocorreu uma falha de execução. Lamentamos, mas o " + Settings.Default.Sistema + " será finalizado.", null, e.ExceptionObject as System.Exception);
			}
		}

		/// <summary>
		/// Monta e exibe uma mensagem para o usuário.
		/// </summary>
		/// <param name="mensagemUsuario">Mensagem simples para o usuário. Por exemplo, descrever um ação errada efetuada por ele.</param>
		/// <param name="mensagemMedidas">Se for necessário, lista de medidas que o usuário pode tomar.</param>
		/// <param name="ex">Exceção que será mostrada na mensagem.</param>
		public static void mostrarMensagem(string mensagemUsuario, List<string> mensagemMedidas, System.Exception ex, bool gerarMensagemOculta = false)
		{
			// A null exception produces nothing, not even the memory collection at the end.
			if (ex == null)
				return;

			if (ex.Message.Contains("A operação foi concluída com êxito"))
				return;

			try
			{
				// Clears any wait cursor so the dialog can be used.
				Mouse.OverrideCursor = null;

				// Fecha a janela de Msg de ALERTA, que deve ficar em SEGUNDO PLANO, para aparecer esta em PRIMEIRO plano...
				var janelaTop = Application.Current.Windows.Cast<Window>().FirstOrDefault(x => x is MensagemAlertaWindow);

				if (janelaTop != null)
				{
					janelaTop.Close();
				}
				// ...Até aqui.

				string detalheInnerIn = ex.InnerException == null ? "" : ex.InnerException?.ToString() + ex.InnerException.Message;
				detalheInnerIn = detalheInnerIn + (ex.InnerException != null && ex.InnerException.InnerException != null ? ex.InnerException.InnerException.ToString() : "");

				string msgTxt = "Atenção !!! Houve uma pausa inesperada no sistema.";
				if (!string.IsNullOrEmpty(mensagemUsuario))
				{
					msgTxt = mensagemUsuario;
				}

				// The support line is added only when a user is logged in and that user is not
				// TPS.
				if ((Login.UsuarioRegistrado != null) && (Login.UsuarioRegistrado.logi_usuario != "TPS"))
				{
					msgTxt += "\nSe necessário, acione o Suporte Técnico pelos telefones: (99)5555-0100, (99)95555-0101(Whats) ou (99)95555-0102 (Plantão)\n";
				}

				#region Tratamento según detalheInner

				if (detalheInnerIn.ToUpper().Contains("UNKNOWN COLUMN"))
				{
					msgTxt += "\nPossível solução: ATUALIZAR ESTRUTURAS na Tela de LOGIN.\n";
				}
				else if (detalheInnerIn.ToUpper().Contains("DATA TOO LONG"))
				{
					// The column name is the text between the first two single quotes of the inner
					// message; for example, "Data too long for column 'nome' at row 1" gives NOME.
					msgTxt += "\nO campo ";

					if (ex.InnerException.Message.Contains(("'")))
					{
						msgTxt += ex.InnerException.Message.Split(new char[1] { '\'' })[1].ToUpper();
					}
					else
					{
						msgTxt += "acima ";
					}

					msgTxt += " foi preechido com conteúdo MAIOR do que suporta.";
				}
				else if ((ex.InnerException != null) && (ex.InnerException.Message == "The underlying provider failed on Open."))
				{
					msgTxt += "\n\nPERDA DE CONEXÃO com o Banco de Dados.";
				}
				else
				{
					if (ex.InnerException != null)
					{
						// This replaces the whole message built so far, including the user text
						// and support line, with guidance naming the configured database and
						// server.
						if (detalheInnerIn.ToUpper().Contains("UNKNOWN DATABASE") || ex.InnerException.Message.Contains("Unable to connect"))
						{
							msgTxt = "Não foi possível estabelecer a Conexão com o Banco de Dados:\n    " + Settings.Default.nomeBanco.ToUpper() + " no Servidor " + Settings.Default.enderecoBanco.ToUpper();
							msgTxt += "\nNesse caso, verifique: ";
							msgTxt += "\n- Se ATUALIZOU o " + Login.NomeSistema + " Titanium RECENTEMENTE, deve reiniciá-lo;";
							msgTxt += "\n- Verique se o nome do SERVIDOR e do BANCO DE DADOS estão CORRETOS;";
							msgTxt += "\n- Certifique-se de que as CONEXÕES DE REDE estão OK.";
						}
					}
				}

				#endregion

				msgTxt = msgTxt + "\nExceção Disparada: " + (ex.InnerException == null ? ex.Message : ex.InnerException.Message + "\n" + ex.InnerException?.ToString());

				System.Diagnostics.StackTrace t = new System.Diagnostics.StackTrace(true);
				t.GetFrame(t.FrameCount - 1);

				if (ex.StackTrace != null)
				{
					// Keeps only the location of the top frame.
					msgTxt = msgTxt + "\nLocal da Exceção: " + FormataPilhaChamada(ex.StackTrace);
				}

				if (ex.Source != null)
				{
					msgTxt = msgTxt + "\nOrigem da Exceção:" + ex.Source;
				}

				if (mensagemMedidas != null)
				{
					msgTxt = msgTxt + "\nMEDIDAS POSSÍVEIS:";

					// Measures are lettered a), b), c) and so on, in list order.
					char ch = 'a';
					foreach (string s in mensagemMedidas)
					{
						msgTxt = msgTxt + "\n" + ch + ") " + s;
						ch++;
					}
				}

				// With gerarMensagemOculta set, the text is built but never shown.
				if (!gerarMensagemOculta)
				{
					System.Windows.MessageBox.Show(msgTxt, "Exceção em  " + DateTime.Now.ToString() + " - " + Login.NomeSistema + " Titanium - " + Login.VersaoSistema + " Win" + (Login.Versao64Bits ? "64" : "32") + " bits");
				}
			}
			catch (Exception exi)
			{
				// Failures while building or showing the message are reported only when they have
				// an inner exception; otherwise they pass silently.
				if (exi.InnerException != null)
				{
					if (exi.InnerException.ToString().ToUpper().Contains("UNKNOWN COLUMN"))
					{
						System.Windows.MessageBox.Show("Ausência de uma coluna na Estrutura.\n" + exi.InnerException?.ToString(), "Acompanhamento TÉCNICO de interrupções do Sistema...");
					}
					else
					{
						System.Windows.MessageBox.Show(exi.InnerException.ToString(), "Acompanhamento TÉCNICO de interrupções do Sistema...");
					}
				}
			}

			Utilitarios.GerenciadorMemoria.ColetaLixo();
		}

		public static string FormataPilhaChamada(string pilhaChamada)
		{
			string linhaTmp = "";

			int i = pilhaChamada.IndexOf(" in ", StringComparison.InvariantCulture);
			if (i >= 0)
			{
				linhaTmp = pilhaChamada.Substring(i + 4);

				int j = linhaTmp.IndexOf(" at ", StringComparison.InvariantCulture);
				if (j >= 0)
				{
					linhaTmp = linhaTmp.Substring(0, j);
				}

				return linhaTmp.Replace("line", "linha");
			}
			else
			{
				i = pilhaChamada.IndexOf(" na ", StringComparison.InvariantCulture);
				if (i >= 0)
				{
					linhaTmp = pilhaChamada.Substring(i + 4);

					int j = linhaTmp.IndexOf(" em ", StringComparison.InvariantCulture);
					if (j >= 0)
					{
						linhaTmp = linhaTmp.Substring(0, j);
					}
				}
			}

			if (!string.IsNullOrEmpty(linhaTmp))
			{
				return linhaTmp;
			}

			return pilhaChamada;
		}

		/// <summary>
		/// Always returns false; nothing is checked.
		/// </summary>
		public static bool IsDebug()
		{
			return false;
		}
	}
}
