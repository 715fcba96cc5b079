/*
 * Builds the detail screen for one system user. A user grid goes inside a shared detail frame that
 * is bound to a view over that user's row. The screen opens for insertion when no user is given
 * and for viewing otherwise.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Titanium.Controles;
using Titanium.Utilitarios;
using Window = System.Windows.Window;

namespace Titanium.Ambiente.Usuarios
{
    public class DetalheUsuarios : UserControl
    {
        #region Campos

            private const string Titulo = "Usuário";
            public GridDetalheUsuarios detalhe;
            /// <summary>
            /// Static, so each new instance replaces the view that every other instance sees.
            /// </summary>
            public static System.Windows.Data.BindingListCollectionView View;
            DetalheBase detalheBase;

        #endregion

        #region Construtor

            public DetalheUsuarios(TitaniumEntidades contexto, object ItemEdicao)
            {

                var itemEdicao = ItemEdicao as sistema_usuario;

                // When no user is given, code 0 is used as the query filter.
                var codigoItemEdicao = itemEdicao?.codi_usuario ?? 0;

                View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.sistema_usuario.Where(p => p.codi_usuario == codigoItemEdicao));
                detalhe = new GridDetalheUsuarios(contexto);
                detalheBase = new DetalheBase();
                AddChild(detalheBase);
                detalheBase.GridDetalheDados.Children.Add(detalhe);
                detalheBase.Titulo = Titulo;
                detalheBase.inicializaBanco(contexto, View);

                if (itemEdicao == null)
                {                              
                    detalheBase.iniciaInsercao();
                }
                else
                {
                    // The edit button stays available only for users without a dismissal date;
                    // when one is filled in, the user can be viewed but not edited from here.
                    detalheBase.iniciaVisualizacao(ItemEdicao);
                    if (GerenciadorObjetos.EstaPreenchido(itemEdicao.data_desligamento))
                    {
                        detalheBase.alterarButton.Visibility = Visibility.Collapsed;
                    }
                }
            }

        #endregion

    }
}
