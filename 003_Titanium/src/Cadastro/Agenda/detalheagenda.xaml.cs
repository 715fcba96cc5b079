/*
 * Edits contact records (geral_contato). GridDetalheAgenda holds the fields, bound to the
 * context's contact set, and exposes that set's default view. DetalheAgenda places the grid inside
 * a DetalheBase, moves the view to the edited item and starts either insertion or viewing. Every
 * contact saved here is stamped tipo_pessoa "A". When the screen loads, any contact with another
 * type loses its edit button. GrupoContatoItem loads the colour-coded groups for the group combo,
 * and the group popup can add a group and return it to that combo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Titanium.Controles;

namespace Titanium.Cadastro.Agenda
{
    /// <summary>
    /// Interaction logic for detalheagenda.xaml
    /// </summary>


    
    public partial class GridDetalheAgenda : UserControl, IDetalheGrid
    {


        #region Fields (1) 

      /// <summary>
      /// Static, so all GridDetalheAgenda instances share this one field, and ViewAtual returns the
      /// view set by whichever instance was constructed last.
      /// </summary>
      static BindingListCollectionView View;
        private TitaniumEntidades Contexto;

        #endregion Fields 

        #region Properties (3) 

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_RelacionamentosTL;

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get { return nomeTextBox; }
        }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        #endregion Properties 

        #region Constructors (1) 

        
        public GridDetalheAgenda(TitaniumEntidades contexto)
        {
            DataContext = contexto.geral_contato;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            // The cast only succeeds if the contact set yields a binding-list view (an
            // IBindingList or IListSource source); any other view type throws InvalidCastException
            // here.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
        }

        #endregion Constructors 

        #region Methods (6) 

        // Public Methods (5) 

        public bool AntesDeGravar()
        {

            ((geral_contato)View.CurrentItem).tipo_pessoa = "A";

            // The "A" stamped above on the current contact is the value DetalheAgenda's Loaded
            // handler tests to decide whether the edit button stays.
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }


        public void InicializaNovo(object itemPrevio)
        {
            // AddNew appends a contact to the view and makes it the current item, which is the
            // record the fields then edit.
            var novo = ((geral_contato)View.AddNew());
            // The municipality defaults to the registered company's; if that nullable code is
            // empty, .Value throws InvalidOperationException.
            novo.codi_municipio = Login.EmpresaRegistrada.codi_municipio.Value;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        // Private Methods (1) 
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion Methods 

        private void grupoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var listaGruposContatos = new ListaGruposContatos();
            listaGruposContatos.ListaBaseTela.AbertaComoPopup = true;
            listaGruposContatos.ListaBaseTela.ComboBoxRetornoPesquisa = grupoComboBox;

            new Popup(listaGruposContatos,Window.GetWindow(this)).ShowDialog();
            // GrupoContatoItem lists ItemCorCaixaCombinacao, which ListaBase cannot take as a
            // TipoComboBoxItem, so the groups (one created in the popup included) are listed again
            // here, keeping the group the popup chose.
            var grupoSelecionado = grupoComboBox.SelectedValue;
            grupoComboBox.ItemsSource = new GrupoContatoItem().ListaItens;
            // If the popup ends with a group selected, its code wins; otherwise the previous value
            // is restored, e.g. group 5 stays selected when the popup closes without a choice.
            grupoComboBox.SelectedValue = (listaGruposContatos.ListaBaseTela.ItemSelecionado as geral_contato_grupo)?.codi_contato_grupo ?? grupoSelecionado;
        }

        private void GrupoComboBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Insert opens the same popup as the button, whose handler ignores sender and args;
            // Handled keeps the key from reaching the combo.
            if(e.Key == Key.Insert)
            {
                grupoButton_OnClick(null,null);
                e.Handled = true;
            }
        }
    }

    public class DetalheAgenda : UserControl
    {
        #region Fields (3) 

        private const string Titulo = "Contato";
        GridDetalheAgenda detalhe;
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        #endregion Fields 

        #region Constructors (1) 

        public DetalheAgenda(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_contato);
            // The view is positioned on the edited item before DetalheBase receives it through
            // inicializaBanco.
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheAgenda(contexto);
            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);

            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
            {
                detalheBase.iniciaInsercao(null);
                detalhe.PrimeiroCampo.Focus();
            }
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao); 
                detalheBase.alterarButton.Focus();
            }

            // The constructor's focus calls run before the control is shown, so focus is set again
            // here once it is loaded.
            Loaded += (b, c) =>
            {
                if (ItemEdicao == null) detalhe.PrimeiroCampo.Focus();
                else
                {
                    // A non-null ItemEdicao must be a geral_contato. Only type "A" keeps the edit
                    // button; any other type has it removed, leaving cancel as the focused action.
                    if ((ItemEdicao as geral_contato).tipo_pessoa == "A") detalheBase.alterarButton.Focus();
                    else
                    {
                        detalheBase.GridAcoes.Children.Remove(detalheBase.alterarButton);
                        detalheBase.cancelarButton.Focus();
                    }
                }
            };
        }

        #endregion Constructors 
    }

    /// <summary>
    /// Each construction opens a new context and lists the groups ordered by name. Any exception
    /// ends the loop silently, so ListaItens keeps only the items added before the failure.
    /// </summary>
    public class GrupoContatoItem
    {
        public List<ItemCorCaixaCombinacao> ListaItens { get; set; }


        public GrupoContatoItem()
        {
            try{

            ListaItens = new List<ItemCorCaixaCombinacao>();
            
            foreach (var item in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_contato_grupo.OrderBy(p => p.nome_contato_grupo))
            {
                ListaItens.Add(new ItemCorCaixaCombinacao()
                {
                    chaveNumerica = item.codi_contato_grupo,
                    nomeGrupo = item.nome_contato_grupo,
                corGrupo = new BrushConverter().ConvertFromString(item.hexa_cor_grupo) as System.Windows.Media.Brush
                });

            
            }

            }
            catch
            {

            }
        }

    }

    public class ItemCorCaixaCombinacao
    {


        public short chaveNumerica { get; set; }

        public string nomeGrupo { get; set; }

        public Brush corGrupo { get; set; }
    }
}
