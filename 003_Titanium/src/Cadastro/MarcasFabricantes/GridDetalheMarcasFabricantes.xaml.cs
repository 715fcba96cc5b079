/*
 * Supplies the brand or manufacturer form fields and the hooks a DetalheBase frame calls while
 * editing. The grid binds to the context's brand set and keeps that set's default collection view,
 * which it uses to add new records and to read the current one. Before a save it blocks any name
 * already used under a different code, and the other hooks accept every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Cadastro.MarcasFabricantes
{

    /// <summary>
    /// Lógica interna para MarcasFabricantes.xaml
    /// </summary>
    public partial class GridDetalheMarcasFabricantes : System.Windows.Controls.UserControl, Controles.IDetalheGrid
    {
        public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_MarcaFabricanteTL; } }
               

        /// <summary>
        /// Static, so every instance shares the view that was set by the most recent constructor.
        /// </summary>
        private static System.Windows.Data.BindingListCollectionView View;
        public TitaniumEntidades Contexto;
 
 

        public List<string> ErrosValidacao { get; set; }
        public System.Windows.Data.BindingListCollectionView ViewAtual { get { return View; } }
        public System.Windows.Controls.Panel ContainerCampos { get { return camposGrid; } }

        public System.Windows.UIElement PrimeiroCampo { get { return nomeMarcaFabricantePecaTextBox; } }


        public GridDetalheMarcasFabricantes(TitaniumEntidades contexto)
        {
            Contexto = contexto;
            this.DataContext = contexto.geral_marca_fabricante;

            InitializeComponent();
            ErrosValidacao = new List<string>();

            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(this.DataContext);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew creates the entity and makes it the view's current item, which AntesDeGravar
            // later reads through CurrentItem.
            geral_marca_fabricante marca = (geral_marca_fabricante)View.AddNew();
        }

        public bool AntesDeGravar()
        {
            geral_marca_fabricante itemAtual = View.CurrentItem as geral_marca_fabricante;
            // Editing a brand without renaming it passes, because its own row has the same code;
            // any other row with the same name and a different code stops the save.
            if (Contexto.geral_marca_fabricante.Any(p => p.nome_marca_fabricante == itemAtual.nome_marca_fabricante && p.codi_marca_fabricante != itemAtual.codi_marca_fabricante))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esta MARCA já está cadastrada.", CorFundo.CINZA);
                return false;
            }
                       

            return true;

        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {

        }
    }
}
