/*
 * List screen for safra records, built on ListaBase with four columns sorted by nome_safra, with
 * DetalheSafras as the detail screen. It opens its own context on the stored connection string. It
 * deletes the selected safra after a confirmation and filters rows by name text. The static
 * SafraAtual holds the safra currently chosen for the whole application, and SelecaoSafra both
 * reads and sets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.SafraEspecieSemente
{
    public class ListaSafras : System.Windows.Controls.UserControl, ILista
    {
        private const string Titulo =  "Safras";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_Safras_Especies_SementesTL;
        public IEnumerable<Object> Colecao
        {
            get
            {
                var query = Contexto.farms_safra.OrderBy(p => p.nome_safra);
                // Filtro is still null when the constructor reads this, so ListaBase gets a filled
                // list. A filter set later is applied in memory over the sorted rows.
                return Filtro == null ? query.ToList() : query.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; }

        /// <summary>
        /// Static, so one value is shared across every instance and screen. SelecaoSafra uses it as
        /// the starting choice and replaces it after a confirmation.
        /// </summary>
        public static farms_safra SafraAtual { get; set; }
        public ListaBase ListaBaseTela { get; private set; }

        public ListaSafras()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            var colunas = new List<System.Windows.Controls.DataGridColumn>
                              {
                                  new ColunaTexto("Safra", new System.Windows.Data.Binding("nome_safra"), 1, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Espécie Cultivada", new System.Windows.Data.Binding("codi_especie") { Converter = new ConversorEspecieNome() }, 1, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Nome Reg. M.A.P.A. (p/ Etiquetas)", new System.Windows.Data.Binding("nome_registro_mapa"), 1, AlinhamentoColuna.ESQUERDA),
                                  new ColunaTexto("Produtor", new System.Windows.Data.Binding("nome_fantasia"), 1, AlinhamentoColuna.ESQUERDA),
                              };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) {TipoTelaDetalhe = typeof (DetalheSafras)};
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            this.AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // Only the user's confirmation gates this delete; no GerenciadorExclusao rules are
            // consulted here.
            if (!MensagemAlerta.ConfirmaExclusao("a Safra selecionada ")) return;

            (ListaBaseTela.Contexto as TitaniumEntidades).farms_safra.DeleteObject((farms_safra)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
            System.Windows.MessageBox.Show("Item excluído com sucesso");
        }

        public Boolean AplicaPesquisa(object o)
        {
            // The typed text is trimmed and upper-cased, and blank text matches every row.
            var textoFormatado = ListaBaseTela.TextoPesquisa.Trim().ToUpper();

            if (string.IsNullOrWhiteSpace(textoFormatado)) return true;
            return ((farms_safra)o).nome_safra.Contains(textoFormatado);
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
