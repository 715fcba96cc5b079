/*
 * Builds a detail screen for syvovio_vigencia_bandeira2 records by hosting a
 * GridDetalheVigenciaDaBandeira2 inside a Titanium DetalheBase. The constructor points the shared
 * static View at the context's collection and moves its current item to the record being opened.
 * It then hands the context and View to the base control, which starts insert mode for a null item
 * and view mode otherwise.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Titanium;


namespace SyvoVio.Movimento.VigenciaDaBandeira2
{
    public class DetalheVigenciaDaBandeira2 : UserControl
    {
        private const string Titulo = "Vigência da Bandeira 2";
        public GridDetalheVigenciaDaBandeira2 detalhe;
        /// <summary>
        /// Static, so every instance shares one view, and the most recently constructed screen
        /// replaces it.
        /// </summary>
        public static BindingListCollectionView View;

        Titanium.Controles.DetalheBase detalheBase;

        /// <summary>
        /// ItemEdicao null opens an insert; otherwise it must be a syvovio_vigencia_bandeira2 from
        /// the same contexto so MoveCurrentTo can find it.
        /// </summary>
        public DetalheVigenciaDaBandeira2(SyvoVioEntidades contexto, Object ItemEdicao)
        {
            DetalheVigenciaDaBandeira2.View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.syvovio_vigencia_bandeira2);
            DetalheVigenciaDaBandeira2.View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheVigenciaDaBandeira2(contexto);
            detalheBase = new Titanium.Controles.DetalheBase();

            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null) //Incluso
                detalheBase.iniciaInsercao(null);
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                // For a record with stat_cancelado set, view mode opens with the edit button
                // collapsed.
                if ((ItemEdicao as syvovio_vigencia_bandeira2).stat_cancelado)
                    detalheBase.alterarButton.Visibility = Visibility.Collapsed;
            }
        }
    }
}
