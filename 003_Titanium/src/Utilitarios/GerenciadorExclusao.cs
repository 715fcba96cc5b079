/*
 * Gathers the reasons that block deleting an item. Callers register rules in the shared static
 * list. SolicitarExclusao runs every rule on the item and joins the non-blank messages, returning
 * an empty string when none objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Titanium.Utilitarios {
	public static class GerenciadorExclusao {
		public static List<Func<Object, string>> RegrasExclusao = new List<Func<object, string>>();

		public static string SolicitarExclusao(object item) {
			var excluir = "";
			foreach (var regraExcluirCallback in RegrasExclusao) {
				var mensagemRetorno = regraExcluirCallback(item);
				// The length is checked before appending, so the text can pass 65000 by one
				// message. Rules still run after that point, but their messages are dropped.
				if (!string.IsNullOrWhiteSpace(mensagemRetorno) && excluir.Length < 65000) excluir += mensagemRetorno + "\n";
			}

			if (!string.IsNullOrWhiteSpace(excluir)) {
				// Drops the trailing newline left by the last message.
				excluir = excluir.Substring(0, excluir.Count() - 1);
				excluir = "As seguintes restrições impedem a exclusão do item:\n\n" + excluir;
			}
			return excluir;
		}
	}

	public class RegraExclusaoCreator {
	}
}
