/*
 * Edit form for one operational account whose code has up to four levels, each stored in its own
 * field: first and second as plain numbers, third padded to two digits, fourth padded to four, as
 * in 3.1.02.0015. Rows with a zero fourth level act as groupings and rows with a nonzero fourth
 * level are analytic accounts. The level combo boxes cascade: picking a level reloads the options
 * for the level below it, and the new/existing radio buttons choose between joining a grouping and
 * opening a new one. The grid host calls InicializaNovo, AntesDeGravar and DepoisDeGravar around a
 * save, and every handler works on the current item of the shared View.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.ContaOperacional
{
	public partial class GridDetalheContaOperacional : IDetalheGrid
	{
		public UIElement PrimeiroCampo => this.primeiroNivelComboBox;
		public Enum PermissaoTela => Permissoes.Titanium_Cadastro_ContaOperacionalTL;
		public List<string> ErrosValidacao { get; set; }

		/// <summary>
		/// Static, so every instance shares it and each constructor replaces it. Handlers that fire
		/// before the first constructor finishes find it null.
		/// </summary>
		private static BindingListCollectionView View;

		public BindingListCollectionView ViewAtual => View;

		public Panel ContainerCampos => this.camposGrid;
		
		private TitaniumEntidades Contexto;

		/// <summary>
		/// The default view is taken after InitializeComponent, so events raised while the XAML
		/// loads still see the old or null View.
		/// </summary>
		public GridDetalheContaOperacional(TitaniumEntidades contexto)
		{
			DataContext = contexto.cash_conta_operacional;
			this.Contexto = contexto;
			ErrosValidacao = new List<string>();
			InitializeComponent();
			View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(DataContext);
		}

		/// <summary>
		/// For an existing record, locks the hierarchy controls, hides panels for levels the
		/// account lacks and shows its code. For a new record, the second and third level choices
		/// stay disabled until a first level is picked.
		/// </summary>
		private void GridDetalheContaOperacional_OnLoaded(object sender, RoutedEventArgs e)
		{
			if (!Login.UtilizaContabilidade)
			{
				this.contabilidadeStackPanel.Visibility = Visibility.Collapsed;
			}

			var contaAtual = View.CurrentItem as cash_conta_operacional;
			// First-level options are rows with a first level set and no second level.
			this.primeiroNivelComboBox.ItemsSource = new ItensContaOperacional(c => !c.nume_nivel_primeiro.EstaNuloOuZero() &&  c.nume_nivel_segundo.EstaNuloOuZero(), 1).ListaItens;

			if(contaAtual != null)
			{				
				// The lower combos list only children of the current account's own ancestors:
				// groupings of the same first level, then third-level groupings (fourth level 0)
				// of the same first and second.
				this.segundoNivelComboBox.ItemsSource = new ItensContaOperacional(p => (p.nume_nivel_primeiro == contaAtual.nume_nivel_primeiro )&& !p.nume_nivel_segundo.EstaNuloOuZero() && p.nume_nivel_terceiro.EstaNuloOuZero(), 2).ListaItens;
				this.terceiroNivelComboBox.ItemsSource = new ItensContaOperacional(p => p.nume_nivel_primeiro == contaAtual.nume_nivel_primeiro && p.nume_nivel_segundo == contaAtual.nume_nivel_segundo && !p.nume_nivel_terceiro.EstaNuloOuZero() && p.nume_nivel_quarto == 0, 3).ListaItens;
			}
			// The selection is saved before ItemsSource is replaced and restored afterwards.
			var centroCustoSelecionado = this.centroCustoComboBox.SelectedValue;
			this.centroCustoComboBox.ItemsSource = new CentroDeCustosItem(p => p.codi_centro_custo != 0, "Nenhum").ListaItens;
			this.centroCustoComboBox.SelectedValue = centroCustoSelecionado;


			// Editing an existing record. The hierarchy can't change, so the level combos and
			// radio buttons are disabled.
			if (!View.IsAddingNew)
			{
				this.primeiroNivelComboBox.IsEnabled = this.segundoNivelComboBox.IsEnabled = this.terceiroNivelComboBox.IsEnabled = this.novoTerceiroRadioButton.IsEnabled = this.existenteTerceiroRadioButton.IsEnabled = false;

				this.nomeSegundoTextBox.Visibility = this.nomeTerceiroTextBox.Visibility = Visibility.Collapsed;

				// Panels are hidden bottom-up. A first-level-only account hides both the first and
				// second panels, and a second-level account hides the second and third.
				if (((View.CurrentItem as cash_conta_operacional).nume_nivel_segundo.EstaNuloOuZero()))
				{
					this.primeiroNivelStackPanel.Visibility = Visibility.Collapsed;
					this.segundoNivelStackPanel.Visibility = Visibility.Collapsed;
				}

				if ((View.CurrentItem as cash_conta_operacional).nume_nivel_terceiro.EstaNuloOuZero())
				{
					this.segundoNivelStackPanel.Visibility = Visibility.Collapsed;
					this.terceiroNivelStackPanel.Visibility = Visibility.Collapsed;
				}

				if ((View.CurrentItem as cash_conta_operacional).nume_nivel_quarto == 0)
				{
					this.terceiroNivelStackPanel.Visibility = Visibility.Collapsed;
				}

				// The code label is built from the nonzero levels, for example levels 3, 1, 2 and
				// 15 give 3.1.02.0015.
				if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
				{
					this.codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
				}

				if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
				{
					this.codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
				}

				if (!contaAtual.nume_nivel_terceiro.EstaNuloOuZero())
				{
					this.codigoContaLabel.Content += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
				}

				if (contaAtual.nume_nivel_quarto != 0)
				{
					codigoContaLabel.Content += "." + contaAtual.nume_nivel_quarto.ToString().PadLeft(4, '0');
				}

				// A grouping has no analytic or fixed/variable data, so those panels are hidden
				// and the method stops here.
				if (contaAtual.nume_nivel_quarto == 0)
				{
					this.contaAnaliticaStackPanel.Visibility = this.TipoFixaVariavelStackPanel.Visibility = Visibility.Collapsed;
					return;
				}

				// Any value other than "F" shows as variable.
				this.TipoVariavelRadioButton.IsChecked = (contaAtual.tipo_fixa_variavel != "F");
				this.TipoFixaRadioButton.IsChecked = (contaAtual.tipo_fixa_variavel == "F");

				return;
			}
			// New record: default to variable. primeiroNivelComboBox_SelectionChanged enables the
			// second-level choice.
			this.existenteSegundoRadioButton.IsEnabled = this.novoSegundoRadioButton.IsEnabled = false;
			this.existenteTerceiroRadioButton.IsEnabled = this.novoTerceiroRadioButton.IsEnabled = false;
			TipoVariavelRadioButton.IsChecked = true;
		}

		/// <summary>
		/// Adds the new row through the view so it becomes CurrentItem and IsAddingNew holds until
		/// the save ends. The first level starts at 0 until the user picks one.
		/// </summary>
		public void InicializaNovo(object itemPrevio)
		{
			var novoRegistro = (cash_conta_operacional) View.AddNew();
			novoRegistro.nume_nivel_primeiro = 0;
			novoRegistro.codi_centro_custo_padrao = 0;
			novoRegistro.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
			novoRegistro.esta_inativo = false;
		}

		/// <summary>
		/// Refreshes the code label, sets the nature from the first-level text, numbers any new
		/// grouping, then rebuilds nume_codigo_extendido. It always returns true, so the save is
		/// never blocked here.
		/// </summary>
		public bool AntesDeGravar()
		{
			var item = View.CurrentItem as cash_conta_operacional;
			
			// Only the next assignment depends on this if. The checks after it always run and
			// append to whatever the label already holds.
			if(!item.nume_nivel_primeiro.EstaNuloOuZero())
					codigoContaLabel.Content = item.nume_nivel_primeiro;
				
				if (!item.nume_nivel_segundo.EstaNuloOuZero()) {
					codigoContaLabel.Content += "." + item.nume_nivel_segundo;
				}
				
				if (!item.nume_nivel_terceiro.EstaNuloOuZero() && item.nume_nivel_terceiro != -1)
				{
					codigoContaLabel.Content += "." + item.nume_nivel_terceiro.ToString().PadLeft(2, '0');
				}

				// A grouping gets an empty reduced code, and only analytic accounts show a fourth
				// segment.
				if (item.nume_nivel_quarto == 0)
				{
					item.nume_codigo_reduzido = "";
				}
				else
				{
					codigoContaLabel.Content += "." + item.nume_nivel_quarto.ToString().PadLeft(4, '0');
				}
				
			
			// Takes the text after the first '.' in the first-level combo, so that text must
			// contain a '.'.
			string PrimeiroNivelString = this.primeiroNivelComboBox.Text.Split('.')[1];

			// The checks run in this order and the first match wins, so a text containing both
			// ATIVO and CUSTO becomes "A". PL is matched on the raw uppercase text, and LIQ on the
			// text after TrataString.RemoveAcentos. If nothing matches, tipo_natureza_conta keeps
			// its old value.
			if (PrimeiroNivelString.ToUpper().Contains("ATIVO"))
			{
				item.tipo_natureza_conta = "A";
			}
			else if (PrimeiroNivelString.ToUpper().Contains("PASSIVO"))
			{
				item.tipo_natureza_conta = "P";
			}
			else if (PrimeiroNivelString.ToUpper().Contains("RECEITA"))
			{
				item.tipo_natureza_conta = "R";
			}
			else if (PrimeiroNivelString.ToUpper().Contains("CUSTO"))
			{
				item.tipo_natureza_conta = "C";
			}
			else if (PrimeiroNivelString.ToUpper().Contains("DESPESA") || PrimeiroNivelString.ToUpper().Contains("GASTO"))
			{
				item.tipo_natureza_conta = "D";
			}
			else if(PrimeiroNivelString.ToUpper().Contains("RESULTADO"))
			{
				item.tipo_natureza_conta = "T";
			}
			else if (PrimeiroNivelString.ToUpper().Contains("PL") || TrataString.RemoveAcentos(PrimeiroNivelString.ToUpper(), null).Contains("LIQ"))
			{
				item.tipo_natureza_conta = "L";
			}

			// A four-part label means TerceiroNivelComboBox_OnSourceUpdated already chose the
			// fourth level, so it is parsed back from the label.
			if (View.IsAddingNew)
				{
					var niveis = this.codigoContaLabel.Content.ToString().Split('.');
					if (niveis.Length == 4)
					{
						item.nume_nivel_quarto = short.Parse(niveis[3]);
					}
					else if (this.novoSegundoRadioButton.IsChecked.Value)
					{
						var grupoAtual = item;

						// New second level: the highest second level under the same first level
						// plus one, so siblings 1, 2 and 5 give 6. The filter runs in memory after
						// ToList, so it can call EstaNuloOuZero.
						var ultimoGrupo = Contexto.cash_conta_operacional.ToList()
							.Where(p => p.nume_nivel_primeiro == grupoAtual.nume_nivel_primeiro && !p.nume_nivel_segundo.EstaNuloOuZero() && p.nume_nivel_terceiro.EstaNuloOuZero())
							.Max(p => p.nume_nivel_segundo);

						// Max over nullable values returns null when nothing matches, and that
						// case becomes 0, so the first child gets 1.
						if (ultimoGrupo.EstaNuloOuZero())
						{
							ultimoGrupo = 0;
						}

						item.nume_nivel_segundo = (short?) (ultimoGrupo + 1);
						item.nume_codigo_extendido = grupoAtual.nume_nivel_primeiro + "." + item.nume_nivel_segundo;
					}
					else if (this.novoTerceiroRadioButton.IsChecked.Value)
					{
						var grupoAtual = item;
						// New third level: the highest third level among third-level groupings
						// (fourth level 0) of the same parents, plus one. For example, a max of 3
						// gives 4, written as "04".
						var ultimoGrupo = Contexto.cash_conta_operacional.ToList()
							.Where(p => p.nume_nivel_primeiro == grupoAtual.nume_nivel_primeiro && p.nume_nivel_segundo == grupoAtual.nume_nivel_segundo && !p.nume_nivel_terceiro.EstaNuloOuZero() && p.nume_nivel_quarto == 0)
							.Max(p => p.nume_nivel_terceiro);
						if (ultimoGrupo == null)
						{
							ultimoGrupo = 0;
						}

						item.nume_nivel_terceiro = (short?) (ultimoGrupo + 1);
						item.nume_codigo_extendido = grupoAtual.nume_nivel_primeiro + "." + grupoAtual.nume_nivel_segundo + "." + item.nume_nivel_terceiro.ToString().PadLeft(2, '0');
					}
				}

				// Rebuilds nume_codigo_extendido from all levels and overwrites the value set in
				// the branches above. The first level is always included, even when it is 0.
				var result = item.nume_nivel_primeiro.ToString();

				if(!item.nume_nivel_segundo.EstaNuloOuZero())
					result += "." + item.nume_nivel_segundo;

				if (!item.nume_nivel_terceiro.EstaNuloOuZero())
					result += "." + item.nume_nivel_terceiro.ToString().PadLeft(2, '0');

				if (item.nume_nivel_quarto != 0)
					result += "." + item.nume_nivel_quarto.ToString().PadLeft(4, '0');

				item.nume_codigo_extendido = result;
		
				return true;
		}

		public bool DepoisDeGravar(bool isInsercao, object item)
		{
			// A post-save Escape key press is simulated only when the saved row is a grouping.
			if (((View.CurrentItem as cash_conta_operacional).nume_nivel_quarto == 0))
			{
				MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Escape);
			}

			return true;
		}

		public bool AoCancelar()
		{
			return true;
		}

		/// <summary>
		/// When editing, the new/existing choices are disabled so the account can't move in the
		/// hierarchy.
		/// </summary>
		public bool AoAlterarOuIncluir()
		{
			if (!View.IsAddingNew)
			{
				this.novoSegundoRadioButton.IsEnabled = this.existenteSegundoRadioButton.IsEnabled = false;
				this.novoTerceiroRadioButton.IsEnabled = this.existenteTerceiroRadioButton.IsEnabled = false;
			}
			return true;
		}

		public void AlteracaoEncerrada() { }

		private void NovoSegundoRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			// This guards against Checked firing while InitializeComponent is still loading the
			// XAML, before the named controls are assigned.
			if (this.segundoNivelComboBox == null)
				return;
			this.segundoNivelComboBox.Visibility = this.terceiroNivelStackPanel.Visibility = this.contaAnaliticaStackPanel.Visibility = this.TipoFixaVariavelStackPanel.Visibility = Visibility.Collapsed;
			// A new second level is a grouping, so the third and fourth levels are cleared. This
			// happens only while adding.
			if (View.IsAddingNew)
			{
				var contaAtual = View.CurrentItem as cash_conta_operacional;
				contaAtual.nume_nivel_terceiro = null;
				contaAtual.nume_nivel_quarto = 0;
			}

			if (View.IsAddingNew)
			{
				this.tituloContaStackPanel.Visibility = Visibility.Collapsed;
			}

			this.nomeSegundoTextBox.Visibility = Visibility.Visible;
			this.nomeSegundoTextBox.Focus();
		}

		/// <summary>
		/// Shows the second-level combo and the analytic panels again, reversing
		/// NovoSegundoRadioButton_OnChecked.
		/// </summary>
		private void ExistenteSegundoRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			if (this.segundoNivelComboBox == null)
				return;
			this.nomeSegundoTextBox.Visibility = Visibility.Collapsed;
			this.segundoNivelComboBox.Visibility = this.contaAnaliticaStackPanel.Visibility = this.TipoFixaVariavelStackPanel.Visibility =Visibility.Visible;
			this.segundoNivelComboBox.IsEnabled = true;
		}

		private void NovoTerceiroRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			if (this.terceiroNivelComboBox == null)
				return;
			// Also hides novaContaStackPanel, which TerceiroNivelComboBox_OnSourceUpdated shows
			// once an existing third level is chosen.
			this.terceiroNivelComboBox.Visibility = this.contaAnaliticaStackPanel.Visibility = TipoFixaVariavelStackPanel.Visibility = this.novaContaStackPanel.Visibility = Visibility.Collapsed;

			if (View.IsAddingNew)
			{
				this.tituloContaStackPanel.Visibility = Visibility.Collapsed;
			}
			
			// Unlike the second-level handler, this clears the third and fourth levels even when
			// not adding. The label is reset to the first two levels, and AntesDeGravar later
			// assigns the new third level.
			var contaAtual = View.CurrentItem as cash_conta_operacional;

			contaAtual.nume_nivel_terceiro = null;
			contaAtual.nume_nivel_quarto = 0;
			
			if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
			{
				codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
			}

			if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
			{
				this.codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
			}
			
			this.nomeTerceiroTextBox.Visibility = Visibility.Visible;
			this.nomeTerceiroTextBox.Focus();
		}

		/// <summary>
		/// Shows the third-level combo, analytic panels and title panel, reversing
		/// NovoTerceiroRadioButton_OnChecked.
		/// </summary>
		private void existenteTerceiroRadioButton_Checked(object sender, RoutedEventArgs e)
		{
			if (this.terceiroNivelComboBox == null)
				return;
			this.nomeTerceiroTextBox.Visibility = Visibility.Collapsed;
			this.tituloContaStackPanel.Visibility = this.terceiroNivelComboBox.Visibility = this.contaAnaliticaStackPanel.Visibility = this.TipoFixaVariavelStackPanel.Visibility = Visibility.Visible;
		}

		private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
		{
			// Opens the cost-centre list as a modal popup, set up to write its result into
			// centroCustoComboBox as CentroDeCustosItem entries.
			var listaCentroDeCustos = new ListaCentroDeCustos
										  {
											  ListaBaseTela =
											  {
												  AbertaComoPopup = true,
												  ComboBoxRetornoPesquisa = this.centroCustoComboBox,
												  TipoComboBoxItem = typeof(CentroDeCustosItem)
											  }
										  };
			new Popup(listaCentroDeCustos, Window.GetWindow(this)).ShowDialog();
		}

		private void primeiroNivelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// View is still null if this fires during the first InitializeComponent. The cascade
			// only runs while adding a record.
			if(View == null)
				return;
			if (!View.IsAddingNew)
				return;
			var contaAtual = View.CurrentItem as cash_conta_operacional;

			if (contaAtual == null || this.primeiroNivelComboBox.SelectedValue == null)
				return;
			
			// If the value doesn't parse, TryParse leaves 0, which matches no first level.
			short.TryParse(this.primeiroNivelComboBox.SelectedValue.ToString(), out var codigoPrimeiroNivel) ;
			// A new first level makes the old lower levels and reduced code invalid, so they are
			// cleared.
			contaAtual.nume_nivel_segundo = null;
			contaAtual.nume_nivel_terceiro = null;
			contaAtual.nume_nivel_quarto = 0;
			contaAtual.nume_codigo_reduzido = null;

			this.segundoNivelComboBox.ItemsSource = new ItensContaOperacional(p => (p.nume_nivel_primeiro == codigoPrimeiroNivel) && !p.nume_nivel_segundo.EstaNuloOuZero() && p.nume_nivel_terceiro.EstaNuloOuZero(), 2).ListaItens;

			// With no existing groupings under this first level, only "new second level" makes
			// sense, so it is checked and "existing" is disabled. Otherwise "existing" is the
			// default.
			if (this.segundoNivelComboBox.Items.Count == 0)
			{
				novoSegundoRadioButton.IsChecked = true;
				existenteSegundoRadioButton.IsEnabled = false;
				segundoNivelComboBox.Visibility = Visibility.Collapsed;
				nomeSegundoTextBox.Visibility = Visibility.Visible;
			}
			else
			{
				this.novoSegundoRadioButton.IsEnabled = true;
				this.existenteSegundoRadioButton.IsEnabled = true;
				this.existenteSegundoRadioButton.IsChecked = true;
				this.segundoNivelComboBox.Visibility = Visibility.Visible;
				nomeSegundoTextBox.Visibility = Visibility.Collapsed;
			}
			
			// The label is rebuilt from the item. The third and fourth levels were just cleared,
			// so at most two segments appear unless the binding has not yet written them.
			if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
					codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;
				
				if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero()) {
					codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
				}
				
				if (!contaAtual.nume_nivel_terceiro.EstaNuloOuZero() && contaAtual.nume_nivel_terceiro != -1)
				{
					codigoContaLabel.Content += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
				}

				if (contaAtual.nume_nivel_quarto != 0)
				{
					codigoContaLabel.Content += "." + contaAtual.nume_nivel_quarto.ToString().PadLeft(4, '0');
				}
		}

		/// <summary>
		/// SourceUpdated fires after the binding writes the selection to the item, so the filter
		/// below reads the new second level from contaAtual.
		/// </summary>
		private void SegundoNivelComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
		{
			if (View == null)
				return;
			if (!View.IsAddingNew)
				return;
			var contaAtual = View.CurrentItem as cash_conta_operacional;
			
			if (contaAtual == null || this.segundoNivelComboBox.SelectedValue == null)
				return;

			short.TryParse(this.segundoNivelComboBox.SelectedValue.ToString(), out var codigoSegundoNivel);

			this.terceiroNivelComboBox.ItemsSource = new ItensContaOperacional(p => (p.nume_nivel_primeiro == contaAtual.nume_nivel_primeiro) && (p.nume_nivel_segundo == contaAtual.nume_nivel_segundo) && !p.nume_nivel_terceiro.EstaNuloOuZero() && p.nume_nivel_quarto == 0, 3).ListaItens;

			// Mirrors the second-level logic: with no third-level groupings, "new third level" is
			// forced.
			if (this.terceiroNivelComboBox.Items.Count == 0)
			{
				novoTerceiroRadioButton.IsChecked = true;
				existenteTerceiroRadioButton.IsEnabled = false;
				terceiroNivelComboBox.Visibility = Visibility.Collapsed;
				nomeTerceiroTextBox.Visibility = Visibility.Visible;
			}
			else
			{
				this.novoTerceiroRadioButton.IsEnabled = true;
				this.existenteTerceiroRadioButton.IsEnabled = true;
				this.existenteTerceiroRadioButton.IsChecked = true;
				this.terceiroNivelComboBox.Visibility = Visibility.Visible;
				nomeTerceiroTextBox.Visibility = Visibility.Collapsed;
			}
			
			if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
				codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;

			if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
			{
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
			}
				
			if (!contaAtual.nume_nivel_terceiro.EstaNuloOuZero() && contaAtual.nume_nivel_terceiro != -1)
			{
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
			}

			if (contaAtual.nume_nivel_quarto != 0)
			{
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_quarto.ToString().PadLeft(4, '0');
			}
				
		}

		/// <summary>
		/// Choosing an existing third-level grouping makes the record an analytic account: this
		/// picks its fourth level and its reduced code.
		/// </summary>
		private void TerceiroNivelComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
		{
			if (View == null)
				return;
			if (!View.IsAddingNew)
				return;
			var contaAtual = View.CurrentItem as cash_conta_operacional;
			if (contaAtual == null)
				return;

			if (this.terceiroNivelComboBox.SelectedValue == null)
			{
				return;
			}

			this.novaContaStackPanel.Visibility = Visibility.Visible;

			// The third-level grouping row has fourth level 0 and matches this filter, so the max
			// is at least 0. Existing 0, 1 and 2 give 3, shown as .0003.
			var ultimaConta = Contexto.cash_conta_operacional.Where(p =>
				p.nume_nivel_primeiro == contaAtual.nume_nivel_primeiro &&
				p.nume_nivel_segundo == contaAtual.nume_nivel_segundo &&
				p.nume_nivel_terceiro == contaAtual.nume_nivel_terceiro)
			  .Max(p => p.nume_nivel_quarto);
			  
		
			if (!contaAtual.nume_nivel_primeiro.EstaNuloOuZero())
				codigoContaLabel.Content = contaAtual.nume_nivel_primeiro;

			if (!contaAtual.nume_nivel_segundo.EstaNuloOuZero())
			{
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_segundo;
			}

			if (View.IsAddingNew)
			{
				// contaAtual.nume_nivel_terceiro is padded to two digits and the next fourth level
				// to four.
				codigoContaLabel.Content += "." + contaAtual.nume_nivel_terceiro.ToString().PadLeft(2, '0');
				codigoContaLabel.Content += "." + (ultimaConta+1).ToString().PadLeft(4, '0');
				contaAtual.nume_nivel_quarto = (short)(ultimaConta+1);
				
			}

			if (View.IsAddingNew)
			{
				// The reduced code is the largest numeric reduced code across every row in
				// Contexto.cash_conta_operacional, plus one. Values that don't parse count as 0,
				// so "7", "12" and "X" give "13".
				var contasAnaliticasConta =
					Contexto.cash_conta_operacional.Where(p => !string.IsNullOrEmpty(p.nume_codigo_reduzido)).ToList();
				int atual = 0, maior = 0;
				foreach (var conta in contasAnaliticasConta)
				{
					int.TryParse(conta.nume_codigo_reduzido, out atual);
					if (maior < atual)
					{
						maior = atual;
					}
				}

				contaAtual.nume_codigo_reduzido = (maior + 1).ToString();
			}
		}

		/// <summary>
		/// The fixed/variable choice is stored as a one-letter code: "F" here, "V" in the variable
		/// handler.
		/// </summary>
		private void TipoFixaRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			(View.CurrentItem as cash_conta_operacional).tipo_fixa_variavel = "F";
		}

		private void TipoVariavelRadioButton_OnChecked(object sender, RoutedEventArgs e)
		{
			(View.CurrentItem as cash_conta_operacional).tipo_fixa_variavel = "V";
		}
	}
}
