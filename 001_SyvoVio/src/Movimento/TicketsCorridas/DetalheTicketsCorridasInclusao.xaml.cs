/*
 * Builds an entry screen for a "Ticket / Corrida" record. It places a detail grid inside a
 * Titanium detail frame, binds that frame to the entity view, and starts an insertion.
 */
using System.Data.Objects;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;

namespace SyvoVio.Movimento.TicketsCorridas
{
    public sealed class DetalheTicketsCorridasInclusao : UserControl
    {
        private const string Titulo = "Ticket / Corrida";
        public GridDetalheTicketsCorridasInclusao detalhe;
        /// <summary>
        /// Static, so every instance shares one view, and each new constructor call replaces it.
        /// </summary>
        public static BindingListCollectionView View;
        public Titanium.Controles.DetalheBase detalheBase;

        public DetalheTicketsCorridasInclusao(SyvoVioEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.syvovio_ticket_corrida_base);
            // Positions the view's current item on ItemEdicao before the frame receives the view.
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheTicketsCorridasInclusao(contexto);
            detalheBase = new Titanium.Controles.DetalheBase();

            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.NotificaGravacaoSucesso = false;
            detalheBase.FicaAbertoAposGravacao = true;
            detalheBase.gravarButton.Titulo = "Finalizar";
            detalheBase.inicializaBanco(contexto, View);
            // Runs after inicializaBanco, so the insertion starts once the frame already holds the
            // context and view.
            detalheBase.iniciaInsercao(null);
        }
    }
}
