/*
 * Builds the motorist or operator detail screen: it points the static default view of the
 * context's motorist set at the chosen item, nests a GridDetalheMotoristaOperador inside a
 * DetalheBase frame and opens it for insertion on a null item or for viewing otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Titanium.Controles;
using Titanium;

namespace Titanium.Cadastro.MotoristaOperador
{
    public class DetalheMotoristaOperadorExtracaoMadeira : UserControl
    {
        private const string Titulo = "Motorista/Operador";
        private GridDetalheMotoristaOperador detalhe;
        public static System.Windows.Data.BindingListCollectionView View;
        private DetalheBase detalheBase;


        public DetalheMotoristaOperadorExtracaoMadeira(TitaniumEntidades contexto, object ItemEdicao)
        {
            // Must run before the grid is created, because the grid copies this static View in its
            // constructor.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_motorista_operador);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheMotoristaOperador(contexto);

            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);

        }
    }
}
