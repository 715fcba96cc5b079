/*
 * Builds the employee detail screen. It points the shared default collection view of the employee
 * set at the item being edited and places an employee detail grid inside a generic detail frame.
 * It then hands that frame the context and view, and opens it in insert or view mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Titanium.Controles;

namespace Titanium.Cadastro.Funcionarios
{
    /// <summary>
    /// Tela de detalhe do funcionário.
    /// </summary>
    
	#pragma warning disable 1591
	
	public class DetalheFuncionarios : UserControl
    {
        private GridDetalheFuncionarios detalhe;
		private DetalheBase detalheBase;

		private const string Titulo = "Funcionário";

        public static BindingListCollectionView View;

        public DetalheFuncionarios(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_funcionario);

            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheFuncionarios(contexto);
			
			detalheBase = new DetalheBase();
            
			this.AddChild(detalheBase);

			detalheBase.GridDetalheDados.Children.Add(detalhe);
			
			detalheBase.Titulo = Titulo;
			
			detalheBase.inicializaBanco(contexto, View); // aplica o banco de dados e a main view 
			
			// A null item means a new employee, so the frame starts an insertion instead of
			// showing an existing record.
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
