using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;


namespace SyvoVio.Cadastro.VeiculosTaxis
{
    public class ListaVeiculosTaxis : System.Windows.Controls.UserControl, ILista
    {
        private const string Titulo = "Veículos / Táxis";
        public SyvoVioEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.SyvoVio_Cadastro_VeiculosTaxisTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // Vehicles are listed by description. The optional Filtro is applied in memory
                // after loading.
                var lista = Contexto.syvovio_veiculo_taxi.OrderBy(p => p.desc_veiculo_taxi).ToList();
                if (Filtro == null) return lista.ToList();
                return lista.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        public ListaVeiculosTaxis(SyvoVioEntidades contexto)
        {
            Contexto = contexto ?? new SyvoVioEntidades(Login.ConexaoStringSyvoVio);

            var colunas = new List<System.Windows.Controls.DataGridColumn>
                              {
                                  new ColunaTexto("Código", new System.Windows.Data.Binding("nume_veiculo_taxi"),
                                      0.13, AlinhamentoColuna.ESQUERDA),

                                  new ColunaTexto("Placa", new System.Windows.Data.Binding("plac_veiculo"),
                                      0.20, AlinhamentoColuna.ESQUERDA),

                                  new ColunaTexto("Veículo / Táxi", new System.Windows.Data.Binding("desc_veiculo_taxi"),
                                      0.40, AlinhamentoColuna.ESQUERDA),

                                  new ColunaTexto("Alvará", new System.Windows.Data.Binding("nume_alvara"),
                                      0.30, AlinhamentoColuna.ESQUERDA),

                                  new ColunaTexto("Baixa",
                                      new System.Windows.Data.Binding("data_baixa")
                                          {
                                              StringFormat = "{0:d}",
                                              Converter = new ConversorDataNulo()
                                          },
                                      0.20, AlinhamentoColuna.ESQUERDA),

                              };

            // Opening a row creates a DetalheVeiculosTaxis, which is why that type needs the
            // (contexto, item) constructor.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoTelaDetalhe = typeof(DetalheVeiculosTaxis) };
            ListaBaseTela.OcultaBotaoFiltrar = true;
            ListaBaseTela.OcultaBotaoRelatorio = true; //Oculta o botão Relatório
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            // The order of these calls sets the combo-box indexes that AplicaPesquisa switches on:
            // 0 = code, 1 = plate, 2 = description.
            ListaBaseTela.AdicionaParametroPesquisa("Código", "nume_veiculo_taxi");
            ListaBaseTela.AdicionaParametroPesquisa("Placa", "plac_veiculo");
            ListaBaseTela.AdicionaParametroPesquisa("Veículo/Táxi", "desc_veiculo_taxi");

            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // A non-empty result lists related records. Deletion is then refused before the user
            // is even asked to confirm.
            var narquivosrelacionados = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.ItemSelecionado);
            if (narquivosrelacionados != "")
            {
                MensagemAlerta.Exibe(narquivosrelacionados, CorFundo.Laranja, 0);
                return;
            }
            var item = (syvovio_veiculo_taxi)ListaBaseTela.ItemSelecionado;
            // Only an explicit Yes deletes the vehicle; closing the box counts as No.
            if (MessageBox.Show("Confirma a exclusão do Veículo/Táxi selecionado?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes) return;

            ((SyvoVioEntidades)ListaBaseTela.Contexto).syvovio_veiculo_taxi.DeleteObject(item);
            ListaBaseTela.Contexto.SaveChanges();
            MensagemAlerta.Exibe("Ok. Veículo/Táxi excluído com sucesso", CorFundo.Azul, 0);

        }

        public bool AplicaPesquisa(object o)
        {
            // An empty or blank search text matches every row.
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;
            var str = ListaBaseTela.TextoPesquisa.RemoveAcentos();

            var lin = o as syvovio_veiculo_taxi;
            // The fallback text joins the internal id, the description and the plate, for example
            // "5_Corolla_ABC1234". A match can therefore come from any of the three.
            var codi = lin.codi_veiculo_taxi.ToString();
            var desc = codi + "_" + lin.desc_veiculo_taxi;
            desc = desc + "_" + lin.plac_veiculo;

            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                case 0: //codigo
                    int numAux;
                    // A numeric text matches the vehicle number exactly: "12" finds 12 but not
                    // 120. A non-numeric text falls back to the combined string below.
                    if (int.TryParse(str, out numAux))
                    {
                        return lin.nume_veiculo_taxi == numAux;
                    }
                    break;
                case 1: //placa
                    desc = lin.plac_veiculo;
                    break;
                case 2: //descricao
                    desc = lin.desc_veiculo_taxi;
                    break;

            }
            // Accents are removed from both the row text and the search text, so "Veículo" matches
            // "Veiculo". Upper and lower case still have to match.
            desc = desc.RemoveAcentos();

            return desc.Contains(str);
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
