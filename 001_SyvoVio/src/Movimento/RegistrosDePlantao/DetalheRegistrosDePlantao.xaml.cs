/*
 * Builds a detail screen for one shift record by placing a GridDetalheRegistrosDePlantao inside a
 * DetalheBase and linking both to the default view over contexto.syvovio_plantao. A null item
 * opens the screen for insertion; any other item opens it for viewing.
 */
using MouseKeyboardLibrary;
using SyvoVio.Cadastro;
using System.Data.Objects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Movimento.RegistrosDePlantao
{
    public class DetalheRegistrosDePlantao : UserControl
    {
        const string Titulo = "Registro de Plantão / Expediente";

        public GridDetalheRegistrosDePlantao detalhe;
        /// <summary>
        /// Static, so each new instance replaces the view that every other instance and any outside
        /// reader sees.
        /// </summary>
        public static BindingListCollectionView View;
        DetalheBase detalheBase;

        public DetalheRegistrosDePlantao(SyvoVioEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.syvovio_plantao);
            // The view is positioned on ItemEdicao before it is handed to inicializaBanco below.
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheRegistrosDePlantao(contexto);

            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            // The grid is added before the title and data are set, so it already sits inside the
            // base when those calls run.
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
            
                // Editing is hidden once the shift has an end date or is flagged cancelled; either
                // condition alone is enough. The cast assumes every edited item is a
                // syvovio_plantao.
                if (GerenciadorObjetos.EstaPreenchido((ItemEdicao as syvovio_plantao).data_termino) ||
                    (ItemEdicao as syvovio_plantao).stat_cancelado)
                {
                    detalheBase.alterarButton.Visibility = Visibility.Hidden;
                }
            }

        }
    }
}
