/*
 * Opens the detail form for one operational account: it positions the default collection view of
 * the context's account set on the given item, nests a GridDetalheContaOperacional inside a
 * DetalheBase, hands the base the context and view, then starts insertion when no item is given or
 * viewing otherwise.
 */
using System.Windows.Controls;
using System.Windows.Data;

namespace Titanium.Cadastro.ContaOperacional
{
  public class DetalheContaOperacional : UserControl
  {
    #region Métodos e Eventos

    #endregion
    #region Variaveis

    const string Titulo = "Conta Operacional";
    GridDetalheContaOperacional detalhe;
    /// <summary>
    /// Static, so each new instance replaces the view seen by all others.
    /// </summary>
    public static BindingListCollectionView View;
    private Controles.DetalheBase detalheBase;
    #endregion

    #region Construtor

    public DetalheContaOperacional( TitaniumEntidades contexto, object ItemEdicao )
    {
      View = (BindingListCollectionView)CollectionViewSource.GetDefaultView( contexto.cash_conta_operacional );
      View.MoveCurrentTo( ItemEdicao );

      detalhe = new GridDetalheContaOperacional( contexto );
      detalheBase = new Controles.DetalheBase();
      AddChild( detalheBase );
      detalheBase.GridDetalheDados.Children.Add( detalhe );
      detalheBase.Titulo = Titulo;
      detalheBase.inicializaBanco( contexto, View );

      //inicializa as variaveis e formulário na situação inicial
      if( ItemEdicao == null )
      {
        detalheBase.iniciaInsercao( null );
      }
      else
      {
        detalheBase.iniciaVisualizacao( ItemEdicao );
      }
    }

    #endregion
  }
}
