using System;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Moldura das telas de detalhe (cadastro): título, a grade de campos (um IDetalheGrid dentro
    /// de GridDetalheDados) e as ações Alterar (F2), Gravar (F9) e Cancelar/Fechar (Esc). Conduz a
    /// inclusão, a alteração e a gravação no contexto recebido em inicializaBanco, chamando o
    /// IDetalheGrid em cada passo. Cancelar uma inclusão fecha a tela.
    /// </summary>
    public partial class DetalheBase : UserControl
    {
        private ObjectContext Contexto;
        private BindingListCollectionView View;
        private bool gravou;

        public bool EstaEditando { get; set; }
        public bool EstaInserindo { get; set; }

        /// <summary>
        /// Avisa o usuário depois de cada gravação.
        /// </summary>
        public bool NotificaGravacaoSucesso = true;

        /// <summary>
        /// Continua em edição depois de gravar (ex.: lançamentos em sequência), em vez de voltar à
        /// visualização do item gravado.
        /// </summary>
        public bool FicaAbertoAposGravacao;

        public string Titulo
        {
            get { return labelTitulo.Content as string; }
            set { labelTitulo.Content = value; }
        }

        private IDetalheGrid Detalhe
        {
            get { return TreeHelper.FindChildren<DependencyObject>(GridDetalheDados).OfType<IDetalheGrid>().First(); }
        }

        public DetalheBase()
        {
            InitializeComponent();
        }

        public void inicializaBanco(ObjectContext contexto, BindingListCollectionView view)
        {
            Contexto = contexto;
            View = view;
        }

        /// <summary>
        /// Abre para inclusão: o IDetalheGrid cria o item novo em InicializaNovo.
        /// </summary>
        public void iniciaInsercao(object itemPrevio = null)
        {
            EstaInserindo = true;
            DefineEdicao(true);
            Detalhe.InicializaNovo(itemPrevio);
            Detalhe.AoAlterarOuIncluir();
            Detalhe.PrimeiroCampo?.Focus();
        }

        /// <summary>
        /// Abre o item somente para leitura; Alterar passa à edição.
        /// </summary>
        public void iniciaVisualizacao(object item)
        {
            View.MoveCurrentTo(item);
            EstaInserindo = false;
            DefineEdicao(false);
        }

        public void AdicionaSubTituloCabecalho(string subTitulo, System.Windows.Media.Brush fundo = null, System.Windows.Media.Brush frente = null, double tamanhoFonte = 16)
        {
            CabecalhoStackPanel.Children.Add(new Label { Content = subTitulo, FontSize = tamanhoFonte, FontWeight = FontWeights.SemiBold, Background = fundo ?? System.Windows.Media.Brushes.Transparent, Foreground = frente ?? System.Windows.Media.Brushes.DimGray, VerticalAlignment = VerticalAlignment.Center });
        }

        private void alterarButton_Click(object sender, RoutedEventArgs e)
        {
            if (EstaEditando || View.CurrentItem == null) return;
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Detalhe.PermissaoTela, TipoPermissao.Alterar, Window.GetWindow(this), false, true)) return;

            DefineEdicao(true);
            if (!Detalhe.AoAlterarOuIncluir())
            {
                DefineEdicao(false);
                return;
            }
            Detalhe.PrimeiroCampo?.Focus();
        }

        private void gravarButton_Click(object sender, RoutedEventArgs e)
        {
            if (!EstaEditando) return;
            // Taking the focus pushes the field being typed into its binding.
            gravarButton.Focus();

            // Hidden controls are not checked. A combo is only checked: its ModificaBordas would pick the first item
            // of a combo left empty.
            foreach (var controle in TreeHelper.FindChildren<DependencyObject>(Detalhe.ContainerCampos).OfType<IControleValrazo>()
                         .Where(p => (p as UIElement)?.IsVisible != false))
            {
                if (controle is ComboBox combo) combo.verificaValidade(null, null);
                else controle.ModificaBordas(controle, null);
                if (controle.getValid()) continue;
                MensagemAlerta.Exibe(string.IsNullOrEmpty(controle.getMensagemErro()) ? Login.UsuarioRegistrado.nome_usuario + ", o campo destacado não foi preenchido corretamente." : controle.getMensagemErro(), CorFundo.VERMELHO);
                (controle as UIElement)?.Focus();
                return;
            }
            if (Detalhe.ErrosValidacao != null && Detalhe.ErrosValidacao.Count > 0)
            {
                MensagemAlerta.Exibe(string.Join("\n", Detalhe.ErrosValidacao), CorFundo.VERMELHO);
                return;
            }
            if (!Detalhe.AntesDeGravar()) return;

            var item = View.IsAddingNew ? View.CurrentAddItem : View.CurrentItem;
            try
            {
                if (View.IsAddingNew) View.CommitNew();
                if (View.IsEditingItem) View.CommitEdit();
                Contexto.SaveChanges();
                // Store-generated values (codes, defaults) are read back for DepoisDeGravar.
                Contexto.Refresh(RefreshMode.StoreWins, item);
            }
            catch (Exception ex)
            {
                ExcecaoValrazo.mostrarMensagem("Não foi possível gravar o registro.", null, ex);
                return;
            }

            gravou = true;
            var insercao = EstaInserindo;
            // DepoisDeGravar may start a new record at once by setting EstaInserindo again.
            EstaInserindo = false;
            var concluido = Detalhe.DepoisDeGravar(insercao, item);

            if (NotificaGravacaoSucesso)
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", registro gravado com sucesso.", CorFundo.VERDE);

            // A false from DepoisDeGravar keeps the edit open, so Gravar can run it again. The
            // window stays open after saving; Esc or Fechar closes it (some grids send Esc).
            if (!concluido || EstaInserindo || FicaAbertoAposGravacao) return;
            DefineEdicao(false);
            Detalhe.AlteracaoEncerrada();
            alterarButton.Focus();
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            if (!EstaEditando)
            {
                Fecha();
                return;
            }
            if (!Detalhe.AoCancelar()) return;

            DescartaAlteracoes();
            DefineEdicao(false);
            Detalhe.AlteracaoEncerrada();
            if (EstaInserindo)
            {
                EstaInserindo = false;
                Fecha();
                return;
            }
            alterarButton.Focus();
        }

        private void DetalheBase_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var botao = e.Key == Key.Escape ? cancelarButton : e.Key == Key.F2 ? alterarButton : e.Key == Key.F9 ? gravarButton : null;
            if (botao == null || botao.Visibility != Visibility.Visible) return;
            e.Handled = true;
            botao.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, botao));
        }

        private void DetalheBase_OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Closing the window while editing drops the changes, so they do not reach the
            // context's next SaveChanges.
            if (EstaEditando && Contexto != null) DescartaAlteracoes();
        }

        /// <summary>
        /// Campos editáveis (ou não) e os botões de cada modo.
        /// </summary>
        private void DefineEdicao(bool editando)
        {
            EstaEditando = editando;
            foreach (var controle in TreeHelper.FindChildren<DependencyObject>(Detalhe.ContainerCampos).OfType<IControleValrazo>())
                controle.defineEditavel(editando);

            alterarButton.Visibility = editando ? Visibility.Collapsed : Visibility.Visible;
            gravarButton.Visibility = editando ? Visibility.Visible : Visibility.Collapsed;
            cancelarButton.Titulo = editando ? "Cancelar" : "Fechar";
        }

        /// <summary>
        /// Desfaz no contexto o que a edição mudou: itens novos saem, alterados e excluídos voltam
        /// ao que está no banco.
        /// </summary>
        private void DescartaAlteracoes()
        {
            if (View.IsAddingNew) View.CancelNew();
            if (View.IsEditingItem && View.CanCancelEdit) View.CancelEdit();

            foreach (var entrada in Contexto.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted)
                         .Where(p => !p.IsRelationship && p.Entity != null).ToList())
            {
                if (entrada.State == EntityState.Added)
                {
                    Contexto.Detach(entrada.Entity);
                    continue;
                }
                if (entrada.State == EntityState.Deleted) entrada.ChangeState(EntityState.Modified);
                Contexto.Refresh(RefreshMode.StoreWins, entrada.Entity);
            }
        }

        /// <summary>
        /// Fecha a janela pela ListaBase que a abriu (na janela dona), que então se atualiza se
        /// algo foi gravado; sem lista, só fecha a janela.
        /// </summary>
        private void Fecha()
        {
            var janela = Window.GetWindow(this);
            var lista = janela?.Owner == null ? null : TreeHelper.FindChildren<ListaBase>(janela.Owner).FirstOrDefault();
            if (lista == null)
            {
                janela?.Close();
                return;
            }
            if (gravou) lista.ForcaAtualizacaoLista = true;
            lista.Detalhe_TelaDetalheFechada(this, null);
        }
    }
}
