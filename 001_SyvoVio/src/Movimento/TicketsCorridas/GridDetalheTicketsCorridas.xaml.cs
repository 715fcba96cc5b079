/*
 * Detail panel for editing one taxi ride ticket: it always works on the current item of the static
 * View copied from DetalheTicketsCorridas.View, and it queries through the shared entity context.
 * InicializaNovo fills in a new ticket, closes shifts (plantões) older than about a day and sets
 * the tariff. Choosing a driver either ties the vehicle to that driver's open shift or frees the
 * vehicle list. verificaBandeira picks tariff 1 or 2, then refreshes the fare through the route or
 * discount handler. AntesDeGravar validates the ticket, may end a vehicle's shift and add a new
 * one, and re-evaluates a stale tariff; DepoisDeGravar prints two copies.
 */
using SyvoVio.Cadastro.MotoristasTaxis;
using SyvoVio.Cadastro.RotasDestinos;
using SyvoVio.Cadastro.VeiculosTaxis;
using SyvoVio.Movimento.TicketsCorridas.Relatorios;
using SyvoVio.Utilitarios;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;

namespace SyvoVio.Movimento.TicketsCorridas
{
    /// <summary>
    /// Interaction logic for GridDetalheTicketsCorridas.xaml
    /// </summary>
    public partial class GridDetalheTicketsCorridas : IDetalheGrid
    {
        #region Campos
        /// <summary>
        /// Static, so every instance shares it. The constructor that takes a context assigns it
        /// from DetalheTicketsCorridas.View, and every handler reads the ticket from its
        /// CurrentItem rather than from DataContext.
        /// </summary>
        private static BindingListCollectionView View { get; set; }
        /// <summary>
        /// Entity context passed in by the host. Lookups, the next ticket code and the shift
        /// records added in AntesDeGravar all go through it.
        /// </summary>
        private SyvoVioEntidades Contexto { get; set; }
        #endregion

        #region Propriedades
        public Enum PermissaoTela
        {
            get { return Permissoes.SyvoVio_Movimento_TicketsCorridasTL; }
        }
        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// Route code box. InicializaNovo focuses it whenever its visibility changes.
        /// </summary>
        public UIElement PrimeiroCampo
        {
            get { return codigoRotaDestinoTextBox; }
        }
        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }
        #endregion

        #region Construtores
        /// <summary>
        /// Leaves Contexto, ErrosValidacao and DataContext unset, so any handler that queries
        /// Contexto needs the other constructor.
        /// </summary>
        public GridDetalheTicketsCorridas()
        {
            InitializeComponent();
        }
        public GridDetalheTicketsCorridas(SyvoVioEntidades contexto)
        {
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();

            // The ticket shown is whatever is current in the list screen's view at construction
            // time; bindings reach it through DataContext.
            View = DetalheTicketsCorridas.View;
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            DataContext = itemAtual;
        }

        /// <summary>
        /// Fills the controls that are not bound (net value, passenger radio button and tariff
        /// label) from the stored ticket, then shows driver details through
        /// motoristaComboBox_SourceUpdated. A passenger count outside 1 to 3 leaves all three radio
        /// buttons unchecked.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            // n2 gives two decimals with group separators in the current culture; for example,
            // 1234.5 shows as 1.234,50 in a pt-BR culture.
            valorLiquidoLabel.Content = itemAtual.valo_liquido.ToString("n2");
            if (itemAtual.qtde_passageiro == 1)
                qtde1RadioButton.IsChecked = true;
            else if (itemAtual.qtde_passageiro == 2)
                qtde2RadioButton.IsChecked = true;
            else if (itemAtual.qtde_passageiro == 3)
                qtde3RadioButton.IsChecked = true;
            
            bandeiraLabel.Content = "Bandeira " + itemAtual.tipo_bandeira.ToString();
            
            // Null arguments are fine because the handler ignores them. For a ticket that is not
            // new, the handler stops after showing the notes, licence expiry and photo.
            motoristaComboBox_SourceUpdated(null,null);
            
            if (rotaDestinoComboBox != null)
                rotaDestinoComboBox.ItemsSource = new RotasDestinosItem().ListaItens;
        }
        #endregion

        #region Eventos
        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new ticket the view's current item, which every other handler then
            // reads.
            var novo = View.AddNew() as syvovio_ticket_corrida;
            novo.codi_empresa = 1;
            novo.codi_usuario = UsuarioRegistrado.codi_usuario;
            novo.data_ticket = DateTime.Today;
            novo.hora_ticket = GerenciadorTempo.HoraAtual();
            // hora_ticket holds whole seconds only, with no fractional part.
            novo.qtde_passageiro = 1;
            novo.valo_desconto = 0;
            // Written directly because the label is not bound. It matches the zero net value until
            // a route sets the fare.
            valorLiquidoLabel.Content = "0,00";
            // The next code is the highest stored code plus one, or 1 when the table is empty: if
            // 57 is the highest, the new ticket gets 58.
            novo.codi_ticket_corrida = (Contexto.syvovio_ticket_corrida.Any() ?
                                        Contexto.syvovio_ticket_corrida.Max(p => p.codi_ticket_corrida) : 0) + 1;
            qtde1RadioButton.IsChecked = true;
            // Locks the table price so that verificaBandeira refreshes the fare from the route.
            // rotaDestinoComboBox_SourceUpdated reopens it only for a route whose price is zero.
            valorTabelaTextBox.Focusable = false;
            // A new ticket offers only drivers whose esta_inativo is null or false.
            motoristaComboBox.ItemsSource = new MotoristasTaxisItem(p => p.esta_inativo == null || p.esta_inativo == false, "").ListaItens;
            // Runs before verificaBandeira and saves the context itself when it closes any shift.
            FechaPlantao24Hrs();
            verificaBandeira();

            // Focus lands on the route code whenever that box changes visibility, for example when
            // the panel is shown.
            PrimeiroCampo.IsVisibleChanged += (sender, args) =>
            {
                PrimeiroCampo.Focus();
            };
        }

        /// <summary>
        /// Runs before the ticket is saved. Returning false cancels the save and leaves focus on
        /// the field to fix. Route and driver are required with no message; vehicle, discount and
        /// destination problems show a yellow warning.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            if (itemAtual.codi_rota.EstaNuloOuZero())
            {
                codigoRotaDestinoTextBox.Focus();
                return false;
            }
            if (itemAtual.codi_motorista_taxi.EstaNuloOuZero())
            {
                codigoMotoristaTextBox.Focus();
                return false;
            }

            // A vehicle code with no matching vehicle is cleared to 0, so it fails the next check
            // as if it were missing.
            if (Contexto.syvovio_veiculo_taxi.Any(p => p.codi_veiculo_taxi == itemAtual.codi_veiculo_taxi) == false)
                itemAtual.codi_veiculo_taxi = 0;

            if (itemAtual.codi_veiculo_taxi.EstaNuloOuZero())
            {
                ("Opa ! Carro não informado.").Exibe(CorFundo.AVISOAMARELO);
                codigoVeiculoTaxiTextBox.Focus();
                return false;
            }
            if (itemAtual.valo_desconto > itemAtual.valo_tabela)
            {
                ("Opa ! Desconto MAIOR que o Valor da Corrida.").Exibe(CorFundo.AVISOAMARELO);
                // The discount is cleared before returning, so the user must enter it again; a
                // table value of 30 with a discount of 35 fails and leaves the discount at 0.
                itemAtual.valo_desconto = 0;
                valorDescontoTextBox.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(itemAtual.desc_rota))
            {
                ("Opa ! Rota/Destino não informado.").Exibe(CorFundo.AVISOAMARELO);
                nomeRotaTextBox.Focus();
                return false;
            }
            // This box is enabled only when motoristaComboBox_SourceUpdated found no open shift
            // for the driver. So this block runs only when the vehicle was picked freely and a
            // shift must be opened for this driver.
            if (codigoVeiculoTaxiTextBox.IsEnabled)
            {
                // Looks for any non-cancelled shift of this vehicle, by any driver, that has no
                // end or ends after the ticket date.
                var plantao = Contexto.syvovio_plantao.FirstOrDefault(p => p.codi_veiculo_taxi == itemAtual.codi_veiculo_taxi &&
                                                                             !p.stat_cancelado && 
                                                                             (p.data_termino == null || p.data_termino > itemAtual.data_ticket));
                if (plantao != null)
                {
                    // Joins the separately stored start date and start time into one DateTime for
                    // the message.
                    DateTime dtFormatadaInicial = new DateTime(plantao.data_inicio.Value.Year,
                                                               plantao.data_inicio.Value.Month,
                                                               plantao.data_inicio.Value.Day,
                                                               plantao.hora_inicio.Value.Hours,
                                                               plantao.hora_inicio.Value.Minutes,
                                                               plantao.hora_inicio.Value.Seconds);
                    // A shift whose end date is later than the ticket date is reported as ended; a
                    // shift with no end is offered to be finished.
                    if (plantao.data_termino != null && plantao.data_termino > itemAtual.data_ticket)
                    {
                        // BotaoSelecao.SEGUNDO is the refusing answer. The save is cancelled and
                        // nothing has been changed yet.
                        if (("Atenção !!! Veículo em uso no Plantão Encerrado em "+ plantao.data_termino.Value.ToShortDateString() + "\npelo Motorista "+plantao.syvovio_motorista_taxi.nome_motorista_taxi + "\n.\nPosso abrir o Plantão/Expediente para o motorista atual ?").Pergunta() == BotaoSelecao.SEGUNDO)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if ($"Atenção... Carro em uso no Plantão aberto ({dtFormatadaInicial}).\npelo Motorista {plantao.syvovio_motorista_taxi.nome_motorista_taxi}\nPosso FINALIZAR O PLANTÃO ABERTO e ABRIR o Plantão/Expediente para o Motorista\n{motoristaComboBox.Text} ?".Pergunta() == BotaoSelecao.SEGUNDO)
                        {
                            return false;
                        }
                    }
                    // Reached only after the user agreed. The shift found ends at the ticket's
                    // date and time; the change is made in the context only.
                    plantao.data_termino = itemAtual.data_ticket;
                    plantao.hora_termino = itemAtual.hora_ticket;
                }
                else
                {
                    // No shift uses this vehicle, but the user still confirms that one should be
                    // opened.
                    if (("Atenção !!! Posso abrir o Plantão/Expediente para o motorista\n" + motoristaComboBox.Text + " ?").Pergunta() == BotaoSelecao.SEGUNDO)
                    {
                        return false;
                    }
                }
                // Creates a new shift for this driver and vehicle, starting at the ticket's date
                // and time. It is only added to the context here, not saved.
                var plantaoNovo = new syvovio_plantao();
                plantaoNovo.codi_empresa = itemAtual.codi_empresa;
                plantaoNovo.codi_usuario = itemAtual.codi_usuario;
                plantaoNovo.codi_motorista_taxi = itemAtual.codi_motorista_taxi;
                plantaoNovo.codi_veiculo_taxi = itemAtual.codi_veiculo_taxi;
                plantaoNovo.data_inicio = itemAtual.data_ticket;
                plantaoNovo.hora_inicio = itemAtual.hora_ticket;
                Contexto.syvovio_plantao.AddObject(plantaoNovo);
            }
            
            // Seconds of the day elapsed since hora_ticket: a ticket at 19:59:30 saved at 20:01:00
            // gives 90. A value over 60, or a negative one when midnight has passed, means the
            // tariff is evaluated again.
            double varTempo = DateTime.Now.TimeOfDay.TotalSeconds - itemAtual.hora_ticket.Value.TotalSeconds;
            if (varTempo > 60 || varTempo < 0)
            {
                // verificaBandeira refreshes the date and time of a new ticket and may reload the
                // route price, which zeroes the discount. The typed discount is therefore kept and
                // restored, then the net value is recomputed. In the 19:59:30 example the ticket
                // moves to 20:01 and gets tariff 2. The shift records above keep the earlier time,
                // because the DateTime and TimeSpan values were copied.
                var descontoDigitado = itemAtual.valo_desconto;
                verificaBandeira();
                itemAtual.valo_desconto = descontoDigitado;
                valorDescontoTextBox_SourceUpdated(null, null);
            }
            return true;
        }

        /// <summary>
        /// Prints the saved ticket right after the save and always reports success.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            ticketButton_OnClick(null, null);
            return true;
        }

        /// <summary>
        /// Always true, so this panel never blocks a cancel.
        /// </summary>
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

        /// <summary>
        /// Closes shifts that have run more than 23 hours. Each one ends exactly one day after its
        /// start, at the same time of day: a shift started at 07:30 ends at 07:30 the next day. The
        /// context is saved only when at least one shift changed.
        /// </summary>
        public void FechaPlantao24Hrs()
        {
            // Selects records that are not cancelled and have no end date, or whose end date
            // equals DateTime.MinValue.
            var plantaoAberto = (List<syvovio_plantao>)Contexto.syvovio_plantao.Where(p => !p.stat_cancelado && p.data_termino == null || p.data_termino == DateTime.MinValue).ToList();
            bool salvar = false;
            foreach (syvovio_plantao jaExiste in plantaoAberto)
            {
                DateTime dtFormatadaInicial = new DateTime(jaExiste.data_inicio.Value.Year,
                                                           jaExiste.data_inicio.Value.Month,
                                                           jaExiste.data_inicio.Value.Day,
                                                           jaExiste.hora_inicio.Value.Hours,
                                                           jaExiste.hora_inicio.Value.Minutes,
                                                           jaExiste.hora_inicio.Value.Seconds);
                var intervalo = (DateTime.Now - dtFormatadaInicial).TotalHours;
                var intervalo2 = (DateTime.Now - dtFormatadaInicial).TotalMinutes;
                // Elapsed time is measured up to now, so a shift started yesterday at 07:30
                // qualifies after 06:30 today.
                if (intervalo > 23 || intervalo2 > 14400)
                {
                    jaExiste.data_termino = jaExiste.data_inicio.Value.AddDays(1);
                    jaExiste.hora_termino = jaExiste.hora_inicio;
                    salvar = true;
                }
            }
            if (salvar)
            {
                Contexto.SaveChanges();
            }
        }

        /// <summary>
        /// Opens the driver list as a modal popup owned by this window and hands it
        /// motoristaComboBox as ComboBoxRetornoPesquisa, with MotoristasTaxisItem as the item type.
        /// </summary>
        private void motoristaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var listaMotoristas = new ListaMotoristasTaxis(Contexto);
            listaMotoristas.ListaBaseTela.AbertaComoPopup = true;
            listaMotoristas.ListaBaseTela.ComboBoxRetornoPesquisa = motoristaComboBox;
            listaMotoristas.ListaBaseTela.TipoComboBoxItem = typeof (MotoristasTaxisItem);
            new Popup(listaMotoristas, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Works like the driver search, for vehicles and veiculoTaxiComboBox.
        /// </summary>
        private void veiculotTaxiPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var listaVeiculos = new ListaVeiculosTaxis(Contexto);
            listaVeiculos.ListaBaseTela.AbertaComoPopup = true;
            listaVeiculos.ListaBaseTela.ComboBoxRetornoPesquisa = veiculoTaxiComboBox;
            listaVeiculos.ListaBaseTela.TipoComboBoxItem = typeof (VeiculosTaxisItem);
            new Popup(listaVeiculos, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Works like the driver search, for routes and rotaDestinoComboBox.
        /// </summary>
        private void rotaDestinoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var listaRotasDestinos = new ListaRotasDestinos(Contexto);
            listaRotasDestinos.ListaBaseTela.AbertaComoPopup = true;
            listaRotasDestinos.ListaBaseTela.ComboBoxRetornoPesquisa = rotaDestinoComboBox;
            listaRotasDestinos.ListaBaseTela.TipoComboBoxItem = typeof(RotasDestinosItem);
            new Popup(listaRotasDestinos, Window.GetWindow(this)).ShowDialog();
        }
        /// <summary>
        /// Each passenger button stores its count and re-evaluates the tariff, since more than 2
        /// passengers forces tariff 2. It then moves focus to the discount.
        /// </summary>
        private void qtde1RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            itemAtual.qtde_passageiro = 1;
            verificaBandeira();
            valorDescontoTextBox.Focus();
        }

        private void qtde2RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            itemAtual.qtde_passageiro = 2;
            verificaBandeira();
            valorDescontoTextBox.Focus();
        }

        private void qtde3RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            itemAtual.qtde_passageiro = 3;
            verificaBandeira();
            valorDescontoTextBox.Focus();
        }

        /// <summary>
        /// Sets tipo_bandeira to 1 (day) or 2. The rules are checked in order and the first match
        /// wins: more than 2 passengers; 20:00 to 05:59; Saturday from 12:00 or all of Sunday; a
        /// holiday from EhFeriado (on the holiday named "QUARTA-FEIRA DE CINZAS", 2 only before
        /// noon); November 20 and April 8. A tariff 1 result can still become 2 inside a period
        /// stored in syvovio_vigencia_bandeira2. Afterwards the fare is refreshed.
        /// </summary>
        private void verificaBandeira()
        {
            // Only a new ticket gets its date and time refreshed to now; an existing ticket is
            // judged on its stored values.
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            if (View.IsAddingNew)
            {
                itemAtual.data_ticket = DateTime.Today;
                itemAtual.hora_ticket = GerenciadorTempo.HoraAtual();
            }
            // The header subtitle shows the ticket number, date and time (TimeSpan prints as
            // hh:mm:ss) and is rewritten on every call.
            this.TryFindParent<DetalheBase>().AdicionaSubTituloCabecalho("Ticket nº " + itemAtual.codi_ticket_corrida +
                                                                         "  de  " + itemAtual.data_ticket.Value.ToShortDateString() + "  às  " + itemAtual.hora_ticket, null, Brushes.BlueViolet, 35);
            // Example: 1 passenger on a Saturday at 13:00 passes the first two tests and gets 2
            // from the weekend rule. A Tuesday at 10:00 that is neither a holiday nor a listed
            // date reaches 1.
            if (itemAtual.qtde_passageiro > 2)
            {
                itemAtual.tipo_bandeira = 2;
            }
            else if (itemAtual.hora_ticket >= new TimeSpan(20, 0, 0) ||
                     itemAtual.hora_ticket < new TimeSpan(6, 0, 0))
            {
                itemAtual.tipo_bandeira = 2;
            }
            else if (itemAtual.data_ticket.Value.DayOfWeek == DayOfWeek.Saturday && itemAtual.hora_ticket >= new TimeSpan(12, 0, 0)
                     || itemAtual.data_ticket.Value.DayOfWeek == DayOfWeek.Sunday)
            {
                itemAtual.tipo_bandeira = 2;
            }
            else if (string.IsNullOrEmpty(GerenciadorData.EhFeriado(itemAtual.data_ticket.Value)) == false)
            {
                if (GerenciadorData.EhFeriado(itemAtual.data_ticket.Value).Contains("QUARTA-FEIRA DE CINZAS"))
                {
                    itemAtual.tipo_bandeira = (short) (itemAtual.hora_ticket >= new TimeSpan(12, 0, 0) ? 1 : 2);
                }
                else
                    itemAtual.tipo_bandeira = 2;
            }
            else if (itemAtual.data_ticket.Value.Month == 11 && itemAtual.data_ticket.Value.Day == 20 ||
                     itemAtual.data_ticket.Value.Month == 4 && itemAtual.data_ticket.Value.Day == 8
                     )
            {
                itemAtual.tipo_bandeira = 2;
            }
            else
            {
                itemAtual.tipo_bandeira = 1;
            }

            // Only a tariff 1 result is checked against the stored periods; tariff 2 is never
            // lowered here.
            if (itemAtual.tipo_bandeira == 1)
            {
                DateTime dataHoraDoTicket = new DateTime(itemAtual.data_ticket.Value.Year,
                    itemAtual.data_ticket.Value.Month,
                    itemAtual.data_ticket.Value.Day,
                    itemAtual.hora_ticket.Value.Hours,
                    itemAtual.hora_ticket.Value.Minutes,
                    itemAtual.hora_ticket.Value.Seconds
                    );
                // Candidate periods are those not cancelled that end on or after the ticket date.
                // Each date is combined with its time, and both bounds are inclusive to the
                // second.
                foreach (syvovio_vigencia_bandeira2 vigenciaBandeira in Contexto.syvovio_vigencia_bandeira2.Where(p => !p.stat_cancelado && p.data_termino >= itemAtual.data_ticket).ToList())
                {
                    DateTime dataHoraVigenciaBandeiraInicio = new DateTime(vigenciaBandeira.data_inicio.Value.Year,
                        vigenciaBandeira.data_inicio.Value.Month,
                        vigenciaBandeira.data_inicio.Value.Day,
                        vigenciaBandeira.hora_inicio.Value.Hours,
                        vigenciaBandeira.hora_inicio.Value.Minutes,
                        vigenciaBandeira.hora_inicio.Value.Seconds
                        );
                    DateTime dataHoraVigenciaBandeiraTermino = new DateTime(vigenciaBandeira.data_termino.Value.Year,
                        vigenciaBandeira.data_termino.Value.Month,
                        vigenciaBandeira.data_termino.Value.Day,
                        vigenciaBandeira.hora_termino.Value.Hours,
                        vigenciaBandeira.hora_termino.Value.Minutes,
                        vigenciaBandeira.hora_termino.Value.Seconds
                        );
                    if (dataHoraDoTicket >= dataHoraVigenciaBandeiraInicio &&
                        dataHoraDoTicket <= dataHoraVigenciaBandeiraTermino)
                    {
                        itemAtual.tipo_bandeira = 2;
                        break;
                    }
                }
            }
            bandeiraLabel.Content = "Bandeira " + itemAtual.tipo_bandeira.ToString();
            // A locked table price means the price comes from the route, so the fare is reloaded
            // for the new tariff and the discount is reset to 0. A typed price is kept, and only
            // the net value is recomputed.
            if (valorTabelaTextBox.Focusable == false)
                rotaDestinoComboBox_SourceUpdated(null, null);
            else
                valorDescontoTextBox_SourceUpdated(null, null);
        }

        /// <summary>
        /// Does nothing unless the route exists and the ticket is new, so opening a saved ticket
        /// never changes its price.
        /// </summary>
        private void rotaDestinoComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            short? codigoRotaDestino = itemAtual.codi_rota;
            syvovio_rota rotaDestino = Contexto.syvovio_rota.FirstOrDefault(p => p.codi_rota == codigoRotaDestino);
            if (rotaDestino != null && View.IsAddingNew)
            {
                // Routes with soli_destino let the user type the destination. Other routes copy
                // the route name into desc_rota, which AntesDeGravar requires.
                if (rotaDestino.soli_destino)
                {
                    nomeRotaTextBox.Focusable = true;
                }
                else
                {
                    nomeRotaTextBox.Focusable = false;
                    itemAtual.desc_rota = rotaDestino.nome_rota;
                }
                // Example: valo_bandeira_1 of 25 and valo_bandeira_2 of 32 give a table value of
                // 32 on tariff 2. The net value equals the table value because the discount is
                // reset.
                if (itemAtual.tipo_bandeira == 2)
                    itemAtual.valo_tabela = rotaDestino.valo_bandeira_2;
                else
                    itemAtual.valo_tabela = rotaDestino.valo_bandeira_1;
                itemAtual.valo_desconto = 0;
                itemAtual.valo_liquido = itemAtual.valo_tabela;
                valorLiquidoLabel.Content = itemAtual.valo_liquido.ToString("n2");
                // A route priced at 0 opens the table price for typing, and that also makes
                // verificaBandeira keep the typed price.
                valorTabelaTextBox.Focusable = (itemAtual.valo_tabela == 0);
            }
        }

        /// <summary>
        /// Shows the chosen driver's notes, licence expiry and photo for any ticket; for a new
        /// ticket it also sets the vehicle from the driver's open shift. An unknown driver code
        /// leaves everything as it was.
        /// </summary>
        private void motoristaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            short? codigomotoristaTaxi = itemAtual.codi_motorista_taxi;
            syvovio_motorista_taxi motoristaTaxi = Contexto.syvovio_motorista_taxi.FirstOrDefault(p => p.codi_motorista_taxi == codigomotoristaTaxi);
            if (motoristaTaxi == null) return;
            //Mesmo que não tenha plantão em aberto deve mostrar as informações que a tripulacao vai sair e esta consultando na tela
            #region Observacao
            observacaoMotoristaLabel.Content = motoristaTaxi.obse_motorista_taxi;
            vencimentoCnhLabel.Content = "";
            vencimentoCnhLabel.Foreground = Brushes.Green;
            // The expiry is shown in green, and in red once the date is before today. With no
            // date, or DateTime.MinValue, the label stays empty.
            if (!motoristaTaxi.data_vencimento_cnh.EstaNullOuMinValue())
            {
                vencimentoCnhLabel.Content = "Venc.CNH " + motoristaTaxi.data_vencimento_cnh.Value.ToShortDateString();
                if (motoristaTaxi.data_vencimento_cnh < DateTime.Today)
                {
                    vencimentoCnhLabel.Foreground = Brushes.Red;
                }
            }
            #endregion
            #region Foto
            if (!string.IsNullOrWhiteSpace(motoristaTaxi.path_imagem))
            {
                try
                {
                    BitmapImage imagemCompleta = new BitmapImage();
                    imagemCompleta.BeginInit();
                    // OnLoad reads the whole file at EndInit, and IgnoreImageCache makes a changed
                    // file at the same path load fresh. Any failure is swallowed and the previous
                    // photo stays, as it also does when the path is blank.
                    imagemCompleta.CacheOption = BitmapCacheOption.OnLoad;
                    imagemCompleta.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    imagemCompleta.UriSource = new Uri(motoristaTaxi.path_imagem);
                    imagemCompleta.EndInit();
                    imagemFotoMotorista.Source = imagemCompleta;
                }catch {}
            }
            #endregion
            if (View.IsAddingNew == false) return;                // Se esta apenas consultando não trata os dados

            #region Plantao
            //Verifica se tem plantao em aberto do motorista
            syvovio_plantao plantaoAberto = Contexto.syvovio_plantao.FirstOrDefault(p => p.codi_motorista_taxi == itemAtual.codi_motorista_taxi &&
                                                                                             !p.stat_cancelado && 
                                                                                             (p.data_termino == null || 
                                                                                              p.data_termino > itemAtual.data_ticket || 
                                                                                              (p.data_termino == itemAtual.data_ticket && p.hora_termino > itemAtual.hora_ticket)));
            // The query above treats a shift as open when it is not cancelled and has no end, ends
            // on a later date, or ends later on the ticket's date. When one is found, the vehicle
            // list holds only that shift's vehicle and the ticket takes it.
            if (plantaoAberto != null)     // Se tem plantao 
            {
                var veiculoTaxisItems = new List<ItemCaixaCombinacao>();
                var veiculo = Contexto.syvovio_veiculo_taxi.FirstOrDefault(p => p.codi_veiculo_taxi == plantaoAberto.codi_veiculo_taxi);
                if (veiculo != null)
                {
                    veiculoTaxisItems.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = veiculo.codi_veiculo_taxi,
                        texto = veiculo.plac_veiculo.FormataPlacaVeiculo() + " " + veiculo.desc_veiculo_taxi + " (" + veiculo.nume_veiculo_taxi + ")"
                    });
                }
                veiculoTaxiComboBox.ItemsSource = veiculoTaxisItems;
                itemAtual.codi_veiculo_taxi = plantaoAberto.codi_veiculo_taxi;
                veiculoTaxiComboBox.SelectedValue = itemAtual.codi_veiculo_taxi;
            }
            else
            {
                // Without an open shift, any vehicle whose data_baixa is null or MinValue can be
                // picked, and the ticket's vehicle is cleared.
                veiculoTaxiComboBox.ItemsSource = new VeiculosTaxisItem(p => p.data_baixa == null || p.data_baixa == DateTime.MinValue, "").ListaItens;

                itemAtual.codi_veiculo_taxi = 0;
                veiculoTaxiComboBox.SelectedValue = null;
            }
            // Disabling these inputs when a shift exists is what makes AntesDeGravar skip shift
            // creation.
            codigoVeiculoTaxiTextBox.IsEnabled = plantaoAberto == null;                                                                                
            veiculoTaxiComboBox.IsEnabled = plantaoAberto == null;

            #endregion
        }

        /// <summary>
        /// Net is table minus discount, for example 30 - 5 = 25. A discount above the table value
        /// leaves net equal to the table value, and AntesDeGravar rejects it.
        /// </summary>
        private void valorDescontoTextBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;
            itemAtual.valo_liquido = itemAtual.valo_desconto <= itemAtual.valo_tabela ? 
                                      itemAtual.valo_tabela - itemAtual.valo_desconto : 
                                      itemAtual.valo_tabela;
            valorLiquidoLabel.Content = itemAtual.valo_liquido.ToString("n2");
        }

        /// <summary>
        /// Enter or Space on a passenger button selects by its Content: 1 and 2 must match exactly,
        /// and any content containing 3 picks three. The Checked handler is called directly so the
        /// recalculation runs even when the button was already checked, because setting IsChecked
        /// to true again raises no Checked event.
        /// </summary>
        private void qtdeRadioButton_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Space)
            {
                e.Handled = true;
                var propriedadeInfo = sender.GetType().GetProperties().First(p => p.Name == "Content").GetValue(sender, null).ToString();
                if (propriedadeInfo.Equals("1"))
                {
                    qtde1RadioButton.IsChecked = true;
                    qtde1RadioButton_Checked(null, null);
                }
                if (propriedadeInfo.Equals("2"))
                {
                    qtde2RadioButton.IsChecked = true;
                    qtde2RadioButton_Checked(null, null);
                }
                if (propriedadeInfo.Contains("3"))
                {
                    qtde3RadioButton.IsChecked = true;
                    qtde3RadioButton_Checked(null, null);
                }
            }

            // Numpad 1 to 3 select a count directly, whichever passenger button has focus.
            if (e.Key == Key.NumPad1)
            {
                qtde1RadioButton.IsChecked = true;
                qtde1RadioButton_Checked(null, null);
                e.Handled = true;
            }
            if (e.Key == Key.NumPad2)
            {
                qtde2RadioButton.IsChecked = true;
                qtde2RadioButton_Checked(null, null);
                e.Handled = true;
            }
            if (e.Key == Key.NumPad3)
            {
                qtde3RadioButton.IsChecked = true;
                qtde3RadioButton_Checked(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The ticket model comes from a company parameter; a missing or non-numeric value gives 0.
        /// Two copies are printed.
        /// </summary>
        private void ticketButton_OnClick(object sender, RoutedEventArgs e)
        {
            int modelo = 0;
            int.TryParse(GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_MODELO_TICKET), out modelo);
            var gerador = new GeradorTicket(View.CurrentItem as syvovio_ticket_corrida, Contexto);
            
            for(int i = 0;i < 2;i++)
                gerador.ImprimeTicket(modelo);
            
        }

        /// <summary>
        /// Warns only when focus leaves the driver box for the vehicle code or the first passenger
        /// button. The open-shift test is the same one motoristaComboBox_SourceUpdated uses.
        /// </summary>
        private void motoristaComboBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus != codigoVeiculoTaxiTextBox && e.NewFocus != qtde1RadioButton)
                return;

            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;

            var plantaoAberto = Contexto.syvovio_plantao.FirstOrDefault(p => p.codi_motorista_taxi == itemAtual.codi_motorista_taxi &&
                                                                               !p.stat_cancelado && 
                                                                               (p.data_termino == null || 
                                                                                p.data_termino > itemAtual.data_ticket || 
                                                                                (p.data_termino == itemAtual.data_ticket && p.hora_termino > itemAtual.hora_ticket)));
            if (plantaoAberto != null)
            {
                DateTime dtFormatadaInicial = new DateTime(plantaoAberto.data_inicio.Value.Year,
                                                           plantaoAberto.data_inicio.Value.Month,
                                                           plantaoAberto.data_inicio.Value.Day,
                                                           plantaoAberto.hora_inicio.Value.Hours,
                                                           plantaoAberto.hora_inicio.Value.Minutes,
                                                           plantaoAberto.hora_inicio.Value.Seconds);
                // A shift started 12 hours ago, for example, shows a warning of 12 hours.
                if ((DateTime.Now - dtFormatadaInicial).Hours > 10)
                {
                    ("Atenção! Motorista no Plantão a aproximadamente " + (DateTime.Now - dtFormatadaInicial).Hours + " horas.").Exibe(CorFundo.AVISOAMARELO);
                }
            }
        }

        #endregion

        /// <summary>
        /// Shows who currently drives the chosen vehicle, using its non-cancelled shift with no end
        /// or an end after the ticket date. When there is none, the label keeps just the prefix.
        /// </summary>
        private void veiculoTaxiComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_ticket_corrida;

            syvovio_plantao motoristaAtual = Contexto.syvovio_plantao.FirstOrDefault(p=>p.codi_veiculo_taxi == itemAtual.codi_veiculo_taxi && !p.stat_cancelado && (p.data_termino == null || p.data_termino > itemAtual.data_ticket));
            motoristaCarroLabel.Content = "Mot.Atual:";
            if (motoristaAtual != null)
            {
                motoristaCarroLabel.Content = "Mot.Atual:" + motoristaAtual.syvovio_motorista_taxi.nume_motorista_taxi + "-" +
                                              motoristaAtual.syvovio_motorista_taxi.nome_motorista_taxi;
            }

        }

        /// <summary>
        /// Enter with a zero or non-numeric code keeps focus here; otherwise focus goes to the
        /// checked passenger button. Tab and Down move to the next control, and Up to the previous
        /// one.
        /// </summary>
        private void codigoVeiculoTaxiTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                short q;
                short.TryParse(codigoVeiculoTaxiTextBox.Text, out q);
                if (q == 0)
                {
                    codigoVeiculoTaxiTextBox.Focus();
                    return;
                }
                if (qtde1RadioButton.IsChecked.EhVerdadeiro())
                {
                    qtde1RadioButton.Focus();
                    return;
                }
                if (qtde2RadioButton.IsChecked.EhVerdadeiro())
                {
                    qtde2RadioButton.Focus();
                    return;
                }
                if (qtde3RadioButton.IsChecked.EhVerdadeiro())
                {
                    qtde3RadioButton.Focus();
                    return;
                }
            }
            else if (e.Key == Key.Tab || e.Key == Key.Down)
            {
                e.Handled = true;
                var element = ((UIElement)e.OriginalSource);
                element?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            else if (e.Key == Key.Up)
            {
                e.Handled = true;
                var element = ((UIElement)e.OriginalSource);
                element?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));

            }
        }
    }
}
