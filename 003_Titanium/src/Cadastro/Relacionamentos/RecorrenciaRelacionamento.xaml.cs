/*
 * A window that lists the licensed software rows (sistema_licenca_software) for one relacionamento
 * and edits them in place through a shared Entity Framework context. The grid is bound to a live
 * query filtered by codi_relacionamento. Deletions and cell edits are written with SaveChanges as
 * soon as they happen. Users with the Incluir_SoftwareSN permission get editable columns 6 to 8
 * and a visible column 9. Without that permission, deletion shows an alert instead.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Relacionamentos
{
    public partial class SelecaoRecorrencia : Window, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The caller supplies the context, and every query and save in this window runs through
        /// it, so its changes are shared with whatever else uses it.
        /// </summary>
        public TitaniumEntidades Contexto;
        public geral_relacionamento RelacionamentoAtual;

        public SelecaoRecorrencia(TitaniumEntidades contexto, geral_relacionamento relacionamento)
        {
            Contexto = contexto;
            RelacionamentoAtual = relacionamento;
            InitializeComponent();
            // For example, code 42 gives "42-Razão" on the first line and the trade name on a
            // second line, indented by eight spaces.
            nomeClienteLabel.Content = RelacionamentoAtual.nume_codigo_reduzido.ToString() + "-" + RelacionamentoAtual.nome_razao_social
                                    + '\n' + "".PadLeft(8, ' ') + RelacionamentoAtual.nome_fantasia;
            listaRecorrenciaDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);
            // This runs on every activation, not just the first one. The simulated Tab press moves
            // keyboard focus on from the grid after the grid is focused.
            Activated += (sender, args) =>
            {
                listaRecorrenciaDataGrid.Focus();
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            };
            // The permission is checked once, at construction; the column indices depend on the
            // order of columns declared in the XAML.
            if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim))
            {
                listaRecorrenciaDataGrid.Columns[6].IsReadOnly =
                listaRecorrenciaDataGrid.Columns[7].IsReadOnly =
                listaRecorrenciaDataGrid.Columns[8].IsReadOnly = false;
                listaRecorrenciaDataGrid.Columns[9].Visibility = Visibility.Visible;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Insert opens the include action whether or not Ctrl is held.
            if ((e.Key == Key.Insert) && ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
            {
                e.Handled = true;
                IncluirRecorrenciaButton_OnClick(null, null);
            }
            else if (e.Key == Key.Insert)
            {
                e.Handled = true;
                IncluirRecorrenciaButton_OnClick(null, null);
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void IncluirRecorrenciaButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", você não tem permissão para incluir Software.", CorFundo.VERMELHO);
                return;
            }
        }
        private void ExcluirItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Deleting uses the same permission as including.
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", você não tem permissão para excluir Software.", CorFundo.VERMELHO);
                return;
            }
            // The row is read from the first selected cell. Anything that is not a
            // sistema_licenca_software makes this null and triggers the yellow alert.
            var atual = listaRecorrenciaDataGrid.SelectedCells.FirstOrDefault().Item as sistema_licenca_software;
            if (atual == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", selecione o Software que deseja Excluir", CorFundo.AMARELO);
                listaRecorrenciaDataGrid.Focus();
                return;
            }

            // The dependent liberacao rows are deleted before their parent software row. ToList
            // takes a snapshot first, so the navigation collection is not enumerated while its
            // members are being deleted.
            atual.sistema_licenca_liberacao.ToList().ForEach(Contexto.sistema_licenca_liberacao.DeleteObject);
            Contexto.sistema_licenca_software.DeleteObject(atual);
            Contexto.SaveChanges();

            // Clearing ItemsSource before rebinding makes the grid run the query again and drop
            // the deleted row.
            listaRecorrenciaDataGrid.ItemsSource = null;
            listaRecorrenciaDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);
            listaRecorrenciaDataGrid.Focus();
        }

        private void listaRecorrenciaDataGrid_FinalizandoEdicao(object sender, System.Windows.Controls.DataGridCellEditEndingEventArgs e)
        {
            var atual = listaRecorrenciaDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if (atual == null)
            {
                e.Cancel = true;
                return;
            }

            // SortMemberPath identifies which entity property the edited column shows.
            var coluna = e.Column.SortMemberPath;
            sbyte result = 0;
            // A failed parse leaves result at 0, and so does text outside the sbyte range such as
            // "200". Either case then fails the "data" lower bound.
            sbyte.TryParse(((System.Windows.Controls.TextBox) e.EditingElement).Text, out result);
            // Any column whose property name contains "data" must be at least 1. The day must be
            // at most 30 and the month at most 12, so typing "31" in the day column cancels the
            // commit. For tipo_licenca, the typed text must occur within "MSAFD"; "S" passes and
            // "X" fails.
            if ((coluna.Contains("data") && result < 1) ||
                (coluna == "data_dia_renovacao" && result > 30) ||
                (coluna == "data_mes_renovacao" && result > 12) ||
                (coluna == "tipo_licenca" && !"MSAFD".Contains(((System.Windows.Controls.TextBox)e.EditingElement).Text)))
            {
                e.Cancel = true;
                return;
            }

            // The accepted value is copied onto the entity by hand and saved immediately, so each
            // committed cell becomes its own SaveChanges.
            if (coluna == "data_dia_renovacao")
            {
                atual.data_dia_renovacao = result;
            }
            else if (coluna == "data_mes_renovacao")
            {
                atual.data_mes_renovacao = result;
            }
            else if (coluna == "tipo_licenca")
            {
                atual.tipo_licenca = ((System.Windows.Controls.TextBox)e.EditingElement).Text;
            }
            Contexto.SaveChanges();
        }
    }
}
