/*
 * Runs the entry form for a new taxi ride ticket, held as a pending record in a shared collection
 * view. It fills defaults and sets the fare tier from passenger count, clock, weekday, special
 * dates and configured periods, then prices the ticket from the chosen route. Before saving, it
 * validates the record and, while the vehicle field is enabled, closes any open shift on that
 * vehicle and opens a new one for the selected driver. After saving, it moves the record to the
 * final ticket table, prints it twice and starts another entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MouseKeyboardLibrary;
using SyvoVio.Cadastro.RotasDestinos;
using SyvoVio.Movimento.TicketsCorridas.Relatorios;
using SyvoVio.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using ComboBox = Titanium.Controles.ComboBox;
using RadioButton = Titanium.Controles.RadioButton;
using TextBox = Titanium.Controles.TextBox;

namespace SyvoVio.Movimento.TicketsCorridas
{
	public partial class GridDetalheTicketsCorridasInclusao : IDetalheGrid
	{
		#region Variaveis

		/// <summary>
		/// Static, so every instance reads the same view; each constructor call overwrites it with
		/// DetalheTicketsCorridasInclusao.View.
		/// </summary>
		private static BindingListCollectionView View;
		/// <summary>
		/// Stays null when the parameterless constructor is used, and every handler that queries
		/// data would then throw.
		/// </summary>
		private readonly SyvoVioEntidades Contexto;

		public Enum PermissaoTela
		{
			get { return Permissoes.SyvoVio_Movimento_TicketsCorridasTL; }
		}

		/// <summary>
		/// Ticket layout passed to each ImprimeTicket call; stays 0 when the parameter is missing
		/// or not numeric.
		/// </summary>
		public int modeloTicket;

		#endregion

		public List<string> ErrosValidacao { get; set; }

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

		/// <summary>
		/// Leaves Contexto, ErrosValidacao and modeloTicket unset, and only reads whatever View
		/// already holds.
		/// </summary>
		public GridDetalheTicketsCorridasInclusao()
		{
			InitializeComponent();
		}

		public GridDetalheTicketsCorridasInclusao(SyvoVioEntidades contexto)
		{
			DataContext = contexto.syvovio_ticket_corrida_base;
			Contexto = contexto;
			InitializeComponent();
			ErrosValidacao = new List<string>();
			// Every method here reads its current record from this view, so the form edits
			// whatever item that view has current.
			View = DetalheTicketsCorridasInclusao.View;
			int.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_MODELO_TICKET), out modeloTicket );
		}

		/// <summary>
		/// Calling the driver handler with null arguments refreshes the driver labels and vehicle
		/// list for the record that is already current.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (rotaDestinoComboBox != null)
				rotaDestinoComboBox.ItemsSource = new RotasDestinosItem().ListaItens;

			motoristaComboBox_SourceUpdated(null, null);
		}

		public void InicializaNovo(object itemPrevio)
		{
			// AddNew puts the view into its adding-new state, and verificaBandeira, the route
			// handler and the driver handler test that state before they restamp or reprice.
			// itemPrevio is not used.
			var novoTicketCorrida = (syvovio_ticket_corrida_base)View.AddNew();
			novoTicketCorrida.codi_empresa = 1;
			novoTicketCorrida.codi_usuario = Login.UsuarioRegistrado.codi_usuario;
			novoTicketCorrida.data_ticket = DateTime.Today;
			// The time carries whole seconds only, with no fraction.
			novoTicketCorrida.hora_ticket = GerenciadorTempo.HoraAtual();
			novoTicketCorrida.qtde_passageiro = 1;
			novoTicketCorrida.valo_desconto = 0;

			// Route code 0 matches no route, so the route handler leaves the prices untouched
			// until a real route is chosen.
			novoTicketCorrida.codi_rota = 0;

			qtde1RadioButton.IsChecked = true;

			valorLiquidoLabel.Content = "0,00";

			// This flag makes verificaBandeira reprice from the route, and the route handler later
			// sets it to true only when the route's table value is zero.
			valorTabelaTextBox.Focusable = false;
			// Lists only drivers whose esta_inativo is null or false.
			motoristaComboBox.ItemsSource = new MotoristasTaxisItem(p => p.esta_inativo == null || p.esta_inativo == false, "").ListaItens;

			// Stale shifts are closed before the tier is computed, so the later shift lookups do
			// not find them as open.
			FechaPlantao24Hrs();
			verificaBandeira();

			// Moves focus back to the route code field whenever that field's visibility changes.
			PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
		}

		/// <summary>
		/// Returns false to cancel the save and puts focus on the field at fault. The checks run in
		/// order: route, driver, vehicle, discount, description, then shift handling. A missing
		/// route code only moves focus and shows no message.
		/// </summary>
		public bool AntesDeGravar()
		{
			var itemAtual = View.CurrentItem as syvovio_ticket_corrida_base;
			if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_rota))
			{
				codigoRotaDestinoTextBox.Focus();
				return false;
			}
			if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_motorista_taxi))
			{
				MensagemAlerta.Exibe("Opa ! Motorista não informado.");
				codigoMotoristaTextBox.Focus();
				return false;
			}
			// A vehicle code with no row in the table is reset to 0, so the next check rejects it
			// as missing.
			if (!Contexto.syvovio_veiculo_taxi.Any(p => p.codi_veiculo_taxi == itemAtual.codi_veiculo_taxi))
			{
				itemAtual.codi_veiculo_taxi = 0;
			}
			if (GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_veiculo_taxi))
			{
				MensagemAlerta.Exibe("Opa ! Carro não informado.");
				codigoVeiculoTaxiTextBox.Focus();
				return false;
			}
			// An excess discount is reset to 0 before the save is refused, so the user must enter
			// it again.
			if (itemAtual.valo_desconto > itemAtual.valo_tabela)
			{
				MensagemAlerta.Exibe("Opa ! Desconto MAIOR que o Valor da Corrida.");
				itemAtual.valo_desconto = 0;
				valorDescontoTextBox.Focus();
				return false;
			}
			if (string.IsNullOrEmpty(itemAtual.desc_rota))
			{
				MensagemAlerta.Exibe("Opa ! Rota/Destino não informado.");
				nomeRotaTextBox.Focus();
				return false;
			}
			// The vehicle field is enabled only when the driver handler found no open shift for
			// this driver, so shifts are handled only for a driver who is not already on duty.
			if (codigoVeiculoTaxiTextBox.IsEnabled)
			{
				// Finds a non-cancelled shift on this vehicle that has no end date or ends after
				// the ticket date.
				var plantaoMotorista = Contexto.syvovio_plantao.FirstOrDefault(p => (p.codi_veiculo_taxi == itemAtual.codi_veiculo_taxi && 
					(p.stat_cancelado == false && (p.data_termino == null || p.data_termino > itemAtual.data_ticket))));
				if (plantaoMotorista != null)
				{
					DateTime dataInicioPlantao = new DateTime(plantaoMotorista.data_inicio.Value.Year,
					                                          plantaoMotorista.data_inicio.Value.Month,
					                                          plantaoMotorista.data_inicio.Value.Day,
					                                          plantaoMotorista.hora_inicio.Value.Hours,
					                                          plantaoMotorista.hora_inicio.Value.Minutes,
					                                          plantaoMotorista.hora_inicio.Value.Seconds);

					if (plantaoMotorista.data_termino != null && plantaoMotorista.data_termino <= itemAtual.data_ticket)
					{
						if (
							MensagemAlerta.Pergunta(
								"Atenção !!! Veículo em uso no Plantão Encerrado em " + 
								plantaoMotorista.data_termino.Value.ToShortDateString() +
								"\npelo Motorista " + plantaoMotorista.syvovio_motorista_taxi.nome_motorista_taxi + 
								"\n.\nPosso abrir o Plantão/Expediente para o motorista atual ?") == BotaoSelecao.SIM) {}
						else
						{
							return false;	
						}
					}
                    else
                    {
						// The vehicle is on another driver's open shift, and the user must agree
						// to close it or the save stops.
						if (
							MensagemAlerta.Pergunta(
								"Atenção... Carro em uso no Plantão aberto (" + dataInicioPlantao.ToString() + 
                                ").\npelo Motorista " + plantaoMotorista.syvovio_motorista_taxi.nome_motorista_taxi +
								"\nPosso FINALIZAR O PLANTÃO ABERTO e ABRIR o Plantão/Expediente para o Motorista\n" + 
								motoristaComboBox.Text + " ?") == BotaoSelecao.SIM) { }
						else
						{
							return false;
						}
					}
					// The other shift ends at the ticket's own date and time, and the new shift
					// starts at that same moment.
					plantaoMotorista.data_termino = itemAtual.data_ticket;
					plantaoMotorista.hora_termino = itemAtual.hora_ticket;
				}
				else
				{
					if (MensagemAlerta.Pergunta("Atenção !!! Posso abrir o Plantão/Expediente para o motorista\n" + motoristaComboBox.Text + " ?")
						== BotaoSelecao.SIM) { }
					else
						return false;
				}
				// The new shift is only staged in the context and is written by the SaveChanges in
				// DepoisDeGravar.
				var novoPlantao = new syvovio_plantao()
				                  	{
				                  		codi_empresa = itemAtual.codi_empresa,
				                  		codi_usuario = itemAtual.codi_usuario,
				                  		codi_motorista_taxi = itemAtual.codi_motorista_taxi,
				                  		codi_veiculo_taxi = itemAtual.codi_veiculo_taxi,
				                  		data_inicio = itemAtual.data_ticket,
				                  		hora_inicio = itemAtual.hora_ticket,

				                  	};
				Contexto.syvovio_plantao.AddObject(novoPlantao);
			}
			// This is a time-of-day difference in seconds. It is more than 60 when entry took over
			// a minute, and negative when midnight passed.
			var tempoentre = DateTime.Now.TimeOfDay.TotalSeconds - itemAtual.hora_ticket.Value.TotalSeconds;
			if (tempoentre > 60 || tempoentre < 0)
			{
				// verificaBandeira restamps the time while adding and may reprice through the
				// route handler, which sets the discount to 0. The user's discount is saved here,
				// put back, and the net value is then recomputed. Example: a ticket stamped
				// 19:59:30 and saved at 20:01:00 gives 90 s, so it is restamped, falls under the
				// night rule and becomes tier 2.
				var descontoInformado = itemAtual.valo_desconto;
				verificaBandeira();
				itemAtual.valo_desconto = descontoInformado;
				valorDescontoTextBox_SourceUpdated(null, null);
			}
			return true;
		}

		/// <summary>
		/// Copies the pending record into a syvovio_ticket_corrida and deletes the pending row. One
		/// SaveChanges writes both of these together with any shift changes staged in
		/// AntesDeGravar.
		/// </summary>
		public bool DepoisDeGravar(bool isInsercao, object item)
		{
			var dadosTicket = View.CurrentItem as syvovio_ticket_corrida_base;
			var ticketSalvo = new syvovio_ticket_corrida()
			                  	{
			                  		codi_empresa = dadosTicket.codi_empresa,
			                  		codi_motorista_taxi = dadosTicket.codi_motorista_taxi,
			                  		codi_rota = dadosTicket.codi_rota,
			                  		codi_usuario = dadosTicket.codi_usuario,
			                  		codi_veiculo_taxi = dadosTicket.codi_veiculo_taxi,
			                  		data_ticket = dadosTicket.data_ticket,
			                  		desc_rota = dadosTicket.desc_rota,
			                  		hora_ticket = dadosTicket.hora_ticket,
			                  		qtde_passageiro = dadosTicket.qtde_passageiro,
			                  		tipo_bandeira = dadosTicket.tipo_bandeira,
			                  		valo_desconto = dadosTicket.valo_desconto,
			                  		valo_liquido = dadosTicket.valo_liquido,
			                  		valo_tabela = dadosTicket.valo_tabela
			                  	};
			Contexto.syvovio_ticket_corrida.AddObject(ticketSalvo);
			Contexto.syvovio_ticket_corrida_base.DeleteObject(dadosTicket);
			Contexto.SaveChanges();
			ticketSalvo.LiberaTravas(Login.UsuarioRegistrado.codi_usuario);

			var impressao = new GeradorTicket(ticketSalvo, Contexto);
			// Each of the two iterations prints the same ticket with the layout read from
			// parameters.
			for (int i = 0; i < 2; i++)
			{
				impressao.ImprimeTicket(modeloTicket);
			}
			// Two Tab presses are sent as real keystrokes, so focus moves through the controls as
			// if the user had typed them.
			KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
			KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);

			DetalheBase detalhe = TreeHelper.TryFindParent<DetalheBase>(this);

			// The parent is put back into insert mode before InicializaNovo adds the next pending
			// record to the view.
			detalhe.EstaInserindo = true;

			InicializaNovo(null);

			return true;
		}

		/// <summary>
		/// These IDetalheGrid hooks accept every cancel and edit request with no checks.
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
		/// Loads non-cancelled shifts with no end date (null or MinValue) and rebuilds each start
		/// moment from date plus time. Any shift running over 23 hours is closed at exactly one day
		/// after its start. Example: a shift started Monday 08:00 and checked Tuesday 09:00 has run
		/// 25 h, so it ends Tuesday 08:00.
		/// </summary>
		public void FechaPlantao24Hrs()
		{
			var plantoesSemTermino = Contexto.syvovio_plantao.Where(p => (!p.stat_cancelado && (p.data_termino == null || p.data_termino == DateTime.MinValue))).ToList();
			var existeAlteracao = false;
			foreach (var plantao in plantoesSemTermino)
			{
				var dataInicio = new DateTime(plantao.data_inicio.Value.Year, plantao.data_inicio.Value.Month, plantao.data_inicio.Value.Day,
				                              plantao.hora_inicio.Value.Hours, plantao.hora_inicio.Value.Minutes, plantao.hora_inicio.Value.Seconds);
				var tempoEntre = DateTime.Now - dataInicio;
				if (tempoEntre.TotalHours > 23 || tempoEntre.TotalMinutes > (60*24*10)) //Ficando mais de 10 dias seguidos em um plantao esquecido em aberto ?? kkkk
				{
					plantao.data_termino = plantao.data_inicio.Value.AddDays(1);
					plantao.hora_termino = plantao.hora_inicio;
					existeAlteracao = true;
				}
			}
			// Calls SaveChanges only when at least one shift was closed.
			if (existeAlteracao)
				Contexto.SaveChanges();
		}

		/// <summary>
		/// Opens the route list as a modal popup; the chosen route is returned through
		/// rotaDestinoComboBox.
		/// </summary>
		private void rotaDestinoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
		{
			var selecao = new Popup(new ListaRotasDestinos(Contexto) { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = rotaDestinoComboBox, TipoComboBoxItem = typeof(RotasDestinosItem) } }, Window.GetWindow(this));
			selecao.ShowDialog();
		}

		/// <summary>
		/// Each passenger-count handler writes the count straight into the current record,
		/// recomputes tier and price, then sends focus to the discount.
		/// </summary>
		private void qtde1RadioButton_Checked(object sender, RoutedEventArgs e)
		{
			((syvovio_ticket_corrida_base)View.CurrentItem).qtde_passageiro = 1;

			verificaBandeira();
			valorDescontoTextBox.Focus();
		}

		private void qtde2RadioButton_Checked(object sender, RoutedEventArgs e)
		{
			((syvovio_ticket_corrida_base)View.CurrentItem).qtde_passageiro = 2;

			verificaBandeira();
			valorDescontoTextBox.Focus();
		}

		private void qtde3RadioButton_Checked(object sender, RoutedEventArgs e)
		{
			((syvovio_ticket_corrida_base)View.CurrentItem).qtde_passageiro = 3;

			verificaBandeira();
			valorDescontoTextBox.Focus();
		}

		/// <summary>
		/// Sets tier 2 for more than two passengers, at 20:00 or later, before 06:00, on Saturday
		/// from 12:00, on any Sunday, on fixed dates 20/11 and 8/4, or when
		/// GerenciadorData.EhFeriado returns text. Text containing QUARTA-FEIRA DE CINZAS gives
		/// tier 1 from 12:00 and tier 2 before 12:00. Example: Wednesday 14:30, one passenger, no
		/// special date gives tier 1, which is then checked against the configured periods.
		/// </summary>
		private void verificaBandeira()
		{
			var itemAtual = View.CurrentItem as syvovio_ticket_corrida_base;
			// While adding, the date and time are restamped to now, so the tier always follows the
			// current clock rather than the moment the form opened.
			if (View.IsAddingNew)
			{
				itemAtual.data_ticket = DateTime.Today;
				itemAtual.hora_ticket = GerenciadorTempo.HoraAtual();
			}

			DetalheBase detalhe = TreeHelper.TryFindParent<DetalheBase>(this);
			detalhe.Titulo = "Ticket Lançado em  " + itemAtual.data_ticket.Value.ToShortDateString() + "  às  " + itemAtual.hora_ticket.ToString();

			if (itemAtual.qtde_passageiro > 2)
			{
				itemAtual.tipo_bandeira = 2;
			}
			else if (itemAtual.hora_ticket >= new TimeSpan(20, 0, 0) || itemAtual.hora_ticket < new TimeSpan(6, 0, 0))
			{
				itemAtual.tipo_bandeira = 2;
			}
			else if ((itemAtual.data_ticket.Value.DayOfWeek == DayOfWeek.Saturday && itemAtual.hora_ticket >= new TimeSpan(12, 0, 0)) || itemAtual.data_ticket.Value.DayOfWeek == DayOfWeek.Sunday)
			{
				itemAtual.tipo_bandeira = 2;
			}
			else
			{
				// The same date is passed to EhFeriado twice, once to test for text and once to
				// read it.
				if (!string.IsNullOrEmpty(GerenciadorData.EhFeriado(itemAtual.data_ticket.Value)))
				{
					if (GerenciadorData.EhFeriado(itemAtual.data_ticket.Value).Contains("QUARTA-FEIRA DE CINZAS"))
					{
						itemAtual.tipo_bandeira = (itemAtual.hora_ticket >= new TimeSpan(12, 0, 0) ? (short)1 : (short)2);
					}
					else
					{
						itemAtual.tipo_bandeira = 2;
					}
				}
				else if ((itemAtual.data_ticket.Value.Month == 11 && itemAtual.data_ticket.Value.Day == 20))
				{
					itemAtual.tipo_bandeira = 2;
				}
				else if ((itemAtual.data_ticket.Value.Month == 4 && itemAtual.data_ticket.Value.Day == 8))
				{
					itemAtual.tipo_bandeira = 2;
				}

				else
				{
					itemAtual.tipo_bandeira = 1;
				}
			}

			// Only tier 1 is checked against the configured periods, since nothing here lowers a
			// ticket from tier 2.
			if (itemAtual.tipo_bandeira == 1)
			{
				DateTime dataParaVerificacao = new DateTime(
					itemAtual.data_ticket.Value.Year,
					itemAtual.data_ticket.Value.Month,
					itemAtual.data_ticket.Value.Day,
					itemAtual.hora_ticket.Value.Hours,
					itemAtual.hora_ticket.Value.Minutes,
					itemAtual.hora_ticket.Value.Seconds);

				// The database filter keeps non-cancelled periods ending on or after the ticket
				// date. The full start and end moments are then compared inclusively, and the
				// first match gives tier 2.
				foreach (syvovio_vigencia_bandeira2 vigencia in Contexto.syvovio_vigencia_bandeira2.Where(p => p.stat_cancelado == false && p.data_termino >= itemAtual.data_ticket).ToList())
				{

				    DateTime vigenciaInicio = new DateTime(
						vigencia.data_inicio.Value.Year,
						vigencia.data_inicio.Value.Month,
						vigencia.data_inicio.Value.Day,
						vigencia.hora_inicio.Value.Hours,
						vigencia.hora_inicio.Value.Minutes,
						vigencia.hora_inicio.Value.Seconds);
					DateTime vigenciaTermino = new DateTime(
						vigencia.data_termino.Value.Year,
						vigencia.data_termino.Value.Month,
						vigencia.data_termino.Value.Day,
						vigencia.hora_termino.Value.Hours,
						vigencia.hora_termino.Value.Minutes,
						vigencia.hora_termino.Value.Seconds);
					if (dataParaVerificacao >= vigenciaInicio && dataParaVerificacao <= vigenciaTermino)
					{
						itemAtual.tipo_bandeira = 2;
						break;
					}
				}
			}
			bandeiraLabel.Content = "Bandeira " + itemAtual.tipo_bandeira;


			// A non-focusable table field means the price comes from the route, so it is
			// recomputed for the new tier. Otherwise the value the user typed is kept and only the
			// net value is refreshed.
			if (valorTabelaTextBox.Focusable == false)
				rotaDestinoComboBox_SourceUpdated(null, null);
			else
				valorDescontoTextBox_SourceUpdated(null, null);
		}

		/// <summary>
		/// Does nothing when there is no current record, when the route code matches no route, or
		/// when the view is not adding new.
		/// </summary>
		private void rotaDestinoComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
		{
			var itemAtual = View.CurrentItem as syvovio_ticket_corrida_base;

			if (itemAtual == null)
				return;

			var codigoRotaDestino = itemAtual.codi_rota;
			if (Contexto.syvovio_rota.FirstOrDefault(p => p.codi_rota == codigoRotaDestino) is syvovio_rota rotaDestino)
			{
				if (View.IsAddingNew)
				{
					// With soli_destino set, the description is left for the user to type;
					// otherwise it is filled with the route name.
					if (rotaDestino.soli_destino)
					{
						nomeRotaTextBox.Focusable = true;
					}
					else
					{
						nomeRotaTextBox.Focusable = false;
						itemAtual.desc_rota = rotaDestino.nome_rota;
					}
					// Example: tier 2 on a route with valo_bandeira_1 20,00 and valo_bandeira_2
					// 26,00 gives table and net 26,00 with the discount reset to 0.
					itemAtual.valo_tabela = itemAtual.tipo_bandeira == 2 ? rotaDestino.valo_bandeira_2 : rotaDestino.valo_bandeira_1;
					itemAtual.valo_desconto = 0;
					itemAtual.valo_liquido = itemAtual.valo_tabela;
					valorLiquidoLabel.Content = itemAtual.valo_liquido.ToString("n2");
					// A zero table price makes the field focusable for manual entry, and
					// verificaBandeira then stops repricing from the route.
					valorTabelaTextBox.Focusable = itemAtual.valo_tabela == 0;
				}
			}
		}

		/// <summary>
		/// Reads the current record without a null check, and stops when the driver code matches no
		/// driver, leaving the earlier labels and photo in place.
		/// </summary>
		private void motoristaComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
		{
			var itemAtual = View.CurrentItem as syvovio_ticket_corrida_base;
			var codigomotoristaTaxi = itemAtual.codi_motorista_taxi;
			var motoristaTaxi = Contexto.syvovio_motorista_taxi.FirstOrDefault(p => p.codi_motorista_taxi == codigomotoristaTaxi);
            if (motoristaTaxi == null) return;
                
			observacaoMotoristaLabel.Content = motoristaTaxi.obse_motorista_taxi;
			vencimentoCnhLabel.Content = "";
			vencimentoCnhLabel.Foreground = Brushes.Green;
			// The CNH label is green and turns red only when the date is before today. It stays
			// empty when no date is filled in.
			if (motoristaTaxi.data_vencimento_cnh.EstaPreenchido())
			{
				vencimentoCnhLabel.Content = "Venc.CNH " + motoristaTaxi.data_vencimento_cnh.Value.ToShortDateString();
				if (motoristaTaxi.data_vencimento_cnh < DateTime.Today)
				{
					vencimentoCnhLabel.Foreground = Brushes.Red;
				}
			}

			if (!String.IsNullOrWhiteSpace(motoristaTaxi.path_imagem))
			{
				// Any failure loading the photo is ignored, and the previous image stays shown.
				try
				{
					var image = new BitmapImage();
					image.BeginInit();
					// OnLoad reads the whole file during EndInit, and IgnoreImageCache bypasses
					// the image cache, so a replaced file shows its new content.
					image.CacheOption = BitmapCacheOption.OnLoad;
					image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
					image.UriSource = new Uri(motoristaTaxi.path_imagem);
					image.EndInit();
					imagemFotoMotorista.Source = image;
				}
				catch
				{
				}
			}

			if (View.IsAddingNew)
			{
				// An open shift is non-cancelled and has no end, a MinValue end, an end date after
				// the ticket date, or the same date with an end time after the ticket time.
				var plantaoAberto = Contexto.syvovio_plantao.FirstOrDefault(p => (p.codi_motorista_taxi == codigomotoristaTaxi && p.stat_cancelado == false &&
				                                                                    (p.data_termino == null || p.data_termino == DateTime.MinValue ||
				                                                                     p.data_termino > itemAtual.data_ticket ||
				                                                                     (p.data_termino == itemAtual.data_ticket && p.hora_termino > itemAtual.hora_ticket))));
				// A driver on an open shift is bound to that shift's vehicle. The list holds only
				// that vehicle, or stays empty if the vehicle row is gone.
				if (plantaoAberto != null)
				{
					var listaVeiculo = new List<ItemCaixaCombinacao>();
					var veiculoNoPlantao = Contexto.syvovio_veiculo_taxi.FirstOrDefault(p => (p.codi_veiculo_taxi == plantaoAberto.codi_veiculo_taxi));
					if (veiculoNoPlantao != null)
						listaVeiculo.Add(new ItemCaixaCombinacao()
						                 	{
						                 		chaveNumerica = veiculoNoPlantao.codi_veiculo_taxi,
						                 		texto =
						                 			veiculoNoPlantao.plac_veiculo.FormataPlacaVeiculo() + " " +
						                 			veiculoNoPlantao.desc_veiculo_taxi + " (" + veiculoNoPlantao.nume_veiculo_taxi.ToString() + ")"
						                 	});
					veiculoTaxiComboBox.ItemsSource = listaVeiculo;
					itemAtual.codi_veiculo_taxi = plantaoAberto.codi_veiculo_taxi;
					veiculoTaxiComboBox.SelectedValue = itemAtual.codi_veiculo_taxi;
				}
				else
				{
					// With no open shift, any vehicle without a data_baixa can be chosen, and the
					// record's vehicle is cleared.
					veiculoTaxiComboBox.ItemsSource = new VeiculosTaxisItem(p => p.data_baixa == null || p.data_baixa == DateTime.MinValue, "").ListaItens;
					itemAtual.codi_veiculo_taxi = 0;
					veiculoTaxiComboBox.SelectedValue = null;
				}
				// This enabled state is what AntesDeGravar reads to decide whether to open a
				// shift.
				codigoVeiculoTaxiTextBox.IsEnabled = plantaoAberto == null;
				veiculoTaxiComboBox.IsEnabled = plantaoAberto == null;
			}
		}

		/// <summary>
		/// Net is table minus discount, or the full table value when the discount is larger.
		/// Example: table 25,00 and discount 5,00 give 20,00, while a discount of 30,00 gives
		/// 25,00.
		/// </summary>
		private void valorDescontoTextBox_SourceUpdated(object sender, DataTransferEventArgs e)
		{
			var itemAtual = View.CurrentItem as syvovio_ticket_corrida_base;
			itemAtual.valo_liquido = (itemAtual.valo_desconto <= itemAtual.valo_tabela ? itemAtual.valo_tabela - itemAtual.valo_desconto : itemAtual.valo_tabela);
			valorLiquidoLabel.Content = itemAtual.valo_liquido.ToString("n2");
		}

		/// <summary>
		/// Return and Space read the sender's Content through reflection: "1" and "2" must match
		/// exactly, while any text containing "3" selects three. The numeric keypad keys 1–3 select
		/// a count from any of these buttons.
		/// </summary>
		private void qtdeRadioButton_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return || e.Key == Key.Space)
			{
				e.Handled = true;
				var contentKeyValue = sender.GetType().GetProperties().First(p => p.Name == "Content").GetValue(sender, null).ToString();
				if (contentKeyValue.Equals("1"))
				{
					qtde1RadioButton.IsChecked = true;
					qtde1RadioButton_Checked(null, null);
				}
				if (contentKeyValue.Equals("2"))
				{
					qtde2RadioButton.IsChecked = true;
					qtde2RadioButton_Checked(null, null);
				}
				if (contentKeyValue.Contains("3"))
				{
					qtde3RadioButton.IsChecked = true;
					qtde3RadioButton_Checked(null, null);
				}
			}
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

		private void motoristaComboBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			// Acts only when focus moves to the vehicle code field or the one-passenger button.
			// Leaving the combo for any other control skips the check.
			if (codigoVeiculoTaxiTextBox != null && !Equals(e.NewFocus, codigoVeiculoTaxiTextBox) && !Equals(e.NewFocus, qtde1RadioButton))
			{
				return;
			}
			var itemAtual = View.CurrentItem as syvovio_ticket_corrida_base;
			var plantaoAberto = Contexto.syvovio_plantao.FirstOrDefault(p => (p.codi_motorista_taxi == itemAtual.codi_motorista_taxi && p.stat_cancelado == false &&
					(p.data_termino == null || p.data_termino == DateTime.MinValue || 
						p.data_termino > itemAtual.data_ticket ||  
						(p.data_termino == itemAtual.data_ticket && p.hora_termino > itemAtual.hora_ticket))));
			if (plantaoAberto != null)
			{
				DateTime dataInicioPlantao = new DateTime(plantaoAberto.data_inicio.Value.Year,
				                                          plantaoAberto.data_inicio.Value.Month,
				                                          plantaoAberto.data_inicio.Value.Day,
				                                          plantaoAberto.hora_inicio.Value.Hours,
				                                          plantaoAberto.hora_inicio.Value.Minutes,
				                                          plantaoAberto.hora_inicio.Value.Seconds);

				var tempoPlantao = DateTime.Now - dataInicioPlantao;
				// TimeSpan.Hours is only the hours part (0–23), without whole days. Example: 1 day
				// 3 hours gives 3, and no warning is shown.
				if (tempoPlantao.Hours > 10)
				MensagemAlerta.Exibe("Atenção! Motorista no Plantão a aproximadamente " + tempoPlantao.Hours + " horas.");
			}
		}

		/// <summary>
		/// Shows the driver of the non-cancelled shift on the chosen vehicle that has no end or
		/// ends after the ticket date.
		/// </summary>
		private void veiculoTaxiComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
		{
			var itemAtual = View.CurrentItem as syvovio_ticket_corrida_base;

			var plantao = Contexto.syvovio_plantao.FirstOrDefault(p => p.codi_veiculo_taxi == itemAtual.codi_veiculo_taxi &&
				p.stat_cancelado == false && (p.data_termino == null || p.data_termino > itemAtual.data_ticket));
			motoristaCarroLabel.Content = "Mot.Atual:";
			if (plantao != null)
			{
				motoristaCarroLabel.Content = "Mot.Atual:" + plantao.syvovio_motorista_taxi.nume_motorista_taxi + "-" + plantao.syvovio_motorista_taxi.nome_motorista_taxi;
			}
		}

		private void codigoVeiculoTaxiTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// On Return, a code of 0 or text that does not parse keeps focus here. Otherwise focus
			// goes to whichever passenger-count button is checked.
			if (e.Key == Key.Return )
			{
				e.Handled = true;
				short.TryParse(codigoVeiculoTaxiTextBox.Text, out short codigo);
				if (codigo == 0)
				{
					codigoVeiculoTaxiTextBox.Focus();
				}
				else 
				{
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
			}
			else if (e.Key == Key.Tab || e.Key == Key.Down)
			{
				e.Handled = true;
				(e.OriginalSource as FrameworkElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}
			else if (e.Key == Key.Up)
			{
				e.Handled = true;
				(e.OriginalSource as FrameworkElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
			}
		}

		/// <summary>
		/// Return also moves focus forward, and Up jumps straight back to the route code field.
		/// </summary>
		private void valorTabelaTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Tab || e.Key == Key.Down || e.Key == Key.Return)
			{
				e.Handled = true;
				(e.OriginalSource as FrameworkElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}
			else if (e.Key == Key.Up)
			{
				e.Handled = true;
				codigoRotaDestinoTextBox.Focus();
			}
		}

		/// <summary>
		/// An empty route code clears the combo selection and returns focus, so the route cannot be
		/// skipped by tabbing.
		/// </summary>
		private void rotaDestinoComboBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if (codigoRotaDestinoTextBox != null && string.IsNullOrEmpty(codigoRotaDestinoTextBox.Text))
			{
				rotaDestinoComboBox.SelectedValue = null;
				codigoRotaDestinoTextBox.Focus();
            }
        }

        /// <summary>
        /// Entering the route code clears the route, description, table value and net label, so a
        /// fresh code is typed each time.
        /// </summary>
        private void codigoRotaDestinoTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
			rotaDestinoComboBox.Text = "";
			codigoRotaDestinoTextBox.Text = "";
			nomeRotaTextBox.Text = "";
			valorTabelaTextBox.Text = "";
			valorLiquidoLabel.Content = "0,00";
        }
	}
}
