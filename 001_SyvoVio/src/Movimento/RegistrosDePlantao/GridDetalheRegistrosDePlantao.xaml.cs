/*
 * Drives the detail form for shift records (syvovio_plantao), bound to the context's shift set and
 * sharing the static collection view taken from DetalheRegistrosDePlantao.View. InicializaNovo
 * adds a record with default start values and fills the driver and vehicle combos with active
 * entries that have no open, uncancelled shift. AoAlterarOuIncluir locks driver and vehicle when
 * an existing record is edited. AntesDeGravar rejects bad end dates or times and a second open
 * shift for the same driver or vehicle. Choosing a driver refreshes the notes, licence expiry and
 * photo, and focusing the end-date box stamps the current date and time.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SyvoVio.Cadastro.MotoristasTaxis;
using SyvoVio.Cadastro.VeiculosTaxis;
using SyvoVio.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Movimento.RegistrosDePlantao
{
    /// <summary>
    /// Lógica interna para RegistrosDePlantao.xaml
    /// </summary>
    public partial class GridDetalheRegistrosDePlantao : IDetalheGrid
    {
        public Enum PermissaoTela { get { return Permissoes.SyvoVio_Movimento_PlantaoTL; } }
        public List<string> ErrosValidacao { get; set; }
        public UIElement PrimeiroCampo { get { return codigoMotoristaTextBox; } }
        /// <summary>
        /// Static, so every instance shares one view. Only the constructor that takes a context
        /// assigns it, and the Loaded handler and every validation read View.CurrentItem from it.
        /// </summary>
        private static BindingListCollectionView View;
        public BindingListCollectionView ViewAtual { get { return View; } }
        public Panel ContainerCampos { get { return camposGrid; } }
        private SyvoVioEntidades Contexto = null;

        public GridDetalheRegistrosDePlantao()
        {
            this.InitializeComponent();
        }

        public GridDetalheRegistrosDePlantao(SyvoVioEntidades contexto)
        {
            // Assigned before InitializeComponent, so the XAML bindings resolve against the shift
            // set as soon as they are created.
            DataContext = contexto.syvovio_plantao;
            this.Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = DetalheRegistrosDePlantao.View;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Called with null arguments to fill the driver panel for the record that is current
            // when the control first appears.
            motoristaComboBox_SourceUpdated(null, null);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew leaves the view in adding-new state, which AoAlterarOuIncluir checks so that
            // it does not lock the driver and vehicle fields on a new record.
            syvovio_plantao novo = (syvovio_plantao)View.AddNew();
            novo.codi_empresa = 1;
            novo.codi_usuario = Titanium.Login.UsuarioRegistrado.codi_usuario;
            novo.data_inicio = DateTime.Today;
            // Whole seconds only: 14:05:09.731 becomes 14:05:09.
            novo.hora_inicio = GerenciadorTempo.HoraAtual();
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
            // A new shift cannot take focus in the end fields, because dataFimTextBox_GotFocus
            // would otherwise stamp an end on a shift that is just being opened.
            dataFimTextBox.Focusable = false;
            horaFimTextBox.Focusable = false;
            // A shift counts as open here when it is not cancelled and data_termino is null or
            // DateTime.MinValue. A driver with such a shift is left out of the combo below.
            List<syvovio_plantao> listaPlantoesAberto = Contexto.syvovio_plantao.Where(p => (p.stat_cancelado == false && (p.data_termino == null || p.data_termino == DateTime.MinValue))).ToList();
            List<ItemCaixaCombinacao> listaMotoristaCombo = new List<ItemCaixaCombinacao>();
            // Only drivers with no data_inativo (null or MinValue) are listed, by name. The text
            // reads name followed by the number in parentheses.
            foreach (var itemmotorista in Contexto.syvovio_motorista_taxi.Where(p => p.data_inativo == null || p.data_inativo == DateTime.MinValue).OrderBy(p => p.nome_motorista_taxi).ToList())
                if (!listaPlantoesAberto.Exists(p => p.codi_motorista_taxi == itemmotorista.codi_motorista_taxi)) listaMotoristaCombo.Add(new ItemCaixaCombinacao { chaveNumerica = itemmotorista.codi_motorista_taxi, texto = itemmotorista.nome_motorista_taxi + " (" + itemmotorista.nume_motorista_taxi + ")" });
            this.motoristaComboBox.ItemsSource = listaMotoristaCombo;
            // Clearing the key to 0 and the combo to null makes the user pick a driver. Otherwise
            // a new shift would start with one already chosen.
            novo.codi_motorista_taxi = 0;
            this.motoristaComboBox.SelectedValue = null;

            List<syvovio_plantao> listaPLantoesAbertoVeiculo = Contexto.syvovio_plantao.Where(p => (p.stat_cancelado == false && (p.data_termino == null || p.data_termino == DateTime.MinValue))).ToList();
            List<ItemCaixaCombinacao> listaveiculoCombo = new List<ItemCaixaCombinacao>();
            // Vehicles without a data_baixa (null or MinValue) are listed by plate. Each entry
            // shows the formatted plate, the description and the number in parentheses.
            foreach (var itemVeiculo in Contexto.syvovio_veiculo_taxi.Where(p => p.data_baixa == null || p.data_baixa == DateTime.MinValue).OrderBy(p => p.plac_veiculo).ToList())
                if (!listaPLantoesAbertoVeiculo.Exists(p =>  p.codi_veiculo_taxi == itemVeiculo.codi_veiculo_taxi)) listaveiculoCombo.Add(new ItemCaixaCombinacao { chaveNumerica = itemVeiculo.codi_veiculo_taxi, texto = TrataString.FormataPlacaVeiculo(itemVeiculo.plac_veiculo) + " " + itemVeiculo.desc_veiculo_taxi + " (" + itemVeiculo.nume_veiculo_taxi + ")" });
            this.veiculoTaxiComboBox.ItemsSource = listaveiculoCombo;
            novo.codi_veiculo_taxi = 0;
            this.veiculoTaxiComboBox.SelectedValue = null;
        }

        public bool AntesDeGravar()
        {
            syvovio_plantao itemAtual = (syvovio_plantao)View.CurrentItem;
            // End before start is rejected only when EstaPreenchido accepts the end date. The
            // alert then sends focus back to the end-date box.
            if (itemAtual.data_termino.EstaPreenchido() && itemAtual.data_inicio > itemAtual.data_termino)
            {
                MensagemAlerta.Exibe("Opa ! Data INVÁLIDA .", CorFundo.VERMELHO);
                dataFimTextBox.Focus();
                return false;
            }

            if (itemAtual.data_termino.EstaPreenchido() && !itemAtual.hora_termino.HasValue)
            {
                MensagemAlerta.Exibe("Opa ! Hora de Término recusada.", CorFundo.VERMELHO);
                horaFimTextBox.Focus();
                return false;
            }
            // Times are compared only when both dates are the same day. On day D, a start of 22:00
            // and an end of 06:00 is rejected, but an end of 06:00 on day D+1 passes. With no end
            // time, the lifted comparison is false, so the check does not trigger.
            if (itemAtual.data_inicio == itemAtual.data_termino && itemAtual.hora_inicio > itemAtual.hora_termino)
            {
                MensagemAlerta.Exibe("Opa ! Hora de Término INVÁLIDA.", CorFundo.VERMELHO);
                horaFimTextBox.Focus();
                return false;
            }

            // This lookup treats only a null data_termino as open, while the combo filter also
            // counts MinValue. The codi_plantao comparison keeps the record being edited from
            // blocking itself.
            syvovio_plantao plantaoAberto = Contexto.syvovio_plantao.FirstOrDefault(p => p.codi_motorista_taxi == itemAtual.codi_motorista_taxi && !p.stat_cancelado && p.data_termino == null);
            if (plantaoAberto != null && plantaoAberto.codi_plantao != itemAtual.codi_plantao)
            {
                MensagemAlerta.Exibe("Hum... Existe um Plantão aberto para esse Motorista. É o lançamento " + plantaoAberto.codi_plantao + " de " + plantaoAberto.data_inicio.Value.ToShortDateString() + ".\nÉ necessário finalizá-lo antes de abrir um novo Plantão.");
                codigoMotoristaTextBox.Focus();
                return false;
            }

            plantaoAberto = Contexto.syvovio_plantao.FirstOrDefault(p => p.codi_veiculo_taxi == itemAtual.codi_veiculo_taxi && !p.stat_cancelado && p.data_termino == null);
            if (plantaoAberto != null && plantaoAberto.codi_plantao != itemAtual.codi_plantao)
            {
                // Same rule as for the driver, keyed on the vehicle, with an orange alert and
                // focus on the vehicle code box.
                MensagemAlerta.Exibe("Hum... Existe um Plantão aberto para esse Veículo. É o lançamento " + plantaoAberto.codi_plantao + " de " + plantaoAberto.data_inicio.Value.ToShortDateString() + ".\nÉ necessário finalizá-lo antes de abrir um novo Plantão.", CorFundo.LARANJA);
                codigoVeiculoTaxiTextBox.Focus();
                return false;
            }
            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item) { return true; }

        public bool AoCancelar() { return true; }

        public bool AoAlterarOuIncluir()
        {
            // Only an existing record being edited gets its driver and vehicle locked. During
            // AddNew, IsAddingNew is true, so both stay selectable.
            if (View.CurrentItem != null && !View.IsAddingNew)
            {
                codigoMotoristaTextBox.Focusable = false;
                this.motoristaComboBox.defineEditavel(false);
                codigoVeiculoTaxiTextBox.Focusable = false;
                this.veiculoTaxiComboBox.defineEditavel(false);
            }
            return true;
        }

        public void AlteracaoEncerrada() { }

        private void motoristaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the driver list as a modal popup that writes the chosen item back into
            // motoristaComboBox. ShowDialog blocks until the popup closes.
            Popup popup = new Popup(new ListaMotoristasTaxis(Contexto) { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = motoristaComboBox, TipoComboBoxItem = typeof(MotoristasTaxisItem) } }, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void veiculotTaxiPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            Popup popup = new Popup(new ListaVeiculosTaxis(Contexto) { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = veiculoTaxiComboBox, TipoComboBoxItem = typeof(VeiculosTaxisItem) } }, Window.GetWindow(this));
            popup.ShowDialog();
        }

        private void motoristaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_plantao;
            short? codigomotoristaTaxi = itemAtual.codi_motorista_taxi;
            // Finds the driver by the current shift's codi_motorista_taxi. When none matches, for
            // example code 0 after InicializaNovo, the method returns and leaves the previous
            // labels and photo in place.
            syvovio_motorista_taxi itemTaxi = Contexto.syvovio_motorista_taxi.FirstOrDefault(p => p.codi_motorista_taxi == codigomotoristaTaxi);
            if (itemTaxi == null) return;
            observacaoMotoristaLabel.Content = itemTaxi.obse_motorista_taxi;
            vencimentoCnhLabel.Content = "";
            // Green is the default. The label turns red only when the expiry is strictly before
            // today, so a licence expiring today stays green.
            vencimentoCnhLabel.Foreground = Brushes.Green;
            if (itemTaxi.data_vencimento_cnh.EstaPreenchido())
            {
                vencimentoCnhLabel.Content = "Venc.CNH " + itemTaxi.data_vencimento_cnh.Value.ToShortDateString();
                if (itemTaxi.data_vencimento_cnh.Value < DateTime.Today) vencimentoCnhLabel.Foreground = Brushes.Red;
            }
            imagemFotoMotorista.Source = null;
            if (!string.IsNullOrWhiteSpace(itemTaxi.path_imagem))
            {
                try
                {
                    BitmapImage src = new BitmapImage();
                    src.BeginInit();
                    // OnLoad decodes the whole file during EndInit, so the file is not held open
                    // afterwards. IgnoreImageCache reloads it even if an image with the same path
                    // was decoded before.
                    src.CacheOption = BitmapCacheOption.OnLoad;
                    src.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    // A path that does not form a valid absolute Uri, or a file that cannot be
                    // read, throws. The empty catch then leaves the photo blank.
                    src.UriSource = new Uri(itemTaxi.path_imagem);
                    src.EndInit();
                    imagemFotoMotorista.Source = src;
                }
                catch
                {
                }
            }
        }

        private void dataFimTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            syvovio_plantao itemAtual = View.CurrentItem as syvovio_plantao;
            // Runs on every focus of the end-date box, so each return to it overwrites the end
            // date and time with today and the current time.
            itemAtual.data_termino = DateTime.Today;
            itemAtual.hora_termino = GerenciadorTempo.HoraAtual();
        }
    }
}
