/*
 * A WPF search-list control that shows a collection in a filterable, sortable DataGrid, with
 * buttons and keyboard shortcuts to include, view, delete, filter, report, and close. It works in
 * two modes. Hosted inside the main window, it closes by clearing that window's panel. Opened as a
 * popup, it closes by writing the chosen row back into a caller's ComboBox or TextBox. The parent
 * control, cast to ILista, supplies the collection, the search predicate, the filter, and the
 * screen permission. A System.Timers.Timer is shared by the idle minute tick and the 500 ms search
 * delay, and its Interval value tells which mode is active.
 */
using MouseKeyboardLibrary;
using Titanium.Utilitarios;
using SAPBusinessObjects.WPF.Viewer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Keys = System.Windows.Forms.Keys;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;
using Window = System.Windows.Window;

namespace Titanium.Controles
{
    public partial class ListaBase : UserControl
    {
        /// <summary>
        /// Raised by excluirButton_OnClick after the confirmation, while the selected item is still
        /// locked; subscribers perform the actual deletion.
        /// </summary>
        public event EventHandler ExcluiSelecionado;
        /// <summary>
        /// Raised at the end of every AtualizaLista, after the view, count, and sort order have
        /// been rebuilt.
        /// </summary>
        public event EventHandler ListaAtualizada;
        /// <summary>
        /// Its Interval doubles as a mode flag: 60000 means idle, and 500 means a typed search is
        /// waiting to be applied. Elapsed runs on a thread-pool thread, so every handler has to
        /// marshal to the Dispatcher before touching the UI.
        /// </summary>
        public Timer Temporizador;
        /// <summary>
        /// Raised by atualizaListaButton_Click only when ExibeSomenteOsUltimosMovimentados is set,
        /// before the list is reloaded.
        /// </summary>
        public event EventHandler AplicaFiltroTextoPesquisa;
        /// <summary>
        /// Raised by FecharButton_OnClick only when ExibeSomenteOsUltimosMovimentados is set.
        /// </summary>
        public event EventHandler ListaFechada;
        /// <summary>
        /// Backing field for AbertaComoPopup. The load, unload, Escape, and close handlers read it
        /// directly.
        /// </summary>
        private bool abertaComoPopup = false;
        /// <summary>
        /// The setter reads ExibeBotaoFiltrarNaPopUp, OcultaBotaoSelecionarNaPopUp,
        /// OcultaBotaoVisualizarNaPopUp and TipoTelaDetalhe, so those must be assigned before this
        /// property.
        /// </summary>
        public bool AbertaComoPopup
        {
            get
            {
                return abertaComoPopup;
            }
            set
            {
                abertaComoPopup = value;
                //desabilitar aqui os botoes que nao devem ser exibidos na Popup
                if (value)
                {
                    // The report button is always hidden in a popup, whatever the other flags say.
                    relatorioButton.Visibility = Visibility.Collapsed;
                    // The filter button only shows in a popup when the caller asks for it
                    // explicitly.
                    filtrarButton.Visibility = ExibeBotaoFiltrarNaPopUp ? Visibility.Visible : Visibility.Collapsed;
                    selecionarButton.Visibility = OcultaBotaoSelecionarNaPopUp ? Visibility.Collapsed : Visibility.Visible;
                    // Enter and F9 swap meanings between modes, and these labels match
                    // DatagridPesquisa_PreviewKeyDown. In a popup, Enter selects and F9 views;
                    // outside a popup, Enter views and F9 selects.
                    selecionarButton.Atalho = "Enter";
                    visualizarButton.Atalho = "F9";
                    // Each true assignment adds 60 pixels. Because the grid height no longer
                    // equals AlturaOriginalGrid, ListaBase_OnLoaded then skips its first-load
                    // block.
                    GridPesquisa.Height += 60;
                    Width = 1024;

                    // Without a detail screen type there is nothing to open, so the include and
                    // view buttons are hidden.
                    if (TipoTelaDetalhe == null)
                    {
                        incluirButton.Visibility = Visibility.Collapsed;
                        visualizarButton.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        visualizarButton.Visibility = OcultaBotaoVisualizarNaPopUp ? Visibility.Collapsed : Visibility.Visible;
                    }

                }
                else
                {
                    // Leaving popup mode makes the report and filter buttons visible again,
                    // regardless of the Oculta* setters.
                    relatorioButton.Visibility = filtrarButton.Visibility = Visibility.Visible;
                    selecionarButton.Visibility = Visibility.Collapsed;
                    selecionarButton.Atalho = "F9";
                    visualizarButton.Atalho = "Enter";
                }
            }
        }

        /// <summary>
        /// Elapsed-time text from the last load or refresh. It is appended in parentheses to the
        /// record-count label.
        /// </summary>
        private string TempoCargaLista;
        /// <summary>
        /// Grid height computed in the constructor. ListaBase_OnLoaded compares the current height
        /// against it to detect the first layout pass.
        /// </summary>
        private double AlturaOriginalGrid;

        /// <summary>
        /// Entity context that owns the listed objects. AtualizaLista refreshes through it, and it
        /// is passed to every detail screen.
        /// </summary>
        public ObjectContext Contexto;
        public object ContextoPesquisa = null;

        /// <summary>
        /// Count of the unfiltered source. DatagridPesquisa_ContagemItens only ever raises it to
        /// match the visible count, never lowers it.
        /// </summary>
        public int TotalRegistrosNaLista;
        public int RegistrosExibidosNaLista;
        public int TotalRegistrosNaTabelaSource;

        /// <summary>
        /// In a popup, this is the row handed back on close; it is null when the user cancels with
        /// Escape. For delete it holds the row being locked and removed.
        /// </summary>
        public object ItemSelecionado;
        /// <summary>
        /// When true, it blocks database reloads from AtualizaLista(true), the refresh button, and
        /// detail-close refreshes.
        /// </summary>
        public bool ImpedeAtualizacaoLista;
        /// <summary>
        /// Set by other code to request a reload when a detail screen closes;
        /// Detalhe_TelaDetalheFechada clears it after reloading.
        /// </summary>
        public bool ForcaAtualizacaoLista;
        /// <summary>
        /// Enables the recent-movements mode. In this mode, Enter in a non-empty search box reloads
        /// from the database, and the AplicaFiltroTextoPesquisa and ListaFechada events fire.
        /// </summary>
        public bool ExibeSomenteOsUltimosMovimentados;
        public bool ExibeBotaoFiltrarNaPopUp;
        public bool OcultaBotaoSelecionarNaPopUp;
        public bool OcultaBotaoVisualizarNaPopUp;
        public bool FocaNaUltimaLinhaAoCarregar;
        public bool ForcaExibirBotaoIncluir;

        public Type TipoTelaDetalhe;
        public Type TipoJanelaRelatorio;

        /// <summary>
        /// Optional filter window. When present, its Filtro is copied to the parent ILista on load
        /// and on refresh, and F8 shows it modally.
        /// </summary>
        public IPesquisaComposta JanelaPesquisaComposta;
        public bool AbrePrimeiroJanelaPesquisaComposta = false;

        public string Titulo
        {
            set { labelTitulo.Content = value; }
            get { return labelTitulo.Content.ToString(); }
        }

        public string TextoPesquisa
        {
            set { TextoPesquisaTextBox.Text = value; }
            get { return TextoPesquisaTextBox.Text; }
        }

        /// <summary>
        /// These setters can only hide a button. Assigning false leaves the current visibility
        /// unchanged.
        /// </summary>
        public bool OcultaBotaoExcluir { set { if (value) excluirButton.Visibility = Visibility.Collapsed; } }
        public bool OcultaBotaoRelatorio { set { if (value) relatorioButton.Visibility = Visibility.Collapsed; } }
        public bool OcultaBotaoIncluir { set { if (value) incluirButton.Visibility = Visibility.Collapsed; } }
        public bool OcultaBotaoFiltrar { set { if (value) filtrarButton.Visibility = Visibility.Collapsed; } }

        /// <summary>
        /// Static, so every ListaBase instance shares this start time. The constructor and
        /// AtualizaLista both reset it before measuring.
        /// </summary>
        public static DateTime HoraInicioCarga = DateTime.Now;
        
        /// <summary>
        /// Popup return targets. FecharButton_OnClick writes the selected row into whichever of the
        /// ComboBox or TextBox is set, checking the ComboBox first.
        /// </summary>
        public ComboBox ComboBoxRetornoPesquisa;
        public TextBox TextBoxRetornoPesquisa;
        public string NomeCampoRetornoPesquisa;
        public object ItemSelecionadoAntesPopup;
        public Type TipoComboBoxItem;
        /// <summary>
        /// Passed to TipoComboBoxItem's constructor when the ComboBox item list is rebuilt on
        /// close.
        /// </summary>
        public Func<object, bool> FiltroComboBoxItem;
        /// <summary>
        /// Only invoked by selecionarButton_OnClick when ItemPesquisaValido is also set.
        /// </summary>
        public EventHandler ItemPesquisaSelecaoSucesso;
        /// <summary>
        /// Returning false keeps the popup open with nothing written back.
        /// </summary>
        public Func<object, bool> ItemPesquisaValido;

        /// <summary>
        /// Current default view over the parent's collection. AtualizaLista replaces it, and the
        /// search filter and sort are applied to it.
        /// </summary>
        public ICollectionView View { get; set; }

        /// <summary>
        /// Sizes the grid from a stored row-count parameter, binds the default view of the
        /// collection, adds the supplied columns, and starts the one-minute timer. The busy cursor
        /// set here is cleared elsewhere.
        /// </summary>
        public ListaBase(string titulo, ObjectContext contexto, IEnumerable<object> colecao, IEnumerable<DataGridColumn> colunas)
        {
            HoraInicioCarga = DateTime.Now;
            Mouse.OverrideCursor = App.AraraCursor;
            InitializeComponent();

            short QuantidadeLinhasExibir = 10;
            // TryParse writes 0 on failure, so a missing or non-numeric parameter overrides the
            // default of 10 and reaches the zero branch below.
            short.TryParse(GerenciadorParametros.ObterParametro(pontoDeAcesso: Login.PontoDeAcesso, parametro: Parametros.P_QUANTIDADE_DE_LINHAS_EXIBIR_NA_TELA_DE_LANCAMENTOS), out QuantidadeLinhasExibir);
            // On zero, a row count is derived from the screen resolution and saved back, so later
            // lists read it directly.
            if (QuantidadeLinhasExibir == 0)
            {
                QuantidadeLinhasExibir = GerenciadorHardware.ResolucaoTela();
                GerenciadorParametros.DefineParametro(pontoDeAcesso: Login.PontoDeAcesso, parametro: Parametros.P_QUANTIDADE_DE_LINHAS_EXIBIR_NA_TELA_DE_LANCAMENTOS, valor: QuantidadeLinhasExibir.ToString());
            }

            // Each row gets 30 pixels; for example, 20 rows give a grid height of 600.
            GridPesquisa.Height = QuantidadeLinhasExibir * 30;
            AlturaOriginalGrid = GridPesquisa.Height;

            Contexto = contexto;

            if (Contexto != null)
            {
                Contexto.CommandTimeout = 480;
            }

            // The default view is shared by every binding to the same collection instance. A
            // filter or sort set on it affects all of those bindings.
            View = CollectionViewSource.GetDefaultView(colecao);

            GridPesquisa.ItemsSource = View;
            // Only a source that is an IEnumerable<object> is counted; any other source starts the
            // total at 0.
            TotalRegistrosNaLista = View.SourceCollection is IEnumerable<object> ? (View.SourceCollection as IEnumerable<object>).Count() : 0;
            Titulo = titulo;

            foreach (var coluna in colunas)
            {
                GridPesquisa.Columns.Add(coluna);
            }

            // Starts in the idle 60-second mode, repeating on every interval.
            Temporizador = new Timer()
            {
                Interval = 60000,
                Enabled = true,
                AutoReset = true
            };
            // Idle tick handler. It acts only while Interval is 60000, so ticks in the 500 ms
            // search mode are ignored here.
            Temporizador.Elapsed +=
                new ElapsedEventHandler((sender, e) =>
                {
                    if (Temporizador.Interval == 60000)
                    {
                        // Invoke blocks the timer thread until the UI thread has touched the
                        // context.
                        Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            if (Contexto != null)
                                Contexto.GetHashCode();
                        }));
                    }
                });
            Temporizador.Start();

        }

        #region Eventos

        /// <summary>
        /// First-load setup. It remembers the popup caller's current value, hides buttons that have
        /// no backing type, shrinks the grid for the footer, then sets the initial focus and
        /// performs any automatic selection.
        /// </summary>
        private void ListaBase_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Stored so that FecharButton_OnClick can restore the caller's original value when the
            // popup is cancelled.
            if (abertaComoPopup)
                if (ComboBoxRetornoPesquisa != null)
                    ItemSelecionadoAntesPopup = ComboBoxRetornoPesquisa.SelectedValue;

            // The height only still equals its constructor value on the first pass, because this
            // block reduces it and the popup setter increases it.
            if (GridPesquisa.Height == AlturaOriginalGrid)
            {
                if (TipoTelaDetalhe == null)
                {
                    visualizarButton.Visibility = incluirButton.Visibility = excluirButton.Visibility = Visibility.Collapsed;
                }
                if (TipoJanelaRelatorio == null)
                {
                    relatorioButton.Visibility = Visibility.Collapsed;
                }
                // Without a filter window, the filter button is hidden; with one, its current
                // Filtro is pushed to the parent ILista before first use.
                if (JanelaPesquisaComposta == null)
                {
                    filtrarButton.Visibility = Visibility.Collapsed;
                }
                else
                {
                    (Parent as ILista).Filtro = JanelaPesquisaComposta.Filtro;
                }

                // Each footer label takes 13 pixels. For example, three labels take 600 − 39 =
                // 561, while an empty footer still removes 10 pixels (600 → 590).
                var alturaRodape = RodapeGrid.Children.Count * 13;
                GridPesquisa.Height = AlturaOriginalGrid - (alturaRodape == 0 ? 10 : alturaRodape);

                //Aplica a Cor de fundo em todos os lugares que for exibido na tela (Menos os pop-UP)
                if (!AbertaComoPopup)
                {
                    // The gradient background becomes partly transparent only outside popups, and
                    // only when the user's background image path is set and the file exists.
                    if (!string.IsNullOrEmpty(Login.UsuarioRegistrado.path_fundo))
                    {
                        if (System.IO.File.Exists(Login.UsuarioRegistrado.path_fundo))
                        {
                            (Background as LinearGradientBrush).Opacity = 0.6;
                        }
                    }
                }
                DatagridPesquisa_ContagemItens(null, null);
            }

            ParametroPesquisaComboBox.Focusable = true; //for~ar o parametro de pesquisa ser focavel pois os parametros se tornam nao focaveis no fim do evento (para nao a tecla enter nao dar trigger no combo e sim no search).
            // With an empty search and an enabled parameter list, the simulated F10 reaches the
            // F10 branch of ListaBase_OnPreviewKeyDown, which clears the search box and focuses
            // it. WPF reports F10 as Key.System, which is why that branch checks SystemKey.
            if (string.IsNullOrEmpty(TextoPesquisaTextBox.Text) && ParametroPesquisaComboBox.IsEnabled)
            {
                ParametroPesquisaComboBox.Focus();
                KeyboardSimulator.KeyPress(Keys.F10);
            }
            else
            {
                TextoPesquisaTextBox.Focus();
            }
            MensagemStatus.LimpaMensagemStatus();

            // A single result triggers a simulated Enter. That key is handled by whichever control
            // now has focus.
            if (GridPesquisa.Items.Count == 1)
            {
                KeyboardSimulator.KeyPress(Keys.Return);
            }
            else if (GridPesquisa.Items.Count > 1 && FocaNaUltimaLinhaAoCarregar)
            {
                // When the flag is set, the last row is selected and scrolled into view, and then
                // the Up and Left key presses are simulated.
                GridPesquisa.SelectedItem = GridPesquisa.Items[GridPesquisa.Items.Count - 1];
                GridPesquisa.ScrollIntoView(GridPesquisa.Items[GridPesquisa.Items.Count - 1]);
                KeyboardSimulator.KeyPress(Keys.Up);
                KeyboardSimulator.KeyPress(Keys.Left);
            }

            // The measured time includes everything since the constructor or the last
            // AtualizaLista.
            TempoCargaLista = GerenciadorTempo.TempoDecorridoHhMmSs(HoraInicioCarga, DateTime.Now);
        }

        /// <summary>
        /// Only a list hosted outside a popup disposes the context; in popup mode it is left open.
        /// In both modes, a garbage collection is requested.
        /// </summary>
        private void ListaBase_OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (!abertaComoPopup)
                if (Contexto != null)
                    Contexto.Dispose();
            GerenciadorMemoria.ColetaLixo();
        }

        /// <summary>
        /// Rebuilds the view from the parent's collection. When forcaLeituraBanco is true and
        /// updates are not blocked, it first reloads the entities from the database. The user's
        /// column sort is carried across, and the record-count label is refreshed.
        /// </summary>
        public void AtualizaLista(bool forcaLeituraBanco = false)
        {
            HoraInicioCarga = DateTime.Now;
            Mouse.OverrideCursor = App.AraraCursor;

            // The sort descriptions are copied before the view is replaced, and they are re-added
            // after the grid is rebound.
            var ordenacao = new List<SortDescription>();
            ordenacao.AddRange(GridPesquisa.Items.SortDescriptions);

            // RefreshMode.StoreWins overwrites unsaved in-memory values on the parent's collection
            // with the database values.
            if (forcaLeituraBanco)
                if (Contexto != null)
                    if (!ImpedeAtualizacaoLista)
                        Contexto.Refresh(RefreshMode.StoreWins, (Parent as ILista).Colecao);

            View = CollectionViewSource.GetDefaultView((Parent as ILista).Colecao);
            // The parent's AplicaPesquisa is the view's row predicate; it presumably reads the
            // current search text and parameter.
            View.Filter = (Parent as ILista).AplicaPesquisa;

            GridPesquisa.ItemsSource = View;

            DatagridPesquisa_ContagemItens(null, null);

            foreach (var o in ordenacao)
            {
                GridPesquisa.Items.SortDescriptions.Add(o);
            }

            if (ListaAtualizada != null)
                ListaAtualizada(null, null);

            TempoCargaLista = GerenciadorTempo.TempoDecorridoHhMmSs(HoraInicioCarga, DateTime.Now);
            // Formats as "shown / total (time)". The pattern groups thousands, so 1234 prints as
            // "1,234" in a comma culture and 0 prints as "0".
            labelTotalRegistrosFiltrados.Content = string.Format("{0:#,###,##0}", RegistrosExibidosNaLista) + " / " + string.Format("{0:#,###,##0}", TotalRegistrosNaLista) + " (" + TempoCargaLista + ")";
        }

        /// <summary>
        /// Handler for a detail screen closing. sender is an element inside that screen's window:
        /// the main window is reactivated if it owned that window, and then the window is closed.
        /// After that, the list reloads if one was requested, and focus returns to the selected row
        /// or, failing that, to the search box.
        /// </summary>
        public void Detalhe_TelaDetalheFechada(object sender, EventArgs e)
        {
            if (sender != null)
                if (Window.GetWindow((UIElement)sender).Owner == App.TelaPrincipal)
                    App.TelaPrincipal.Activate();

            if (sender != null)
                Window.GetWindow((UIElement)sender).Close();

            // Only the in-memory refresh is done here, with no database read. The flag is cleared
            // only when the reload actually runs.
            if (ForcaAtualizacaoLista)
                if (!ImpedeAtualizacaoLista)
                {
                    AtualizaLista();
                    ForcaAtualizacaoLista = false;
                }

            if (GridPesquisa.SelectedItem != null)
            {
                // UpdateLayout makes sure the selected row's container exists before it is looked
                // up by index.
                GridPesquisa.UpdateLayout();
                GridPesquisa.ScrollIntoView(GridPesquisa.SelectedItem);
                (GridPesquisa.ItemContainerGenerator.ContainerFromIndex(GridPesquisa.SelectedIndex) as DataGridRow).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            else
            {
                // With no selection, the simulated F10 clears and focuses the search box through
                // ListaBase_OnPreviewKeyDown.
                KeyboardSimulator.KeyPress(Keys.F10);
            }
            MensagemStatus.LimpaMensagemStatus();
        }

        /// <summary>
        /// Entering the search box highlights it, selects its text, and drops the grid selection.
        /// The count label is rewritten only when the list has records.
        /// </summary>
        private void TextoPesquisaTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            MensagemStatus.LimpaMensagemStatus();
            TextoPesquisaTextBox.Background = Brushes.LawnGreen;
            TextoPesquisaTextBox.SelectAll();
            GridPesquisa.SelectedItem = null;
            if (TotalRegistrosNaLista > 0)
                labelTotalRegistrosFiltrados.Content = string.Format("{0:#,###,##0}", RegistrosExibidosNaLista) + " / " + string.Format("{0:#,###,##0}", TotalRegistrosNaLista) + " (" + TempoCargaLista + ")";
        }

        /// <summary>
        /// Switching the interval to 500 ms restarts the timer countdown, so the filter runs 500 ms
        /// after the last keystroke. The handler applies the filter, returns to the 60-second mode,
        /// and refocuses the box.
        /// </summary>
        public void TextoPesquisaTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            Temporizador.Interval = 500;
            Temporizador.Elapsed +=
                new ElapsedEventHandler((s, o) =>
                {
                    // Acts only in the search mode, so idle ticks do not reapply the filter.
                    if (Temporizador.Interval == 500)
                    {
                        Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            View.Filter = (Parent as ILista).AplicaPesquisa;
                            DatagridPesquisa_ContagemItens(null, null);
                            Temporizador.Interval = 60000;
                            TextoPesquisaTextBox.Focus();
                        }));
                    }
                });
        }

        /// <summary>
        /// Applies a pending search at once if focus leaves before the 500 ms delay ends. Focus is
        /// then pulled back to the search box.
        /// </summary>
        private void TextoPesquisaTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (Temporizador != null)
                if (Temporizador.Interval == 500)
                {
                    View.Filter = (Parent as ILista).AplicaPesquisa;
                    DatagridPesquisa_ContagemItens(null, null);
                    Temporizador.Interval = 60000;
                    TextoPesquisaTextBox.Focus();
                }
        }

        /// <summary>
        /// Filter captions alternate between label and value by child index. Even indexes (0, 2, …)
        /// are gray with a 2-pixel right pad, and odd indexes are black with a 20-pixel right pad.
        /// Only the first child gets a 10-pixel left margin. The brush parameters do not affect the
        /// label.
        /// </summary>
        public void AdicionaNovoTituloFiltro(string titulo, Brush fundo = null, Brush frente = null)
        {
            var margem = NomeFiltrosGrid.Children.Count == 0 ? new Thickness(10, 0, 0, 0) : new Thickness(0, 0, 0, 0);
            var linha = 0;
            // DivRem is used only for its remainder: with 3 existing children, linha becomes 1, so
            // the new label is a black value.
            Math.DivRem(NomeFiltrosGrid.Children.Count, 2, out linha);
            var agregador = linha == 0 ? new Thickness(0, 2, 2, 2) : new Thickness(0, 2, 20, 2);

            NomeFiltrosGrid.Children.Add(new Label()
            {
                Content = titulo,
                FontWeight = FontWeights.Bold,
                FontSize = 16,
                Padding = agregador,
                Margin = margem,
                Foreground = linha == 0 ? Brushes.Gray : Brushes.Black,
                Background = Brushes.Transparent
            });
        }

        /// <summary>
        /// Throws if the index is outside the children or if that child is not a Label.
        /// </summary>
        public Label ObterTituloFiltro(int posicao)
        {
            return (Label)NomeFiltrosGrid.Children[posicao];
        }

        /// <summary>
        /// The index counts every child of AcoesGrid, including buttons added by
        /// AdicionaNovoBotaoOperacao.
        /// </summary>
        public TitaniumButton ObterBotaoOperacao(int posicao)
        {
            return (TitaniumButton)AcoesGrid.Children[posicao];
        }

        /// <summary>
        /// Footer labels feed the height calculation in ListaBase_OnLoaded, so they must be added
        /// before the control loads to be counted.
        /// </summary>
        public void AdicionaNovoTituloRodape(string titulo, Brush fundo = null, Brush frente = null)
        {
            RodapeGrid.Children.Add(new Label()
            {
                Content = titulo,
                FontWeight = FontWeights.SemiBold,
                FontSize = 16,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),

                Foreground = frente ?? Brushes.DarkBlue,
                Background = fundo ?? Brushes.Transparent
            });
        }

        /// <summary>
        /// Adds a search parameter option. An optional sort field can be applied whenever that
        /// option is picked. The parameter list must already contain at least one ComboBoxItem.
        /// </summary>
        public void AdicionaParametroPesquisa(string titulo = "", string campoOrdenacao = null, string tipoOrdenacao = null)
        {
            // The placeholder item is removed on the first call only, so later calls append after
            // the first custom option.
            if (((ParametroPesquisaComboBox.Items[0] as ComboBoxItem).Content).ToString() == "Nome / Descrição")
            {
                ParametroPesquisaComboBox.Items.Clear();
            }

            ParametroPesquisaComboBox.Items.Add(new ComboBoxItem()
            {
                Content = titulo
            });

            // The first option is always re-selected, whichever option was added last.
            ParametroPesquisaComboBox.SelectedIndex = 0;

            // as colunas restantes sao de contextos hierarquicamente alto e segue tatuagem Data Descendente em CAIXA ALTA (a exceção é Descrição, o qual é ascendente mas segue CAIXA BAIXA)
            if (tipoOrdenacao == null)
            {
                // Default direction is descending. Fields starting with "nume" or "desc"
                // (case-sensitive), or containing "nome" in any case, sort ascending. For example,
                // "data_emissao" sorts descending and "nome_cliente" sorts ascending.
                tipoOrdenacao = "D";
                if (campoOrdenacao != null)
                {
                    if (campoOrdenacao.StartsWith("nume") || campoOrdenacao.ToUpper().Contains("NOME") || campoOrdenacao.StartsWith("desc"))
                    {
                        tipoOrdenacao = "A";
                    }
                }
            }
            
            if (campoOrdenacao != null)
            {
                // Each call with a sort field attaches its own DropDownClosed handler, so every
                // handler checks whether its own option is the current selection.
                ParametroPesquisaComboBox.DropDownClosed += (sender, args) =>
                {
                    // Content is typed as object, so this is a reference comparison against the
                    // very string instance stored as this option's Content.
                    if ((ParametroPesquisaComboBox.SelectedItem as ComboBoxItem).Content == titulo)
                        DefineOrdenacao(campoOrdenacao, tipoOrdenacao == "D" ? ListSortDirection.Descending : ListSortDirection.Ascending);
                };
            }
        }

        public Label ObterTituloRodape(int posicao)
        {
            return (Label)RodapeGrid.Children[posicao];
        }

        /// <summary>
        /// Replaces any existing sort with a single property sort. An empty view returns before the
        /// status message is shown.
        /// </summary>
        public void DefineOrdenacao(string propriedade, ListSortDirection direcao)
        {
            if (View.IsEmpty) return;
            MensagemStatus.ExibeStatus("Ordenando a Lista de Dados...", CorFundo.CINZACLARO);
            View.SortDescriptions.Clear();
            View.SortDescriptions.Add(new SortDescription(propriedade, direcao));
            View.Refresh();
            MensagemStatus.LimpaMensagemStatus();
        }

        /// <summary>
        /// Adds a navy header button whose shortcut is parsed from text. For example, "Ctrl+R"
        /// becomes Key.R, and a plain "F6" becomes Key.F6.
        /// </summary>
        public void AdicionaNovoBotaoCabecalho(string titulo, string atalho, RoutedEventHandler eventoClick)
        {
            var botao = new TitaniumButton(titulo, atalho);
            botao.Click += eventoClick;

            botao.Fundo = TitaniumCorFundo.AzulNaval;

            // KeyConverter throws for text it cannot map to a Key, so an invalid shortcut fails
            // when the button is added.
            var atalhoTecla = atalho.ToUpper().Replace("CTRL", "").Replace("+", "").Trim();
            var converter = new KeyConverter();
            var chave = (Key)converter.ConvertFrom(atalhoTecla);

            PreviewKeyDown += (o, args) =>
            {
                if (args.Key == chave)
                {
                    // A shortcut without CTRL fires on the bare key whatever modifiers are held. A
                    // shortcut with CTRL also requires Control to be down.
                    if (!atalho.ToUpper().Contains("CTRL") || (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    {
                        args.Handled = true;
                        eventoClick(null, null);
                    }
                }
            };

            ControlesCabecalhoGrid.Children.Add(botao);
        }

        /// <summary>
        /// Only the first header child gets a 20-pixel left margin, whether that child is a label
        /// or a button.
        /// </summary>
        public void AdicionaNovoTituloCabecalho(string titulo, Brush fundo = null, Brush frente = null)
        {
            var margem = ControlesCabecalhoGrid.Children.Count == 0 ? new Thickness(20, 0, 0, 0) : new Thickness(0, 0, 0, 0);

            ControlesCabecalhoGrid.Children.Add(new Label()
            {
                Content = titulo,
                FontWeight = FontWeights.UltraBold,
                FontSize = 24,
                Margin = margem,

                Foreground = frente ?? Brushes.DarkBlue,
                Background = fundo ?? Brushes.Transparent
            });
        }

        public UIElement ObterControleCabecalho(int posicao)
        {
            return ControlesCabecalhoGrid.Children[posicao];
        }

        public enum AlinhamentoBotao
        {
            ESQUERDA,
            CENTRO,
            DIREITA
        }

        /// <summary>
        /// Unlike header buttons, an operation button's shortcut always requires Control, even when
        /// the shortcut text has no "Ctrl". The alignment applies to the whole AcoesGrid, so the
        /// last call decides it.
        /// </summary>
        public void AdicionaNovoBotaoOperacao(string titulo, string atalho, RoutedEventHandler eventoClick, AlinhamentoBotao alinhamento = AlinhamentoBotao.DIREITA)
        {
            var botao = new TitaniumButton(titulo, atalho);
            botao.Click += eventoClick;

            var atalhoTecla = atalho.ToUpper().Replace("CTRL", "").Replace("+", "").Trim();
            var converter = new KeyConverter();
            var chave = (Key)converter.ConvertFrom(atalhoTecla);

            PreviewKeyDown += (o, args) =>
            {
                if (args.Key == chave)
                {
                    if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    {
                        args.Handled = true;
                        eventoClick(null, null);
                    }
                }
            };

            // The alignment switches the whole actions panel, not only the new button.
            if (alinhamento == AlinhamentoBotao.DIREITA)
            {
                AcoesGrid.HorizontalAlignment = HorizontalAlignment.Right;
            }
            else if (alinhamento == AlinhamentoBotao.CENTRO)
            {
                AcoesGrid.HorizontalAlignment = HorizontalAlignment.Center;
            }
            else if (alinhamento == AlinhamentoBotao.ESQUERDA)
            {
                AcoesGrid.HorizontalAlignment = HorizontalAlignment.Left;
            }
            AcoesGrid.Children.Add(botao);
        }

        /// <summary>
        /// Grid keys. Enter and F9 are routed to select or view according to the popup mode,
        /// mirroring the labels set in AbertaComoPopup. Delete runs the delete handler when that
        /// button is visible.
        /// </summary>
        private void DatagridPesquisa_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is always consumed in the grid, even when neither select nor view is
            // available.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                if (AbertaComoPopup && selecionarButton.Visibility == Visibility.Visible)
                {
                    selecionarButton_OnClick(null, null);
                }
                else
                {
                    if (visualizarButton.Visibility == Visibility.Visible)
                        visualizarCadastro(null, null);
                }
            }

            else if (e.Key == Key.F9)
            {
                // In a popup, F9 views without checking the view button here; visualizarCadastro
                // performs that check itself.
                e.Handled = true;
                if (!AbertaComoPopup)
                {
                    if (selecionarButton.Visibility == Visibility.Visible)
                        selecionarButton_OnClick(null, null);
                }
                else
                {
                    visualizarCadastro(null, null);
                }
            }

            else if (e.Key == Key.Delete && excluirButton.Visibility == Visibility.Visible)
            {
                // Delete is consumed only when the delete button is visible; otherwise it passes
                // through to the grid.
                e.Handled = true;
                if (excluirButton.Visibility == Visibility.Visible)
                {
                    excluirButton_OnClick(null, null);
                }
            }
        }

        /// <summary>
        /// Search-box keys. Enter may trigger a database reload in recent-movements mode; otherwise
        /// Enter, Down, and PageDown move into the first grid row, and Up moves focus back.
        /// </summary>
        private void TextoPesquisaTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // In recent-movements mode, a non-empty search is run as a full refresh instead of
            // moving into the grid.
            if (e.Key == Key.Return && ExibeSomenteOsUltimosMovimentados && !string.IsNullOrEmpty(TextoPesquisaTextBox.Text))
            {
                e.Handled = true;
                atualizaListaButton_Click(null, null);
            }
            else if (e.Key == Key.Return || e.Key == Key.Down || e.Key == Key.Next)
            {
                // Key.Next is PageDown.
                try
                {
                    var gridRow = new DataGridRow();

                    // Both the container lookup and Items[0] fail on an empty grid or an
                    // ungenerated row, and the catch below returns focus to the search box.
                    gridRow = (DataGridRow)GridPesquisa.ItemContainerGenerator.ContainerFromIndex(0);

                    var item = GridPesquisa.Items[0];
                    GridPesquisa.SelectedItem = item;
                    GridPesquisa.ScrollIntoView(item);

                    gridRow.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
                catch (Exception)
                {
                    TextoPesquisaTextBox.Focus();
                    TextoPesquisaTextBox.SelectAll();
                }
                e.Handled = true;
            }
            // Up is checked separately and moves focus to the previous control from wherever the
            // key originated.
            if (e.Key == Key.Up)
            {
                (e.OriginalSource as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cuida dos atalhos globais para a tela
        /// </summary>
        private void ListaBase_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The F10 branch is also reached by the simulated F10 presses elsewhere in this
            // control, and it always clears the search text.
            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                e.Handled = true;
                TextoPesquisaTextBox.Text = "";
                TextoPesquisaTextBox.Focus();
                TextoPesquisaTextBox.SelectAll();
            }
            else if (e.Key == Key.F3)
            {
                e.Handled = true;
                // The parameter list is made focusable again before focusing, because
                // parametroComboBoxLostFocus turns focusability off.
                ParametroPesquisaComboBox.Focusable = true;
                ParametroPesquisaComboBox.Focus();
                ParametroPesquisaComboBox.IsDropDownOpen = true;
            }
            else if (e.Key == Key.Insert)
            {
                // Insert is consumed even when the include button is hidden.
                e.Handled = true;
                if (incluirButton.Visibility == Visibility.Visible)
                    incluirButton_OnClick(null, null);
            }
            else if (e.Key == Key.F8)
            {
                if (filtrarButton.Visibility == Visibility.Visible)
                {
                    e.Handled = true;
                    filtrarButton_OnClick(null, null);
                }
            }
            else if (e.Key == Key.F5)
            {
                // F5 always goes through the refresh button handler, including its
                // ImpedeAtualizacaoLista check.
                e.Handled = true;
                atualizaListaButton_Click(null, null);
            }
            else if (e.Key == Key.P && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                // Ctrl+P is consumed only when the report button is visible.
                if (relatorioButton.Visibility == Visibility.Visible)
                {
                    e.Handled = true;
                    if (relatorioButton.Visibility == Visibility.Visible)
                        relatorioButton_OnClick(null, null);
                }
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                // Clearing the selection first makes FecharButton_OnClick restore the caller's
                // previous value instead of returning a row.
                if (abertaComoPopup)
                    ItemSelecionado = null;
                FecharButton_OnClick(null, null);
            }
            else if (e.Key == Key.F12)
            {
                // F12 opens the calculator modally from any focus within the list.
                new Titanium.Utilitarios.Calculadora().ShowDialog();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Deletes the single selected row. It checks the permission, locks the row, and asks for
        /// confirmation, then raises ExcluiSelecionado, releases the lock, reloads from the
        /// database, and reselects the row now at the old position.
        /// </summary>
        private void excluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Permission is checked against the parent's screen permission before any selection
            // checks.
            if (!GerenciadorPermissoes.UsuarioAtualPossui((Parent as ILista).PermissaoTela, TipoPermissao.Excluir, Window.GetWindow(this), false))
            {
                return;
            }

            if (GridPesquisa.SelectedItem == null)
            {
                return;
            }

            // Multi-row deletion is refused with a message instead of deleting only one row.
            if (GridPesquisa.SelectedItems.Count > 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é possível selecionar mais de um item da grade em uma operação de exclusão.", CorFundo.CINZA);
                return;
            }

            // The grid is scrolled and laid out first so that the selected row's container exists
            // for focusing.
            GridPesquisa.Focus();

            GridPesquisa.ScrollIntoView(GridPesquisa.SelectedItem);
            GridPesquisa.UpdateLayout();
            var gridRow = (DataGridRow)GridPesquisa.ItemContainerGenerator.ContainerFromItem(GridPesquisa.SelectedItem);
            if (gridRow != null)
                gridRow.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

            ItemSelecionado = GridPesquisa.SelectedItem;

            var posicaoOriginalLinha = GridPesquisa.SelectedIndex;
            // If the lock cannot be obtained, the method returns without asking; nothing has been
            // locked, so there is nothing to release.
            if (!Trava.SolicitaTrava(ItemSelecionado)) return;

            // Declining releases the lock that was just taken before returning.
            if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", você pressionou " + excluirButton.Titulo + "\nQuer mesmo fazer isso ?", CorFundo.BORDO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM)
            {
                Trava.LiberaTravas(ItemSelecionado, Login.UsuarioRegistrado.codi_usuario);
                return;
            }

            MensagemStatus.ExibeStatus("Checando restrições que impedem a Exclusão...", CorFundo.CINZACLARO);
            // The deletion itself happens in the subscribers. The lock is released afterwards
            // whether or not they removed the item.
            ExcluiSelecionado(this, null);
            Trava.LiberaTravas(ItemSelecionado, Login.UsuarioRegistrado.codi_usuario);
            // Reloads from the database so the removed row disappears from the view.
            AtualizaLista(true);

            // If the deleted row was last, the row before it is chosen. For example, after
            // deleting index 4 of 5 rows, 4 rows remain and index 3 is selected; an emptied list
            // gives -1.
            if (posicaoOriginalLinha >= GridPesquisa.Items.Count)
            {
                posicaoOriginalLinha = posicaoOriginalLinha - 1;
            }

            var proximoItem = posicaoOriginalLinha != -1 && GridPesquisa.Items.Count >= posicaoOriginalLinha ? GridPesquisa.Items.GetItemAt(posicaoOriginalLinha) : null;
            if (proximoItem != null)
            {
                GridPesquisa.ScrollIntoView(proximoItem);
                (GridPesquisa.ItemContainerGenerator.ContainerFromIndex(posicaoOriginalLinha) as DataGridRow).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                // The simulated Right key press follows the focus move into the row.
                KeyboardSimulator.KeyPress(Keys.Right);
            }
            else
            {
                TextoPesquisaTextBox.Focus();
            }
        }

        /// <summary>
        /// The button delegates to visualizarCadastro, which rechecks visibility and the selection.
        /// </summary>
        private void visualizarButton_OnClick(object sender, RoutedEventArgs e)
        {
            visualizarCadastro(null, null);
        }

        /// <summary>
        /// Opens the detail screen for the single selected row in a modal Popup. The screen is
        /// created by reflection with the arguments (Contexto, item), so TipoTelaDetalhe needs a
        /// constructor taking both.
        /// </summary>
        public void visualizarCadastro(object sender, RoutedEventArgs e)
        {
            // Invisibility acts as the permission switch, so the keyboard and double-click paths
            // cannot open a hidden view.
            if (visualizarButton.Visibility == Visibility.Collapsed)
            {
                return;
            }

            if (GridPesquisa.SelectedItem == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", por favor, selecione o item que deseja Visualizar.", CorFundo.CINZA);
                return;
            }

            if (GridPesquisa.SelectedItems.Count > 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Para visualização/edição, é necessário selecionar um único item da grade.", CorFundo.CINZA);
                return;
            }

            ItemSelecionado = GridPesquisa.SelectedItem;
            try
            {
                // The search text is saved before the dialog and put back after it returns.
                var textoPesquisaAtual = TextoPesquisaTextBox.Text;
                // Reflection errors, such as a missing constructor, are caught below and shown as
                // a message.
                var detalheDialog = new Popup((UserControl)Activator.CreateInstance(TipoTelaDetalhe, Contexto, ItemSelecionado), Window.GetWindow(this));
                detalheDialog.ShowDialog();
                // ItemSelecionado is cleared after viewing, so it does not leak into a later popup
                // close.
                TextoPesquisaTextBox.Text = textoPesquisaAtual;
                ItemSelecionado = null;
            }
            catch (Exception exception)
            {
                ExcecaoValrazo.mostrarMensagem("Falha ao visualizar o  registro.", null, exception);
            }
        }

        /// <summary>
        /// Opens the detail screen with a null item, which is how a new record is started. It is
        /// refused for an inactive company unless ForcaExibirBotaoIncluir is set, and also when
        /// permission is lacking or the button is disabled.
        /// </summary>
        public void incluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (!Login.EmpresaRegistrada.stat_ativa && !ForcaExibirBotaoIncluir)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esta Empresa está INATIVA.", CorFundo.CINZA);
                return;
            }

            if (!GerenciadorPermissoes.UsuarioAtualPossui((Parent as ILista).PermissaoTela, TipoPermissao.Incluir, Window.GetWindow(this), false))
            {
                return;
            }

            if (!incluirButton.IsEnabled)
            {
                return;
            }

            try
            {
                ItemSelecionado = null;
                var detalhe = new Popup((UserControl)Activator.CreateInstance(TipoTelaDetalhe, Contexto, ItemSelecionado), Window.GetWindow(this));
                detalhe.ShowDialog();
            }
            catch (Exception exception)
            {
                ExcecaoValrazo.mostrarMensagem("Falha no método InicializaNovo().", null, exception);
            }
        }

        /// <summary>
        /// A double-click follows the same routing as Enter in the grid.
        /// </summary>
        private void DatagridPesquisa_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (AbertaComoPopup && selecionarButton.Visibility == Visibility.Visible)
            {
                selecionarButton_OnClick(null, null);
            }
            else
            {
                if (visualizarButton.Visibility == Visibility.Visible)
                    visualizarCadastro(null, null);
            }
        }

        /// <summary>
        /// Changing the search parameter clears the search text. The null check covers the handler
        /// running before the text box field is assigned.
        /// </summary>
        private void ParametroPesquisaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (TextoPesquisaTextBox != null)
                TextoPesquisaTextBox.Text = "";
        }

        /// <summary>
        /// Shows the filter window modally, owned by this window. JanelaPesquisaComposta must be a
        /// Window. Focus returns to the search box afterwards.
        /// </summary>
        public void filtrarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (JanelaPesquisaComposta == null)
            {
                return;
            }

            filtrarButton.Focus();
            (JanelaPesquisaComposta as Window).Owner = Window.GetWindow(this);
            (JanelaPesquisaComposta as Window).ShowDialog();
            TextoPesquisaTextBox.Focus();
        }

        /// <summary>
        /// Opens the report window modally. A constructor taking one object is preferred and
        /// receives the selected row, which may be null; otherwise the parameterless constructor is
        /// used.
        /// </summary>
        private void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (TipoJanelaRelatorio == null)
            {
                return;
            }

            var relatorio = new Window();
            var construtor = TipoJanelaRelatorio.GetConstructor(new[] { typeof(object) });
            try
            {
                // Any construction or display error is shown as a message, and the method still
                // goes on to the garbage collection.
                relatorio = construtor != null ? (Window)Activator.CreateInstance(TipoJanelaRelatorio, GridPesquisa.SelectedItem) : (Window)Activator.CreateInstance(TipoJanelaRelatorio);
                // a classe PointControl que invoca as telas de relatorios, referencia os assemblies locais do CL e nao conseguia resolver a referencia de assemblies
                // consumidas do assembly RelatoriosCrystalReports, logo, passou a chamar a tela dinamicamente 
                relatorio.Owner = Window.GetWindow(this);
                // When the report closes, the main window is activated even if the report was
                // opened from a popup.
                relatorio.Closed += (o, args) => App.TelaPrincipal.Activate();
                relatorio.ShowDialog();
            }
            catch (Exception exception)
            {
                ExcecaoValrazo.mostrarMensagem("Erro ao Gerar o Relatório", null, exception);
            }
            GerenciadorMemoria.ColetaLixo();
        }

        /// <summary>
        /// Closes the list. In the main window it hides the hosting panel, shows the panorama, and
        /// removes this control. In any other window it first writes the result back to the caller,
        /// then closes the window. In both paths the timer is closed.
        /// </summary>
        public void FecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (JanelaPesquisaComposta != null)
            {
                (JanelaPesquisaComposta as Window).Close();
            }
            // Clearing the panel's children removes this control from the tree, which raises
            // Unloaded and disposes the context there.
            if (Window.GetWindow(this) is Principal)
            {
                (Window.GetWindow(this) as Principal).PainelPrincipal.Visibility = Visibility.Collapsed;
                (Window.GetWindow(this) as Principal).PanoramaAtual.Visibility = Visibility.Visible;
                (Window.GetWindow(this) as Principal).PainelPrincipal.Children.Clear();
                if (Temporizador != null)
                    Temporizador.Close();
            }
            else
            {
                try
                {
                    // ComboBox targets take priority; the TextBox is used only when no ComboBox
                    // was given.
                    if (ComboBoxRetornoPesquisa != null)
                    {
                        if (TipoComboBoxItem != null)
                        {
                            // The ComboBox items are rebuilt from a fresh instance, so rows added
                            // while the popup was open appear. The type must expose a ListaItens
                            // property of type List<ItemCaixaCombinacao>.
                            var boxGenerico = FiltroComboBoxItem != null ? Activator.CreateInstance(TipoComboBoxItem, FiltroComboBoxItem) : Activator.CreateInstance(TipoComboBoxItem);
                            var boxListaGenerica = (List<ItemCaixaCombinacao>)TipoComboBoxItem.GetProperty("ListaItens").GetValue(boxGenerico, null);
                            ComboBoxRetornoPesquisa.ItemsSource = boxListaGenerica;
                        }

                        if (ItemSelecionado != null)
                        {
                            var classe = ItemSelecionado.GetType();
                            var propriedades = classe.GetProperties();

                            // The value written back is the first property whose name starts with
                            // "codi_". If there is none, First throws, and the catch below closes
                            // the window and shows an error.
                            var propriedade = propriedades.First(p => p.Name.StartsWith("codi_"));
                            ComboBoxRetornoPesquisa.SelectedValue = propriedade.GetValue(ItemSelecionado, null);
                        }
                        else
                        {
                            // Cancelled or empty selection: the caller's value from before the
                            // popup is restored.
                            ComboBoxRetornoPesquisa.SelectedValue = ItemSelecionadoAntesPopup;
                        }
                    }
                    else if (TextBoxRetornoPesquisa != null)
                    {
                        if (ItemSelecionado != null)
                        {
                            var classe = ItemSelecionado.GetType();
                            var propriedades = classe.GetProperties();

                            // Throws if the row has no property named NomeCampoRetornoPesquisa, or
                            // if its value is null; the catch then handles it.
                            var propriedade = propriedades.First(p => p.Name.Equals(NomeCampoRetornoPesquisa));
                            TextBoxRetornoPesquisa.Text = propriedade.GetValue(ItemSelecionado, null).ToString();
                        }
                    }

                    Window.GetWindow(this).Close();

                    if (Temporizador != null)
                        Temporizador.Close();
                }
                catch (Exception exception)
                {
                    // On any write-back failure the window is still closed and the timer stopped
                    // before the message is shown.
                    Window.GetWindow(this).Close();
                    if (Temporizador != null)
                        Temporizador.Close();
                    ExcecaoValrazo.mostrarMensagem("Exceção disparada ao atualizar a Lista de Itens", null, exception);
                }
            }
            // ListaFechada is raised only in recent-movements mode and only after the close work
            // above.
            if (ExibeSomenteOsUltimosMovimentados)
            {
                ListaFechada(null, null);
            }
        }

        /// <summary>
        /// Refreshes the shown/total counters from the grid, which counts only rows passing the
        /// view filter, and rewrites the label. For example, a total of 100 with 12 matches shows
        /// "12 / 100 (time)".
        /// </summary>
        public void DatagridPesquisa_ContagemItens(object sender, EventArgs e)
        {
            RegistrosExibidosNaLista = GridPesquisa.Items.Count;
            // The total is raised to the shown count when it started lower, for example at 0 for a
            // source not counted in the constructor.
            if (TotalRegistrosNaLista < RegistrosExibidosNaLista)
                TotalRegistrosNaLista = RegistrosExibidosNaLista;
            labelTotalRegistrosFiltrados.Content = string.Format("{0:#,###,##0}", RegistrosExibidosNaLista) + " / " + string.Format("{0:#,###,##0}", TotalRegistrosNaLista) + " (" + TempoCargaLista + ")";
        }

        /// <summary>
        /// Builds a header style for DataGrid columns with white text, the requested alignment, and
        /// a two-stop gradient running from top to bottom. Each call returns a new Style.
        /// </summary>
        public static Style EstiloCabecalho(HorizontalAlignment alinhamentoHorizontal)
        {
            var estilo = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader))
            {
                Setters =
                    {
                        new Setter(ForegroundProperty, Brushes.White),
                        new Setter(HorizontalAlignmentProperty, alinhamentoHorizontal)
                    }
            };
            // A StartPoint of (0.5, 0) and an EndPoint of (0.5, 1) make the gradient vertical.
            var cor = new LinearGradientBrush
            {
                EndPoint = new System.Windows.Point(0.5, 1),
                StartPoint = new System.Windows.Point(0.5, 0)
            };
            cor.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#538309"), 0));
            cor.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#72933F"), 1));

            estilo.Setters.Add(new Setter(BackgroundProperty, cor));
            return estilo;
        }

        /// <summary>
        /// Leaving the parameter list without a choice selects the first option and keeps focus
        /// there. Otherwise the list becomes non-focusable so that Enter goes to the search, and
        /// focus moves to the search box.
        /// </summary>
        private void parametroComboBoxLostFocus(object sender, RoutedEventArgs e)
        {
            if (ParametroPesquisaComboBox.SelectedIndex < 0)
            {
                ParametroPesquisaComboBox.SelectedIndex = 0;
                ParametroPesquisaComboBox.Focus();
            }
            else
            {
                ParametroPesquisaComboBox.Focusable = false;
                TextoPesquisaTextBox.Focus();
                // With one result, a simulated Tab press follows the focus move.
                if (GridPesquisa.Items.Count == 1)
                {
                    KeyboardSimulator.KeyPress(Keys.Tab);
                }
            }
        }

        /// <summary>
        /// Popup selection. It takes the grid's selection, runs the optional validator, calls the
        /// optional success callback, and closes through FecharButton_OnClick, which writes the row
        /// back to the caller.
        /// </summary>
        private void selecionarButton_OnClick(object sender, RoutedEventArgs e)
        {
            ItemSelecionado = GridPesquisa.SelectedItem;

            if (ItemSelecionado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", por favor, escolha o item que deseja selecionar.", CorFundo.CINZA);
                return;
            }

            // A rejecting validator leaves the popup open with ItemSelecionado still set.
            if (ItemPesquisaValido != null)
                if (!ItemPesquisaValido(ItemSelecionado))
                    return;

            try
            {
                // The success callback is gated on the validator being set. Any exception it
                // throws is swallowed, and closing continues.
                if (ItemPesquisaValido != null)
                    ItemPesquisaSelecaoSucesso(null, null);
            }
            catch
            {
                //Nao faz nada
            }
            FecharButton_OnClick(null, null);
        }

        /// <summary>
        /// Focusing the parameter list drops the grid selection.
        /// </summary>
        private void ParametroPesquisaComboBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            GridPesquisa.SelectedItem = null;
        }

        /// <summary>
        /// After the parameter list closes, focus returns to the search box.
        /// </summary>
        private void ParametroPesquisaComboBox_DropDownClosed(object sender, EventArgs e)
        {
            TextoPesquisaTextBox.Focus();
            if (GridPesquisa.Items.Count == 1)
            {
                // With a single result, the simulated Down key reaches the search box's handler,
                // which selects and focuses the first row.
                KeyboardSimulator.KeyPress(Keys.Down);
            }
        }

        /// <summary>
        /// Refresh. It shows a status message, raises AplicaFiltroTextoPesquisa in recent-movements
        /// mode, and copies the filter window's Filtro to the parent. Unless blocked, it then
        /// reloads from the database and clears the search text.
        /// </summary>
        private void atualizaListaButton_Click(object sender, RoutedEventArgs e)
        {
            MensagemStatus.ExibeStatus("Atualizando a Lista ...", CorFundo.CINZACLARO);
            if (ExibeSomenteOsUltimosMovimentados)
            {
                AplicaFiltroTextoPesquisa(null, null);
            }

            if (JanelaPesquisaComposta != null)
            {
                (Parent as ILista).Filtro = JanelaPesquisaComposta.Filtro;
            }

                // When ImpedeAtualizacaoLista is set, the search text and focus are left
                // unchanged.
                if (!ImpedeAtualizacaoLista)
                {
                    AtualizaLista(true);
                    TextoPesquisaTextBox.Text = "";
                    TextoPesquisaTextBox.Focus();
                    TextoPesquisaTextBox.SelectAll();
                }
        }
        #endregion
    }
}
