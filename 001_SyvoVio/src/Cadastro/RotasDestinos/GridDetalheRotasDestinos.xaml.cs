/*
 * Drives the detail form for editing route records through the IDetalheGrid contract. The second
 * constructor binds the form to the context's route set, adopts the list view held by
 * DetalheRotasDestinos, and fills the municipality combo box. InicializaNovo adds a record to that
 * view, gives it the lowest free route number and a default municipality. AntesDeGravar blocks
 * saving when another route already uses the same number.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;

#endregion

namespace SyvoVio.Cadastro.RotasDestinos
{
    /// <summary>
    ///     Interação lógica para GridDetalheRotasDestinos.xaml
    /// </summary>
    public partial class GridDetalheRotasDestinos : IDetalheGrid
    {
        /// <summary>
        /// Static, so every instance works on the same view, taken from DetalheRotasDestinos.View
        /// in the constructor.
        /// </summary>
        private static BindingListCollectionView View;
        private readonly SyvoVioEntidades Contexto;

        public GridDetalheRotasDestinos()
        {
            InitializeComponent();
        }

        public GridDetalheRotasDestinos(SyvoVioEntidades contexto)
        {
            DataContext = contexto.syvovio_rota;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = DetalheRotasDestinos.View;
            // Calls the handler directly so the municipality list is loaded before the user leaves
            // the name field.
            nomeRotaTextBox_LostFocus(null, null);
        }

        #region IDetalheGrid Membros

        public Enum PermissaoTela => Permissoes.SyvoVio_Cadastro_RotasDestinosTL;

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo => nomeRotaTextBox;
        public BindingListCollectionView ViewAtual => View;

        public Panel ContainerCampos => camposGrid;

        public void InicializaNovo(object itemPrevio)
        {
            var RotaNova = (syvovio_rota) View.AddNew();
            RotaNova.codi_empresa = 1;
            // Walks the ordered route numbers until the first gap. For 1, 2, 4 it stops at 4 with
            // 2 held, giving 3. With no gap it gives the highest number plus one, and with no
            // routes it gives 1.
            short numeroRota = 0;

            foreach (var Rota in Contexto.syvovio_rota.OrderBy(p => p.nume_rota))
            {
                if (Convert.ToInt32(Rota.nume_rota) - numeroRota > 1)
                {
                    break;
                }
                numeroRota = Rota.nume_rota.GetValueOrDefault();
            }

            numeroRota++;

            RotaNova.nume_rota = numeroRota;

            try
            {
                // Uses the municipality that appears most often among existing routes. On an empty
                // table First throws, and the catch uses the registered company's municipality
                // instead.
                RotaNova.codi_municipio = new SyvoVioEntidades(Login.ConexaoStringSyvoVio).syvovio_rota.ToList().GroupBy(p => p.codi_municipio).OrderByDescending(p => p.Count()).Select(p => p.Key).First();
            }
            catch
            {
                if (Login.EmpresaRegistrada.codi_municipio != null) RotaNova.codi_municipio = Login.EmpresaRegistrada.codi_municipio.Value;
            }

            PrimeiroCampo.IsVisibleChanged += (sender, args) => { PrimeiroCampo.Focus(); };
        }

        public bool AntesDeGravar()
        {
            // Rows with the same codi_rota are excluded, so saving an edit of an existing route
            // does not count as a clash with itself.
            short? numeroRotaAtual = (View.CurrentItem as syvovio_rota).nume_rota;
            short codigoRotaAtual = (View.CurrentItem as syvovio_rota).codi_rota;

            if (Contexto.syvovio_rota.Any(p => p.nume_rota == numeroRotaAtual && p.codi_rota != codigoRotaAtual))
            {
                MensagemAlerta.Exibe("Este CÓDIGO de Rota já foi cadastrado.");
                numeroRotaTextBox.Focus();
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Returning true lets the save, cancel or edit go ahead with no extra work.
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

        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var UF = "MT";
            // The state is fixed to "MT". The popup opens only if that code is in the state list.
            if (UF == null || new UfItem().ListaItens.All(p => p.texto != UF)) return;
            Popup PopupMunicipio = new Popup(new ListaMunicipios(UF)
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = municipioComboBox,
                    TipoComboBoxItem = typeof(MunicipiosItem)
                }
            }, Window.GetWindow(this));
            PopupMunicipio.ShowDialog();
        }

        private void nomeRotaTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var UF = "MT";

            var municipioSelecionado = municipioComboBox.SelectedValue;

            // Replacing ItemsSource can drop the current selection, so the value saved above is
            // put back.
            municipioComboBox.ItemsSource = new MunicipiosItem(UF).ListaItens;

            municipioComboBox.SelectedValue = municipioSelecionado;
        }
    }
}
