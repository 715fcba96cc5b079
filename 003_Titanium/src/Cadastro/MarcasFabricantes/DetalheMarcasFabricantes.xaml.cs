/*
 * Builds the brand or manufacturer detail screen: it points the shared default view of the
 * context's brand set at the chosen item, nests a GridDetalheMarcasFabricantes inside a
 * DetalheBase frame and hands the frame the context and view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Titanium.Controles;
using Titanium;

namespace Titanium.Cadastro.MarcasFabricantes
{
    public class DetalheMarcasFabricantes : UserControl
    {
        private const string Titulo = "Marca ou Fabricante";
        private GridDetalheMarcasFabricantes detalhe;
        public static System.Windows.Data.BindingListCollectionView View;
        private DetalheBase detalheBase;


        public DetalheMarcasFabricantes(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_marca_fabricante);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheMarcasFabricantes(contexto);

            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            // A null item means a new record, so the frame starts in insert mode; any other item
            // is opened for viewing.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);

        }
    }
}
