/*
 * Builds the taxi-driver detail screen. The constructor takes the default view of the context's
 * syvovio_motorista_taxi collection, places a GridDetalheMotoristasTaxis inside a Titanium
 * DetalheBase, passes the context and view to that base, and then starts either insertion or
 * viewing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Titanium;
using Titanium.Controles;
using System.Windows.Data;
using System.Data.Objects;

namespace SyvoVio.Cadastro.MotoristasTaxis
{
    public class DetalheMotoristasTaxis : UserControl
    {
        const string Titulo = "Motorista de Táxi";

        GridDetalheMotoristasTaxis detalhe;
        /// <summary>
        /// Static, so every instance shares this field, and each new constructor call replaces the
        /// view stored here.
        /// </summary>
        public static BindingListCollectionView View;
        public Titanium.Controles.DetalheBase detalheBase;

        public DetalheMotoristasTaxis(SyvoVioEntidades contexto, Object ItemEdicao)
        {
            View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.syvovio_motorista_taxi);
            View.MoveCurrentTo(ItemEdicao);

            // Cria o grid do detalhe
            detalhe = new GridDetalheMotoristasTaxis(contexto);

            //Cria controle base do detalhe
            detalheBase = new Titanium.Controles.DetalheBase();

            // Adiciona o conteudo ao detalheBase
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);

            // Inicializa detalhe
            detalheBase.Titulo = Titulo;
            // Called before the mode is chosen below, so the base already has the context and view
            // when insertion or viewing starts.
            detalheBase.inicializaBanco(contexto, View);
            // A null item starts insertion of a new record; any other item is opened for viewing.
            if (ItemEdicao == null)
            {
                detalheBase.iniciaInsercao(null);
            }
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
            }
        }
    }
}
