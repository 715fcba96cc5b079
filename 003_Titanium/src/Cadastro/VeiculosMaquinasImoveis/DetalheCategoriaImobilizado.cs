/*
 * Hosts the fixed-asset category detail screen. It sets the shared static view of
 * geral_categoria_imobilizado to the given item and embeds a GridDetalheCategoriaImobilizado in a
 * DetalheBase frame. It starts insertion when no item is passed and viewing otherwise.
 */
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Titanium.Cadastro.VeiculosMaquinasImoveis
{
    public class DetalheCategoriaImobilizado : UserControl
    {
        private const string Titulo = "Veículo, Máquina ou Imóvel";
        GridDetalheCategoriaImobilizado detalhe;

        public static BindingListCollectionView View;

        DetalheBase detalheBase;

        public DetalheCategoriaImobilizado(TitaniumEntidades contexto, object ItemEdicao)
        {
            // Assigned before the grid is constructed two lines below, because the grid copies
            // this static field in its constructor.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_categoria_imobilizado);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheCategoriaImobilizado(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);

            detalheBase.Titulo = DetalheCategoriaImobilizado.Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else detalheBase.iniciaVisualizacao(ItemEdicao);

        }
    }

}
