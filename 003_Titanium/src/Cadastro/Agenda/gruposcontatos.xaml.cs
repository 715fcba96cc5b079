/*
 * Screens for contact groups (geral_contato_grupo). GridDetalheGruposContatos binds the edit
 * fields to the context's group set and builds its colour combo in code. Each combo item shows a
 * swatch and a name, and its selected value is the colour's code. DetalheGruposContatos hosts that
 * grid in a DetalheBase and starts insertion or viewing. ListaGruposContatos lists groups from its
 * own context, deletes and saves through it, and is the popup the contact screen opens. Two
 * converters feed its swatch column and its per-group contact count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using Titanium.Controles;
using Titanium.Utilitarios;
using StackPanel = System.Windows.Controls.StackPanel;

namespace Titanium.Cadastro.Agenda
{
    /// <summary>
    /// Interaction logic for gruposcontatos.xaml
    /// </summary>

    

    
    public partial class GridDetalheGruposContatos : UserControl, IDetalheGrid
    {
        #region Properties (5) 

        /// <summary>
        /// Static like the contact grid's view: every instance shares it, and the last constructor
        /// to run decides what ViewAtual returns.
        /// </summary>
        static BindingListCollectionView View;
        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_RelacionamentosTL;

        public List<string> ErrosValidacao { get; set; }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public UIElement PrimeiroCampo
        {
            get { return nomeTextBox; }
        }

        #endregion Properties 

        #region Constructors (1) 

        
        public GridDetalheGruposContatos(TitaniumEntidades contexto)
        {
            DataContext = contexto.geral_contato_grupo;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);
            // The template and SelectedValuePath bind by name to Brush, Nome and Codigo, so the
            // GerenciadorCores items need those properties for the swatch, text and selected value
            // to appear.
            var cores = new GerenciadorCores().Cores;

            // The template is built in code with FrameworkElementFactory: a horizontal StackPanel
            // holding a 20×20 rectangle filled from Brush, followed by a label showing Nome.
            var itemPainelTemplate = new DataTemplate();
            var painelItemTemplate = new FrameworkElementFactory(typeof(StackPanel));
            painelItemTemplate.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            var corItemRetangulo = new FrameworkElementFactory(typeof(System.Windows.Shapes.Rectangle));
            corItemRetangulo.SetValue(HeightProperty, 20.0);
            corItemRetangulo.SetValue(WidthProperty, 20.0);
            corItemRetangulo.SetBinding(System.Windows.Shapes.Rectangle.FillProperty, new Binding("Brush"));

            painelItemTemplate.AppendChild(corItemRetangulo);

            var textoItemLabel = new FrameworkElementFactory(typeof(Label));
            textoItemLabel.SetBinding(ContentProperty, new Binding("Nome"));

            painelItemTemplate.AppendChild(textoItemLabel);

            itemPainelTemplate.VisualTree = painelItemTemplate;

            // SelectedValue therefore carries the colour's Codigo rather than the colour item
            // itself, which is the value the XAML binding writes back.
            corComboBox.SelectedValuePath = "Codigo";
            corComboBox.ItemTemplate = itemPainelTemplate;
            corComboBox.ItemsSource = cores;

            
        }

        #endregion Constructors 

        #region Methods (5) 

        // Public Methods (5) 

        public bool AntesDeGravar()
        {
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
            // AddNew adds the group and makes it current; unlike the contact screen, no fields get
            // defaults here.
            var novo = (geral_contato_grupo)View.AddNew();
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        #endregion Methods 
    }

    public class DetalheGruposContatos : UserControl
    {
        #region Fields (3) 

        private const string Titulo = "Grupo de Contatos";
        GridDetalheGruposContatos detalhe;
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        #endregion Fields 

        #region Constructors (1) 

        public DetalheGruposContatos(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_contato_grupo);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheGruposContatos(contexto);
            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);

            // EstaEditando is read only at load time, after the insertion or viewing started below
            // has taken effect.
            Loaded += (b, c) => { if (detalheBase.EstaEditando) detalhe.PrimeiroCampo.Focus(); else detalheBase.alterarButton.Focus(); };

           
           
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

            // Both Loaded handlers run in the order they were added, so this one's focus call
            // comes last: first field when inserting, edit button when viewing.
            Loaded += (b, c) => { if (ItemEdicao == null) detalhe.PrimeiroCampo.Focus(); else detalheBase.alterarButton.Focus(); };
        }

        #endregion Constructors 
    }

    public class ListaGruposContatos : UserControl, ILista
    {
        #region Fields (2) 

        private const string Titulo = "Grupos de Contatos";
        /// <summary>
        /// The list keeps its own context, separate from the detail screens', and builds it from
        /// the login connection string.
        /// </summary>
        public TitaniumEntidades Contexto;

        #endregion Fields 
        #region Properties (2) 

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_RelacionamentosTL;


        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Groups come ordered by name. With no filter the query runs into a list. A filter is a
        /// plain delegate, so it runs in memory and again on each enumeration. At construction
        /// Filtro is still null, so ListaBase gets the full list.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                var dado = Contexto.geral_contato_grupo.OrderBy(p => p.nome_contato_grupo);
                if (Filtro == null) return dado.ToList();
                return dado.Where(Filtro);
            }
        }

        public Func<object, bool> Filtro { get; set; }

        #endregion Properties 

        #region Constructors (1) 

        public ListaGruposContatos()
        {



            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // The swatch column turns hexa_cor_grupo into a background brush. The count column
            // binds the group code and turns it into that group's number of contacts.
            var colunasGrid = new List<DataGridColumn>
            {
                new ColunaComposta("", "hexa_cor_grupo", 0.2)
                    { BindingFundo = new Binding("hexa_cor_grupo") { Converter = new ConversorGrupoCor() } },
                new ColunaTexto("Título do Grupo", new Binding("nome_contato_grupo"), 0.6),
                new ColunaTexto("Número de Contatos", new Binding("codi_contato_grupo")
                                                       { Converter = new ConversorNumeroContatosGrupo() },0.2, AlinhamentoColuna.DIREITA)
            };



            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunasGrid)
            {
                TipoJanelaRelatorio = typeof (Titanium.Cadastro.Agenda.Relatorios.RelatorioWindow),
                TipoTelaDetalhe = typeof (DetalheGruposContatos)
            };
            // Deletion acts on the list's context and is saved at once; the selected item must be
            // a geral_contato_grupo or the cast throws.
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            (ListaBaseTela.Contexto as TitaniumEntidades).geral_contato_grupo.DeleteObject(
                (geral_contato_grupo)ListaBaseTela.ItemSelecionado);
            ListaBaseTela.Contexto.SaveChanges();
        }

        #endregion Constructors 

        #region Methods (1) 

        public bool AplicaPesquisa(object o)
        {
            // The search text is trimmed and uppercased, but Contains is case-sensitive, so " ana
            // " becomes "ANA" and matches "GRUPO ANA" but not "Grupo Ana". Blank text accepts
            // every group.
            var pesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            var param = ((geral_contato_grupo)o).nome_contato_grupo;
            return string.IsNullOrWhiteSpace(pesquisa) ||
                   param.Contains(pesquisa);
        }

        public void AbrePesquisaComposta()
        {

        }

        #endregion Methods 
    }

    /// <summary>
    /// Any failure, whether a null value or a colour string BrushConverter rejects, gives white;
    /// ConvertBack returns the value unchanged.
    /// </summary>
    [ValueConversion(typeof(string), typeof(System.Windows.Media.Brush))]
    class ConversorGrupoCor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                return new BrushConverter().ConvertFromString(value.ToString()) as Brush;
            }
            catch (Exception)
            {
                return Brushes.White;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Each call opens a new context, loads every contact into memory and counts those whose group
    /// code matches; e.g. value 4 counts contacts in group 4. A non-numeric value or a query error
    /// returns 0.
    /// </summary>
    [ValueConversion(typeof(int), typeof(int))]
    class ConversorNumeroContatosGrupo : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                var codiGrupo = int.Parse(value.ToString());

                var contatos = new TitaniumEntidades(Login.ConexaoStringTitanium).geral_contato.ToList();

                return contatos.Count(p => p.codi_contato_grupo == codiGrupo);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
