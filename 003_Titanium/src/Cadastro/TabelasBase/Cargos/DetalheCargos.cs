/*
 * Hosts the job-position detail screen. It positions the default view of geral_cargo on the item
 * passed in and wraps a GridDetalheCargos inside a DetalheBase frame. The frame starts in
 * insertion mode when no item is given and in viewing mode otherwise. Focus goes to the first
 * field for insertion and to the edit button for viewing, both right away and again on Loaded.
 */
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


namespace Titanium.Cadastro.TabelasBase.Cargos
{
    public class DetalheCargos : UserControl
    {
        private const string Titulo = "Cargo";
        GridDetalheCargos detalhe;

        public static BindingListCollectionView View;

        DetalheBase detalheBase;

        public DetalheCargos(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_cargo);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheCargos(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);

            this.Loaded += (b, c) =>
            {
                if (detalheBase.EstaEditando)
                    detalhe.PrimeiroCampo.Focus();
                else
                    detalheBase.alterarButton.Focus();
            };

            detalheBase.Titulo = DetalheCargos.Titulo;
            // Called before the mode is chosen below, so the frame already has its context and
            // view when insertion or viewing starts.
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
            {
                detalheBase.iniciaInsercao(null);
                detalhe.PrimeiroCampo.Focus();
            }
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                detalheBase.alterarButton.Focus();
            }

            // Focus calls made in the constructor run before the control is in any visual tree, so
            // this handler repeats them once it is loaded; the earlier handler chooses by
            // EstaEditando, this one by ItemEdicao.
            this.Loaded += (b, c) =>
            {
                if (ItemEdicao == null)
                    detalhe.PrimeiroCampo.Focus();
                else
                    detalheBase.alterarButton.Focus();
            };
        }
    }
}
