/*
 * Builds the detail screen for one department/sector record. It places the field grid inside a
 * DetalheBase frame and binds that frame to the default collection view of the context's
 * department set. The screen then opens either in insert mode or on an existing item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.DepartamentoSetor
{
    public class DetalheDepartamentoSetor : UserControl
    {
        private const string Titulo = "Departamento/Setor";
        private GridDetalheDepartamentoSetor detalhe;
        /// <summary>
        /// Static, so all instances share it, and each new screen replaces it with the view for its
        /// own context.
        /// </summary>
        public static System.Windows.Data.BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheDepartamentoSetor(TitaniumEntidades contexto, Object ItemEdicao)
        {
            View = System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.geral_departamento_setor) as System.Windows.Data.BindingListCollectionView;
            detalhe = new GridDetalheDepartamentoSetor(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = DetalheDepartamentoSetor.Titulo;
            detalheBase.inicializaBanco(contexto, View);

            // A null item means a new record. Otherwise the view's current item is moved to the
            // given item first, so the grid's methods, which read View.CurrentItem, work on the
            // record being shown.
            if (ItemEdicao == null) { detalheBase.iniciaInsercao(null); return; }

            View.MoveCurrentTo(ItemEdicao);
            detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
