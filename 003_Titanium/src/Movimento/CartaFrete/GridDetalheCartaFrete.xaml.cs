/*
 * Holds the fields and behaviour of the freight letter detail form, which a DetalheBase frame
 * drives through the IDetalheGrid members. It shares the collection view set by DetalheCartaFrete
 * and edits that view's current item. New records get today's date and the logged-in company, and
 * a bad date stops the save. The print button is off while editing and comes back after a save or
 * cancel. Handlers keep the net value and trailer plate boxes in step with the amounts and the
 * chosen transporter, and lookup buttons open modal lists that return a choice into the combo
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Cadastro.Transportadores;
using Titanium.Controles;
using Titanium.Movimento.CartaFrete.Relatorios;
using Titanium.Utilitarios;

namespace Titanium.Movimento.CartaFrete
{
    /// <summary>
    /// Interaction logic for GridDetalheCartaFrete.xaml
    /// </summary>
    public partial class GridDetalheCartaFrete : IDetalheGrid
    {
        /// <summary>
        /// Static, so all instances share it; Random.Next(0, 3) gives 0, 1 or 2 on each
        /// construction.
        /// </summary>
        public static int OrdemCor;
        public Enum PermissaoTela => Permissoes.Titanium_Movimento_CartaFreteTL;
        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// Each detail grid keeps the view it was built with.
        /// </summary>
        private System.Windows.Data.BindingListCollectionView View;

        public System.Windows.Data.BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public TitaniumEntidades Contexto;

        public System.Windows.Controls.Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public System.Windows.UIElement PrimeiroCampo
        {
            get { return dataCartaFreteTextBox; }
        }

        public GridDetalheCartaFrete(TitaniumEntidades contexto)
        {
            Contexto = contexto;
            // Set before InitializeComponent so the XAML bindings resolve against the freight
            // letter set from the start.
            this.DataContext = Contexto.geral_carta_frete;
            OrdemCor = new Random().Next(0, 3);
            ErrosValidacao = new List<string>();
            InitializeComponent();
            // Copies the static view that DetalheCartaFrete assigns just before creating this
            // grid.
            View = DetalheCartaFrete.View;
        }

        private void GridDetalhe_OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only active relationships whose type contains "C" are offered as clients.
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "").ListaItens;
            // Both handlers are called with null arguments to fill the plate and net value boxes
            // once on load; neither reads its arguments.
            transportadorComboBox_SourceUpdated(null, null);
            atualizaValorLiquido_TextChanged(null, null);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew on the collection view creates the entity and makes it the current item,
            // which the bindings then edit.
            var itemNovo = (geral_carta_frete)View.AddNew();
            itemNovo.data_carta_frete = DateTime.Today;
            itemNovo.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            itemNovo.data_carta_frete = DateTime.Today;

            // Focus is requested when the first field's visibility changes, so it lands there once
            // the form is shown.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => 
            {
                PrimeiroCampo.Focus();
            };
        }

        public bool AntesDeGravar()
        {
            DateTime dataCartaFrete;
            // Rejects text that does not parse as a date, any date after today, and any date
            // earlier than 2014; for example, tomorrow's date fails the second test and the method
            // returns false with the date box focused.
            if (!DateTime.TryParse(dataCartaFreteTextBox.Text, out dataCartaFrete) || dataCartaFrete > DateTime.Today || dataCartaFrete.Year < 2014)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data da Produção RECUSADA !", CorFundo.VERMELHO);
                dataCartaFreteTextBox.Focus();
                return false;
            }

            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            impressaoButton.IsEnabled = true;
            return true;
        }

        public bool AoCancelar()
        {
            impressaoButton.IsEnabled = true;
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            // Printing is disabled while a record is being edited or inserted, and DepoisDeGravar
            // or AoCancelar turn it back on, so the report is never built from a record mid-edit.
            impressaoButton.IsEnabled = false;
            return true;
        }
        public void AlteracaoEncerrada() { }

        private void transportadorPesquisaButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            new Popup(new ListaTransportadores(Contexto)
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = transportadorComboBox,
                    TipoComboBoxItem = typeof (TransportadoresItem)
                }
            }, System.Windows.Window.GetWindow(this)).ShowDialog();

            // StoreWins reloads the transporters from the database and overwrites local values, so
            // changes made through the popup are visible to this context.
            Contexto.Refresh(System.Data.Objects.RefreshMode.StoreWins, Contexto.geral_transportador);
        }

        private void imprimirCartaFreteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Reads the key of the current item and fetches the entity by that key from the
            // context; the report then receives a one-item list of CartaFreteItem built from it.
            var codigoCartaFreteAtual = (View.CurrentItem as geral_carta_frete).codi_carta_frete;
            var itemSelecionado = Contexto.geral_carta_frete.First(
                p => p.codi_carta_frete == codigoCartaFreteAtual);

            var relatorio = new RelatorioBase("Carta Frete", "", new EspelhoCartaFrete())
            {
                FonteDeDadosLocal = true
            };

            var lista = new List<CartaFreteItem> { new CartaFreteItem(itemSelecionado) };

            relatorio.Parametros.Clear();
            relatorio.ClasseRelatorio.SetDataSource(lista);
            new Report(relatorio, true);
        }

        private void clienteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            new Popup(new ListaRelacionamentos('C')
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = clienteComboBox,
                    TipoComboBoxItem = typeof (RelacionamentosItem)
                }
            }, System.Windows.Window.GetWindow(this)).ShowDialog();
        }

        private void atualizaValorLiquido_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // TextChanged can fire while InitializeComponent is still creating the boxes, so the
            // handler returns until these fields exist.
            if(totalFreteTextBox == null || adtoFreteTextBox == null || valoLiqudoTextBox == null)
                return;

            decimal totalFrete;
            // A failed parse leaves the value at zero, so an empty or invalid box counts as 0.
            decimal.TryParse(totalFreteTextBox.Text, out totalFrete);

            decimal adtoFrete;
            decimal.TryParse(adtoFreteTextBox.Text, out adtoFrete);

            decimal impostosOutros;
            decimal.TryParse(impostosOutrosTextBox.Text, out impostosOutros);

            // Net value is total plus other taxes minus advance, shown as currency with two
            // decimals; for example, 1000 + 50 - 300 gives 750.
            valoLiqudoTextBox.Text = string.Format("{0:c2}", (totalFrete + impostosOutros - adtoFrete));
        }

        private void transportadorComboBox_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as geral_carta_frete;
            if (itemAtual == null)
                return;

            // Plates are copied from the transporter record only when the letter has a transporter
            // code that EstaNuloOuZero does not flag.
            if(!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_transportador))
            {
                var transportador =
                    Contexto.geral_transportador.First(
                        p => (int?) p.codi_transportador == itemAtual.codi_transportador);

                if (transportador != null)
                {
                    itemAtual.plac_veiculo = transportador.plac_veiculo;
                    itemAtual.plac_carreta1 = transportador.plac_carreta1;
                    itemAtual.plac_carreta2 = transportador.plac_carreta2;
                    itemAtual.plac_carreta3 = transportador.plac_carreta3;
                }
            }

            // The three trailer plates are joined with no separator, and a null plate adds nothing
            // to the text.
            var placas = "";
            placas = itemAtual.plac_carreta1;
            placas += itemAtual.plac_carreta2;
            placas += itemAtual.plac_carreta3;

            placaCarretaTextBox.Text = placas;
        }
    }
}
