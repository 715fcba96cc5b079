using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using SyvoVio;
using Titanium.Controles;

namespace SyvoVio.Movimento.ReajusteTabelaDePrecos
{
    /// <summary>
    /// Lógica interna para GridDetalheReajusteTabelaDePrecos.xaml
    /// </summary>
    public partial class GridDetalheReajusteTabelaDePrecos : System.Windows.Controls.UserControl, Titanium.Controles.IDetalheGrid
    {
        #region IDetalheGrid Members

        public Enum PermissaoTela
        {
            get { return Permissoes.SyvoVio_Movimento_ReajusteDaTabelaDePrecosTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo { get { return nomeMotivoTextBox; } }

        private static System.Windows.Data.BindingListCollectionView View;

        public System.Windows.Data.BindingListCollectionView ViewAtual { get { return View; } }

        public System.Windows.Controls.Panel ContainerCampos { get { return camposGrid; } }

        private SyvoVioEntidades Contexto;

        #endregion

        #region Construtor(es)

        public GridDetalheReajusteTabelaDePrecos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Recebe o Contexto do EntityFramework de dados contendo os reajustes da tabela de preços
        /// </summary>
        /// <param name="contexto"></param>
        public GridDetalheReajusteTabelaDePrecos(SyvoVioEntidades contexto)
        {
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // the adjustment set as soon as they are created.
            this.DataContext = contexto.syvovio_reajuste_tabela;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            // View is static, so every instance of this panel shares the view assigned by the most
            // recent constructor call, and AddNew and CurrentItem act on that view.
            View = DetalheReajusteTabelaDePrecos.View;
        }

        #endregion

        #region Eventos dos controles

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region Implementação dos métodos da IDetalheGrid

        /// <summary>
        /// Deve inicializar os componentes editáveis do item informado.
        /// Se itemPrevio for nulo, indica que é um registro novo e deve inicializar todos os componentes com seus valores padrão.
        /// Se não, deve inicializar os componentes contendo os valores por padrão com os valores do item, já que é uma alteração
        /// </summary>
        /// <param name="itemPrevio">O item que contém os valores pré-existentes</param>
        public void InicializaNovo(object itemPrevio)
        {
            syvovio_reajuste_tabela registroCorrente = View.AddNew() as syvovio_reajuste_tabela;
            // The company code is fixed at 1, and the user is taken from the logged-in session.
            registroCorrente.codi_empresa = 1;
            registroCorrente.codi_usuario = Titanium.Login.UsuarioRegistrado.codi_usuario;
            registroCorrente.data_reajuste = DateTime.Today;
            // The time carries whole seconds only, with no fraction.
            registroCorrente.hora_reajuste = Titanium.Utilitarios.GerenciadorTempo.HoraAtual();

            // A fresh handler is attached on every call. It gives the reason field focus whenever
            // its visibility changes.
            PrimeiroCampo.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler((sender, args) => 
                     {
                         PrimeiroCampo.Focus();
                     });
        }

        /// <summary>
        /// Valida os percentuais e aplica o reajuste em lote às rotas, guardando os valores anteriores
        /// </summary>
        /// <returns></returns>
        public bool AntesDeGravar()
        {
            // The percentages are read from the record currently shown in the shared view.
            syvovio_reajuste_tabela registroCorrente = View.CurrentItem as syvovio_reajuste_tabela;
            decimal percAcrescimo = registroCorrente.perc_acrescimo;
            decimal percReducao = registroCorrente.perc_reducao;

            // Saving is refused only when the two percentages add up to zero, which is the case
            // when both are left at zero. Focus is sent to the increase field.
            if (percAcrescimo + percReducao == 0)
            {
                MensagemAlerta.Exibe("Hum... Faltou informar o % de Acréscimo ou % de Redução !");
                percentualAcrescimoTextBox.Focus();
                return false;
            }

            // Every route in the table is loaded and changed here, not only some of them. Each
            // route's backup row is filled before its fares are touched, so it holds the
            // pre-adjustment values and is saved together with this adjustment record.
            foreach (syvovio_rota rota in Contexto.syvovio_rota.ToList())
            {
                syvovio_reajuste_tabela_backup backup = new syvovio_reajuste_tabela_backup();
                backup.codi_rota = rota.codi_rota;
                backup.valo_bandeira_1 = rota.valo_bandeira_1;
                backup.valo_bandeira_2 = rota.valo_bandeira_2;
                registroCorrente.syvovio_reajuste_tabela_backup.Add(backup);

                if (percAcrescimo > 0)
                {
                    // Each positive percentage is applied in turn and the result is rounded to
                    // whole units. Math.Round on a decimal rounds halves to the even neighbour by
                    // default: 1000 at 10% gives 1100, 25 at 10% gives 27.5 and rounds to 28, and
                    // 26.5 would round to 26.
                    rota.valo_bandeira_1 = Math.Round(rota.valo_bandeira_1 * (1 + percAcrescimo / 100), 0);
                    rota.valo_bandeira_2 = Math.Round(rota.valo_bandeira_2 * (1 + percAcrescimo / 100), 0);
                }

                if (percReducao > 0)
                {
                    rota.valo_bandeira_1 = Math.Round(rota.valo_bandeira_1 * (1 - percReducao / 100), 0);
                    rota.valo_bandeira_2 = Math.Round(rota.valo_bandeira_2 * (1 - percReducao / 100), 0);
                }
            }

            return true;
        }

        /// <summary>
        /// Chamado logo após uma gravação ter sido executada com sucesso
        /// </summary>
        /// <param name="isInsercao">Se a gravação foi uma inserção ou não (alteração)</param>
        /// <param name="item">O item que foi inserido no banco de dados</param>
        public bool DepoisDeGravar(bool isInsercao, Object item)
        {
            return true;
        }

        /// <summary>
        /// Evento chamado após usuário clicar em "Cancelar" (antes do cancelamento).
        /// </summary>
        /// <returns>True para prosseguir com o cancelamento, False para o cancelamento</returns>
        public bool AoCancelar()
        {
            return true;
        }

        /// <summary>
        /// Evento chamado após usuário clicar em "Novo/Alterar"
        /// </summary>
        /// <returns>True para indicar que foram executadas todas as rotinas necessárias e libera a interface para a edição, False para impedir</returns>
        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        /// <summary>
        /// Chamado logo após o TelaGrid ter colocado a interface em nível de apenas visualização.
        /// </summary>
        public void AlteracaoEncerrada()
        {
        }

        #endregion

        private void percentualAcrescimoTextBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // A positive increase makes the reduction field unfocusable, and the simulated Tab key
            // press then moves focus past it. With no increase, the reduction field becomes
            // reachable again and receives focus.
            if ((View.CurrentItem as syvovio_reajuste_tabela).perc_acrescimo > 0)
            {
                percentualReducaooTextBox.Focusable = false;
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            }
            else
            {
                percentualReducaooTextBox.Focusable = true;
                percentualReducaooTextBox.Focus();
            }
        }

        private void percentualReducaoTextBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // The same rule applies in the other direction: a positive reduction takes the
            // increase field out of the focus order.
            if ((View.CurrentItem as syvovio_reajuste_tabela).perc_reducao > 0)
            {
                percentualAcrescimoTextBox.Focusable = false;
            }
            else
            {
                percentualAcrescimoTextBox.Focusable = true;
            }
        }
    }
}
