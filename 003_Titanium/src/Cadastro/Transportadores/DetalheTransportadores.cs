namespace Titanium.Cadastro.Transportadores
{
    using System.Windows.Data;

    public class DetalheTransportadores : System.Windows.Controls.UserControl
    {
        private const string Titulo = "Transportador/Freteiro";

        private GridDetalheTransportadores detalhe;
        /// <summary>
        /// Static, so every detail screen shares one view. Building a new screen repoints it at
        /// that screen's context and entity set.
        /// </summary>
        public static BindingListCollectionView View;

        private Titanium.Controles.DetalheBase detalheBase;

        public DetalheTransportadores(TitaniumEntidades contexto, object ItemEdicao)
        {
            DetalheTransportadores.View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.geral_transportador);

            // posiciona a view no item em edição
            View.MoveCurrentTo(ItemEdicao);

            // cria a parte especializada do detalhe (onde amarramos todos os campos)
            this.detalhe = new GridDetalheTransportadores(contexto);

            // cria o ambiente básico de telas de detalhe.
            this.detalheBase = new Controles.DetalheBase();
            this.AddChild(this.detalheBase);
            this.detalheBase.GridDetalheDados.Children.Add(this.detalhe);

            // seta o título do detalhe
            this.detalheBase.Titulo = Titulo;

            // inicializa.
            this.detalheBase.inicializaBanco(contexto, View);
            // A null item opens the screen empty in insert mode. Any other item opens in view
            // mode, positioned on that record.
            if (ItemEdicao == null)
            {
                this.detalheBase.iniciaInsercao(null);
            }
            else
            {
                this.detalheBase.iniciaVisualizacao(ItemEdicao);
            }
        }
    }
}
