/*
 * Builds the fixed option lists that feed combo boxes. Each class fills a public ListaItens in its
 * constructor with ItemCaixaCombinacao entries that pair a display text with either a numeric key
 * (chaveNumerica) or a one-letter key (chaveCaractere). Every class except ModeloEtiquetaItem is a
 * constant table, so each new instance yields the same entries in the same order, and that order
 * is the one shown to the user. ModeloEtiquetaItem instead reads Login.PontoDeAcesso while it is
 * being constructed, so its list reflects the access point settings at that moment only.
 */
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
	/// <summary>
	/// Offers only the label kinds the current access point has enabled, with one entry for each
	/// layo_etiqueta_* setting greater than zero. Keys here name the label kind, not the layout:
	/// gondola 1, barcode 0, jewelry 2, packaging 3.
	/// </summary>
	public class ModeloEtiquetaItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public ModeloEtiquetaItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao>();

			// When enabled, the gondola entry is always first.
			if (Login.PontoDeAcesso.layo_etiqueta_gondola > 0)
			{
				ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "Identificação em Gôndola (IDG)" });
			}

			// The barcode setting is a layout number from 1 to 13 that picks the description shown
			// by the single barcode entry, using the same numbering as LayoutEtiquetaBarrasItem.
			var codBarraCombo = Login.PontoDeAcesso.layo_etiqueta_cod_barras;
			string codBarraExibicao = "";

			// Zero or below adds no barcode entry. A positive value outside 1 to 13, such as 14,
			// matches no branch, so an entry is still added with an empty text.
			if (codBarraCombo > 0)
			{
				if (codBarraCombo == 1)
					codBarraExibicao = "3 Col x 33 mm x 21mm Padrão (3x33)";

				else if (codBarraCombo == 2)
					codBarraExibicao = "3 Col x 33 mm x 21mm CM.Mod.O1(3x33)";

				else if (codBarraCombo == 3)
					codBarraExibicao = "3 Col x 33 mm x 21mm CM.Mod.O2(3x33)";

				else if (codBarraCombo == 4)
					codBarraExibicao = "3 Col x 33 mm x 21mm SEM BARRAS(3x33)";

				else if (codBarraCombo == 5)
					codBarraExibicao = "2 Col x 40 mm x 70mm CONFECÇÕES(40x70)";

				else if (codBarraCombo == 6)
					codBarraExibicao = "5 Col x 26 mm x 15mm ATM.LX300(5x26)";

				else if (codBarraCombo == 7)
					codBarraExibicao = "3 Col x 33 mm x 21mm YAN (3x33)";

				else if (codBarraCombo == 8)
					codBarraExibicao = "3 Col x 33 mm x 21mm ATM.Stripe(3x33)";

				else if (codBarraCombo == 9)
					codBarraExibicao = "3 Col x 70 mm x 30mm PAPEL A4(70x30)";

				else if (codBarraCombo == 10)
					codBarraExibicao = "6 Col x 31 mm x 17mm PIMACO Mod.348 A4";

				else if (codBarraCombo == 11)
					codBarraExibicao = "3 Col x 33 mm x 21mm ATM.21mm(3x33)";

				else if (codBarraCombo == 12)
					codBarraExibicao = "3 Col x 33 mm x 15mm LIS.15mm(3x33)";

				else if (codBarraCombo == 13)
					codBarraExibicao = "3 Col x 33 mm x 21mm SEM CÓDIGO(3x33)";

				// The barcode entry always carries key 0 whatever layout was chosen; the layout
				// shows only in the text.
				ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = codBarraExibicao });
			}

			if (Login.PontoDeAcesso.layo_etiqueta_joias > 0)
			{
				ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "1 Col X 50mm X ~10mm p/ Jóias (1x50)" });
			}

			// Example: with gondola 0, barcode 5, jewelry 1 and packaging 0, the list is the
			// clothing layout text with key 0, followed by the jewelry entry with key 2.
			if (Login.PontoDeAcesso.layo_etiqueta_embalagem > 0)
			{
				ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 3, texto = "1 Col x 80 mm x ~35mm (1x80)" });
			}

			// When no label kind is enabled, a placeholder keeps the combo from being empty. It
			// reuses key 0, the barcode entry's key, so code that must tell the two apart has to
			// look at the text or the settings.
			if (ListaItens.Count == 0)
			{
				ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Ponto de Acesso NÃO CONFIGURADO" });
			}
		}
	}

	/// <summary>
	/// Full table of barcode label layouts. Key 0 means none, and keys 1 to 13 match the
	/// layo_etiqueta_cod_barras values that ModeloEtiquetaItem turns into longer descriptions.
	/// </summary>
	public class LayoutEtiquetaBarrasItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public LayoutEtiquetaBarrasItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao>();
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhuma" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "3x33x~21 Padrão" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "3x33x~21 CM.Mod.O1" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 3, texto = "3x33x~21 CM.Mod.O2" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 4, texto = "3x33x~21 SEM BARRAS" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 5, texto = "2x40x~70 CONFECÇÕES" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 6, texto = "5x26x~15 ATM.Lx300" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 7, texto = "3x33x~21 YAN" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 8, texto = "3x33x~21 ATM.Z-Stripe" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 9, texto = "3x70x~30 PAPEL A4" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 10, texto = "6x31x17 PIMACO 348 A4" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 11, texto = "3x33x~21 ATM.21mm" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 12, texto = "3x33x~15 LIS.15mm" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 13, texto = "3x33x~21 SEM CÓDIGO" });
		}
	}

	/// <summary>
	/// The jewelry, gondola and packaging tables share one shape: key 0 for none and key 1 for the
	/// single standard layout.
	/// </summary>
	public class LayoutEtiquetaJoiasItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public LayoutEtiquetaJoiasItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao>();
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhuma" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "1x50x~10 Padrão" });
		}
	}

	public class LayoutEtiquetaGondolaItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public LayoutEtiquetaGondolaItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao>();
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhuma" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "1x90x~28 Padrão" });
		}
	}

	public class LayoutEtiquetaEmbalagemItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public LayoutEtiquetaEmbalagemItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao>();
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhuma" });
			ListaItens.Add(new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "1x80x~35 Padrão" });
		}
	}

	/// <summary>
	/// Receipt layouts: key 0 is A4 paper, and keys 1 and 2 are two 80 mm roll modes.
	/// </summary>
	public class LayoutReciboItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public LayoutReciboItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao> {
				new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Papel A4" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "Bobina 80mm Impressão Direta" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "Bobina 80mm Crystal/Windows" }
			};
		}
	}

	public class LayoutTicketItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public LayoutTicketItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao> {
				new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Papel A4" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "Bobina 80mm" }
			};
		}
	}
		
	/// <summary>
	/// Keys are not contiguous, and the testing variant uses 9, so a stored value must be matched
	/// by key, not by list position.
	/// </summary>
	public class ProvedorTefItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public ProvedorTefItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao> {
				new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhum" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "TEF Elgin" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "PayGo" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 9, texto = "PayGo (homologação)" }
			};
		}
	}

	/// <summary>
	/// Only keys 0 and 2 exist, so the roll entry sits at index 1 while its stored key is 2.
	/// </summary>
	public class LayoutDanfceItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public LayoutDanfceItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao> {
				new Controles.ItemCaixaCombinacao { chaveNumerica = 0, texto = "Papel A4" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "Bobina 80mm" }
			};
		}
	}

	/// <summary>
	/// Keys run from 1 to 18 with gaps, and 13 is listed before 12, so display order and key order
	/// differ.
	/// </summary>
	public class SoftwareValrazoItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public SoftwareValrazoItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao> {
				new Controles.ItemCaixaCombinacao { chaveNumerica = 1, texto = "Supra Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 2, texto = "Supra PDV Titanium        " },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 3, texto = "Sawer Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 4, texto = "G-Doc Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 5, texto = "Cash Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 6, texto = "Gourmet Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 7, texto = "Farm-S Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 8, texto = "Personal Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 9, texto = "SyvoVio Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 10, texto = "Frota Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 11, texto = "TEF" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 13, texto = "Sawer DOS" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 12, texto = "Cash DOS" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 14, texto = "Personal DOS" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 15, texto = "e-Park Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 16, texto = "ContaCerta Titanium" },
				new Controles.ItemCaixaCombinacao { chaveNumerica = 18, texto = "GpsFacil" },
			};
		}
	}

	/// <summary>
	/// Entries from here on set only chaveCaractere, not chaveNumerica, so selection must work on
	/// the letter key.
	/// </summary>
	public class TipoLicencaSoftwareItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public TipoLicencaSoftwareItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao> {
				new Controles.ItemCaixaCombinacao { chaveCaractere = "M", texto = "Mensal" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "A", texto = "Anual" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "F", texto = "Flutuante30" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "S", texto = "Semestral" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "D", texto = "Definitiva" },
			};
		}
	}

	/// <summary>
	/// Same letters M and A as the first two entries of TipoLicencaSoftwareItem.
	/// </summary>
	public class TipoRecorrenciaItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public TipoRecorrenciaItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao> {
				new Controles.ItemCaixaCombinacao { chaveCaractere = "M", texto = "Mensal" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "A", texto = "Anual" }
			};
		}
	}

	/// <summary>
	/// Letters do not follow alphabetical order: Z means authorized and A means awaiting delivery,
	/// so each status must be mapped by its letter.
	/// </summary>
	public class StatusPedidoCompraItem
	{
		public List<Titanium.Controles.ItemCaixaCombinacao> ListaItens { get; set; }

		public StatusPedidoCompraItem()
		{
			ListaItens = new List<Controles.ItemCaixaCombinacao> {
				new Controles.ItemCaixaCombinacao { chaveCaractere = "D", texto = "Em DIGITAÇÃO" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "G", texto = "AGUARDANDO AUTORIZAÇÃO" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "Z", texto = "COMPRA AUTORIZADA" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "A", texto = "AGUARDANDO ENTREGA" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "F", texto = "FINALIZADO" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "P", texto = "ENTREGA PARCIAL" },
				new Controles.ItemCaixaCombinacao { chaveCaractere = "C", texto = "CANCELADO" },
			};
		}
	}
}
