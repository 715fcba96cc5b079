/*
 * Provides the edit panel for `syvovio_vigencia_bandeira2` records through `IDetalheGrid`. The
 * constructor binds to the context's set and takes a shared collection view from
 * `DetalheVigenciaDaBandeira2`. `InicializaNovo` adds a new item with defaults through that view.
 * `AntesDeGravar` blocks saving when the period ends before it starts or overlaps a non-cancelled
 * record. The remaining hooks always let the operation proceed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using static Titanium.Login;

namespace SyvoVio.Movimento.VigenciaDaBandeira2
{
    /// <summary>
    /// Interação lógica para VigenciaDaBandeira2.xaml
    /// </summary>
    public partial class GridDetalheVigenciaDaBandeira2 : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela { get { return Permissoes.SyvoVio_Movimento_Vigencia_Bandeira_2TL; } }

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo { get { return this.nomeMotivoTextBox; } }

        public BindingListCollectionView ViewAtual { get { return View; } }

        public Panel ContainerCampos { get { return this.camposGrid; } }

        #region Construtores e Eventos

        /// <summary>
        /// Static, so every instance shares it, and each constructor with a context overwrites it
        /// with `DetalheVigenciaDaBandeira2.View`.
        /// </summary>
        static BindingListCollectionView View;

        /// <summary>
        /// Leaves `Contexto` and `ErrosValidacao` null, and `View` keeps whatever an earlier
        /// construction set.
        /// </summary>
        public GridDetalheVigenciaDaBandeira2()
        {
        	this.InitializeComponent();
        }

		SyvoVioEntidades Contexto;

        public GridDetalheVigenciaDaBandeira2(SyvoVioEntidades contexto)
        {
            DataContext = contexto.syvovio_vigencia_bandeira2;
            Contexto = contexto;

            InitializeComponent();

            ErrosValidacao = new List<string>();

            View = DetalheVigenciaDaBandeira2.View;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region IDetalheGrid

        public void InicializaNovo(object itemPrevio)
        {
            // `AddNew` appends the item to the view and makes it current, which is the item the
            // defaults below and `AntesDeGravar` work on.
            var novaVigencia = (syvovio_vigencia_bandeira2)View.AddNew();

            novaVigencia.codi_empresa = 1;
            novaVigencia.codi_usuario = UsuarioRegistrado.codi_usuario;
            novaVigencia.data_inicio = DateTime.Today;
            // Whole seconds only, giving for example 14:05:09 instead of 14:05:09.734.
            novaVigencia.hora_inicio = Titanium.Utilitarios.GerenciadorTempo.HoraAtual();

            // Focus waits until the first field becomes visible, because a hidden WPF element
            // cannot take focus.
            this.PrimeiroCampo.IsVisibleChanged += delegate { this.PrimeiroCampo.Focus(); };
        }

        public bool AntesDeGravar()
        {

            var vigencia = View.CurrentItem as syvovio_vigencia_bandeira2;

			// Joins the date part of `data_inicio` with the time-of-day `hora_inicio`, so day 10
			// with 14:05:09 gives day 10 at 14:05:09. All four date and time values must be set,
			// since `.Value` throws `InvalidOperationException` on null.
			var dataInicio = new DateTime(vigencia.data_inicio.Value.Year,vigencia.data_inicio.Value.Month, vigencia.data_inicio.Value.Day, 
			vigencia.hora_inicio.Value.Hours,vigencia.hora_inicio.Value.Minutes, vigencia.hora_inicio.Value.Seconds);
			
			var dataTermino = new DateTime(vigencia.data_termino.Value.Year, vigencia.data_termino.Value.Month, vigencia.data_termino.Value.Day,
			vigencia.hora_termino.Value.Hours, vigencia.hora_termino.Value.Minutes, vigencia.hora_termino.Value.Seconds);

			// A start equal to the end passes.
			if (dataTermino < dataInicio) {
			
				MensagemAlerta.Exibe("Opa ! Data/Hora de Término INVÁLIDA.");
				horaFimTextBox.Focus();
				return false;
			}

			// `ToList` reads all non-cancelled records up front, and each one is compared against
			// the current period.
			foreach (var vigenciaAnterior in Contexto.syvovio_vigencia_bandeira2.Where(p => !p.stat_cancelado).ToList()) {
				
				var dataInicioAnterior = new DateTime(vigenciaAnterior.data_inicio.Value.Year,vigenciaAnterior.data_inicio.Value.Month, vigenciaAnterior.data_inicio.Value.Day,
				vigenciaAnterior.hora_inicio.Value.Hours,vigenciaAnterior.hora_inicio.Value.Minutes, vigenciaAnterior.hora_inicio.Value.Seconds);
			
				var dataTerminoAnterior = new DateTime(vigenciaAnterior.data_termino.Value.Year, vigenciaAnterior.data_termino.Value.Month, vigenciaAnterior.data_termino.Value.Day,
				vigenciaAnterior.hora_termino.Value.Hours, vigenciaAnterior.hora_termino.Value.Minutes, vigenciaAnterior.hora_termino.Value.Seconds);
			
				// Catches an existing period that starts inside the new one. The id check keeps a
				// record being edited from clashing with itself.
				if (dataInicio <= dataInicioAnterior && dataTermino >= dataInicioAnterior && vigencia.codi_vigencia_bandeira2 != vigenciaAnterior.codi_vigencia_bandeira2) {
					MensagemAlerta.Exibe("Opa ! O período informado conflita com uma Vigência cadastrada anteriormente.");
					this.dataInicioTextBox.Focus();
					return false;			
				}	
				
				// Catches a new start that falls inside an existing period, ends included. For
				// example, an existing 08:00–10:00 and a new 10:00–12:00 on the same day are
				// rejected, since 10:00 is within 08:00–10:00.
				if (dataInicio >= dataInicioAnterior && dataInicio <= dataTerminoAnterior && vigencia.codi_vigencia_bandeira2 != vigenciaAnterior.codi_vigencia_bandeira2) {
					MensagemAlerta.Exibe("Opa ! O período informado conflita com uma Vigência cadastrada anteriormente.");
					this.dataInicioTextBox.Focus();
					return false;			
				}

                
			}


            return true; // pode gravar
        }

        /// <summary>
        /// Returning true lets the caller continue after saving. Nothing else runs here.
        /// </summary>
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

        #endregion
    }
}
