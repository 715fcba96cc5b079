/*
 * Lets a user manage the software licenses of one relationship record. The upper grid lists its
 * sistema_licenca_software rows, and the lower grid lists the sistema_licenca_liberacao issuances
 * of the selected software, newest first. Every change goes through the shared TitaniumEntidades
 * context and is saved at once with SaveChanges. Including, issuing, altering and transmitting all
 * open a SelecaoLicencaSoftwareItem dialog and act in its SelecaoSucesso handler. Issuing and
 * altering never edit an old issuance; they append a new one stamped with the current user and
 * time. The issuance with the latest data_emissao_licenca counts as current, which drives both the
 * row colouring and the checks before altering or transmitting.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MouseKeyboardLibrary;
using Titanium.Cadastra.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using TextBox = System.Windows.Controls.TextBox;

namespace Titanium.Cadastro.Relacionamentos
{
    public partial class SelecaoSoftware : Window, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared by every handler: all queries, additions, deletions and saves in this window go
        /// through this one context, so a SaveChanges in any handler writes everything pending in
        /// it.
        /// </summary>
        public TitaniumEntidades Contexto;
        /// <summary>
        /// Supplies codi_relacionamento, the key that filters the software grid and is stamped on
        /// new software; it also receives the audit annotations written when limits are edited.
        /// </summary>
        public geral_relacionamento RelacionamentoAtual;

        public SelecaoSoftware(TitaniumEntidades contexto, geral_relacionamento relacionamento)
        {
            InitializeComponent();

            Contexto = contexto;
            RelacionamentoAtual = relacionamento;
            nomeClienteLabel.Content = RelacionamentoAtual.nume_codigo_reduzido + "-" + RelacionamentoAtual.nome_razao_social + "\n" + "".PadLeft(8, ' ') + RelacionamentoAtual.nome_fantasia;
            // The query is bound without being materialized, so the grid enumerates it against the
            // context when binding; the same expression is reassigned after each insert or delete
            // to refresh the list.
            listaSoftwareDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);
            // Activated fires on every activation of the window, not only the first, so the focus
            // and the simulated Tab repeat each time the user returns to it.
            Activated += (sender, args) =>
            {
                listaSoftwareDataGrid.Focus();

                // O TAB está forçando o primeiro campo da linha a ir em modo de edição.
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);

            };

            // Caso tenha permissão para lançar software, habilita as colunas da grade
            if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim))
            {
                // Makes columns 3 through 8 editable and shows column 9, only for users with the
                // include-software permission; edits in those columns are then handled by
                // ListaSoftwareDataGrid_FinalizandoEdicao.
                listaSoftwareDataGrid.Columns[7].IsReadOnly = listaSoftwareDataGrid.Columns[8].IsReadOnly = listaSoftwareDataGrid.Columns[6].IsReadOnly = listaSoftwareDataGrid.Columns[5].IsReadOnly = listaSoftwareDataGrid.Columns[4].IsReadOnly = listaSoftwareDataGrid.Columns[3].IsReadOnly = false;
                listaSoftwareDataGrid.Columns[9].Visibility = Visibility.Visible;
            }

            // Caso não tenha permissão para prorrogar nem para emitir sem limites de dias,
            // oculta o botão "+1 Dia" da grade
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN, TipoPermissao.Sim) && !GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarSemLimiteSN, TipoPermissao.Sim))
            {
                liberacaoLicencaDataGrid.Columns[5].Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Keyboard shortcuts: Ctrl+Insert adds software, plain Insert issues a license for the
        /// selected software, and Escape closes the window. The Ctrl test must come first, because
        /// the plain Key.Insert branch would also match Ctrl+Insert. Handled is set so the grids
        /// don't also process the key.
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Insert && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                // Passing null sender and args works because neither include handler reads them.
                IncluirSoftwareButton_OnClick(null, null);
            }
            else if (e.Key == Key.Insert)
            {
                e.Handled = true;
                IncluirLiberacaoButton_OnClick(null, null);
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void IncluirSoftwareButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The permission is checked again here, not only in the constructor, because
            // Ctrl+Insert reaches this handler directly from the keyboard.
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, você não tem permissão para incluir Software.", CorFundo.VERMELHO);
                return;
            }

            // Null software and null issuance open the dialog for a new software; the result is
            // read back from its SoftwareAtual and ValidadeLicenca.
            var selecao = new SelecaoLicencaSoftwareItem(Contexto, RelacionamentoAtual.codi_relacionamento, null, null);
            selecao.SelecaoSucesso += (b, c) =>
            {
                // Grava as informações de forma persistente
                selecao.SoftwareAtual.codi_relacionamento = RelacionamentoAtual.codi_relacionamento;
                Contexto.sistema_licenca_software.AddObject(selecao.SoftwareAtual);

                // On this path, the new software and its first issuance, valid until
                // selecao.ValidadeLicenca, are written by one SaveChanges, so the software is
                // stored together with an initial issuance.
                var itemAtual = new sistema_licenca_liberacao
                {
                    nome_usuario_emissao = Login.UsuarioRegistrado.nome_usuario,
                    data_emissao_licenca = DateTime.Now,
                    data_validade_licenca = selecao.ValidadeLicenca
                };
                selecao.SoftwareAtual.sistema_licenca_liberacao.Add(itemAtual);
                Contexto.SaveChanges();

                // Atualizando a exibição
                listaSoftwareDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);
                listaSoftwareDataGrid.Focus();
            };
            selecao.ShowDialog();
        }

        private void IncluirLiberacaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            // With no software rows there is nothing to issue a license for, so Insert does
            // nothing and shows no message.
            if (listaSoftwareDataGrid.Items.Count == 0)
                return;

            // When nothing is selected, FirstOrDefault returns a default DataGridCellInfo whose
            // Item is not a software record. The as-cast then yields null, and the warning below
            // is shown.
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.FirstOrDefault().Item as sistema_licenca_software;
            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, selecione o Software que deseja emitir Licença", CorFundo.AMARELO);
                listaSoftwareDataGrid.Focus();
                return;
            }

            var selecao = new SelecaoLicencaSoftwareItem(Contexto, RelacionamentoAtual.codi_relacionamento, itemSelecionado, null);
            selecao.SelecaoSucesso += (b, c) =>
            {
                var itemAtual = new sistema_licenca_liberacao
                {
                    nome_usuario_emissao = Login.UsuarioRegistrado.nome_usuario,
                    data_emissao_licenca = DateTime.Now,
                    data_validade_licenca = selecao.ValidadeLicenca
                };
                // The new issuance is added alongside the older ones. Sorting by emission date
                // puts it first, which makes it the current issuance for the LoadingRow colouring.
                itemSelecionado.sistema_licenca_liberacao.Add(itemAtual);
                Contexto.SaveChanges();

                // Atualizando a exibição
                liberacaoLicencaDataGrid.ItemsSource = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca);
            };
            selecao.ShowDialog();
        }

        private void AlterarLiberacaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, selecione o Software que deseja alterar Licença", CorFundo.AMARELO);
                listaSoftwareDataGrid.Focus();
                return;
            }

            // Only the current issuance, the one with the latest data_emissao_licenca, may be
            // altered. For example, with issuances emitted on the 1st and the 10th, selecting the
            // row of the 1st shows the warning.
            var itemMaisRecente = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault();
            var itemLibSelecionado = liberacaoLicencaDataGrid.SelectedCells.First().Item as sistema_licenca_liberacao;
            if (itemMaisRecente.codi_licenca_liberacao != itemLibSelecionado.codi_licenca_liberacao)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, você não selecionou a Licença mais recente", CorFundo.AMARELO);
                return;
            }

            // The same handler serves more than one button. A button whose Titulo contains "+1
            // Dia" passes proximoDia = true to the dialog, and the column hiding in the
            // constructor controls whether that button is offered.
            var proximoDia = (sender as TitaniumButton).Titulo.Contains("+1 Dia");
            var selecao = new SelecaoLicencaSoftwareItem(Contexto, RelacionamentoAtual.codi_relacionamento, itemSelecionado, itemLibSelecionado, false, default(DateTime), proximoDia);
            selecao.SelecaoSucesso += (b, c) =>
            {
                // Grava as informações de forma persistente
                var itemAtual = new sistema_licenca_liberacao
                {
                    nome_usuario_emissao = Login.UsuarioRegistrado.nome_usuario,
                    data_emissao_licenca = DateTime.Now,
                    data_validade_licenca = selecao.ValidadeLicenca
                };
                // Altering also appends a new issuance instead of changing itemLibSelecionado, so
                // the previous one stays as history and is drawn in grey.
                itemSelecionado.sistema_licenca_liberacao.Add(itemAtual);
                Contexto.SaveChanges();

                // Atualizando a exibição
                liberacaoLicencaDataGrid.ItemsSource = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca);
            };
            selecao.ShowDialog();
        }

        private void TransmitirLiberacaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, selecione o Software que deseja TRANSMITIR a Licença", CorFundo.AMARELO);
                listaSoftwareDataGrid.Focus();
                return;
            }

            var itemMaisRecente = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault();
            var itemLibSelecionado = liberacaoLicencaDataGrid.SelectedCells.First().Item as sistema_licenca_liberacao;
            // Transmitting follows the same current-issuance rule as altering.
            if (itemMaisRecente.codi_licenca_liberacao != itemLibSelecionado.codi_licenca_liberacao)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, você não selecionou a Licença mais recente", CorFundo.AMARELO);
                return;
            }

            // The true argument selects the dialog's transmit mode. The success handler is empty,
            // so this window saves and refreshes nothing afterwards.
            var selecao = new SelecaoLicencaSoftwareItem(Contexto, RelacionamentoAtual.codi_relacionamento, itemSelecionado, itemLibSelecionado, true);
            selecao.SelecaoSucesso += (b, c) =>
            {
            };
            selecao.ShowDialog();
        }

        private void liberacaoLicencaDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Destaca a Licença atual em Preto e as demais cinza.
            if (sender == null)
                return;

            // Each row reads the software selection again and recomputes the newest issuance, so
            // the colouring follows whichever software is selected when the lower grid generates
            // its rows.
            var softwareSelecionado = listaSoftwareDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if (softwareSelecionado == null)
                return;

            var itemMaisRecente = softwareSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault();
            if (itemMaisRecente == null)
                return;

            var itemLibSelecionado = e.Row.DataContext as sistema_licenca_liberacao;
            // The current issuance is drawn in black; every other row, including one whose
            // DataContext is not an issuance, is drawn in dark grey.
            e.Row.Foreground = itemLibSelecionado != null && itemLibSelecionado.codi_licenca_liberacao == itemMaisRecente.codi_licenca_liberacao ? Brushes.Black : Brushes.DarkGray;
        }

        private void ExcluirItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Deleting uses the same permission as including.
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN, TipoPermissao.Sim))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, você não tem permissão para excluir Software.", CorFundo.VERMELHO);
                return;
            }

            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, selecione o Software que deseja Excluir", CorFundo.AMARELO);
                listaSoftwareDataGrid.Focus();
                return;
            }

            // Removendo as Licenças Emitidas, caso existam
            itemSelecionado.sistema_licenca_liberacao.ToList().ForEach(Contexto.sistema_licenca_liberacao.DeleteObject);
            // Removendo a Licença do Software
            Contexto.sistema_licenca_software.DeleteObject(itemSelecionado);
            // Grava de forma persistente
            Contexto.SaveChanges();

            // Atualiza o Datagrid
            listaSoftwareDataGrid.ItemsSource = null;
            // Setting ItemsSource to null first makes the grid drop its old binding before the
            // fresh query is attached.
            listaSoftwareDataGrid.ItemsSource = Contexto.sistema_licenca_software.Where(p => p.codi_relacionamento == RelacionamentoAtual.codi_relacionamento);
            listaSoftwareDataGrid.Focus();

        }

        /// <summary>
        /// Validates and applies an edited cell of the software grid, then saves at once. Setting
        /// e.Cancel rejects the typed value, and the cell stays in edit mode.
        /// </summary>
        private void ListaSoftwareDataGrid_FinalizandoEdicao(object sender, DataGridCellEditEndingEventArgs e)
        {
            var itemSelecionado = listaSoftwareDataGrid.SelectedCells.First().Item as sistema_licenca_software;
            if (itemSelecionado == null || e.Cancel)
            {
                // An edit that was already cancelled, or one made with no software selected, stays
                // cancelled.
                e.Cancel = true;
                return;
            }

            var nomeColuna = e.Column.SortMemberPath;
            var novoValorStr = (e.EditingElement as TextBox).Text;
            short novoValor = 0;
            // TryParse leaves novoValor at 0 for non-numeric or out-of-range text, such as "abc"
            // or "40000"; the date checks below then reject it.
            short.TryParse((e.EditingElement as TextBox).Text, out novoValor);

            // Validação de parâmetro recebido
            if ((nomeColuna.Contains("data") && novoValor < 1) || (nomeColuna == "data_dia_renovacao" && novoValor > 30) || (nomeColuna == "data_mes_renovacao" && novoValor > 12) || (nomeColuna == "tipo_licenca" && !"MSAFD".Contains((e.EditingElement as TextBox).Text)))
            {
                // Rules enforced here: any column whose name contains "data" needs a value of at
                // least 1, the day may be at most 30 and the month at most 12, and tipo_licenca
                // text must occur within the fixed letter literal. For example, a day of "31" or a
                // month of "0" is refused.
                e.Cancel = true;
                return;
            }

            // Acertando os campos alterados
            if (nomeColuna == "maxi_acesso_simultaneo" && itemSelecionado.maxi_acesso_simultaneo != novoValor)
            {
                // Grava anotação para auditoria
                RelacionamentoAtual.geral_relacionamento_anotacao_item.Add(new geral_relacionamento_anotacao_item
                {
                    desc_anotacao = "Alterada a Quantidade de LICENÇAS Permitidas de " + itemSelecionado.maxi_acesso_simultaneo + " para " + novoValor,
                    data_hora_anotacao = DateTime.Now,
                    nome_usuario = TrataString.Trunca(Login.UsuarioRegistrado.nome_usuario, 20),
                });
                // The annotation records the old value and then the new one, so it is built before
                // this assignment. It is added only when the value actually changes, and the
                // single SaveChanges at the end writes it together with the edit.
                itemSelecionado.maxi_acesso_simultaneo = novoValor;
            }
            else if (nomeColuna == "maxi_multi_empresa" && itemSelecionado.maxi_multi_empresa != novoValor)
            {
                // Grava anotação para auditoria
                RelacionamentoAtual.geral_relacionamento_anotacao_item.Add(new geral_relacionamento_anotacao_item
                {
                    desc_anotacao = "Alterada a Quantidade de EMPRESAS Permitidas de " + itemSelecionado.maxi_multi_empresa + " para " + novoValor,
                    data_hora_anotacao = DateTime.Now,
                    nome_usuario = TrataString.Trunca(Login.UsuarioRegistrado.nome_usuario, 20),
                });
                itemSelecionado.maxi_multi_empresa = novoValor;
            }
            else if (nomeColuna == "data_dia_renovacao")
            {
                // The conversion to sbyte cannot overflow, because validation already limited the
                // day to 1..30 and the month to 1..12, well within -128..127.
                itemSelecionado.data_dia_renovacao = Convert.ToSByte(novoValor);
            }
            else if (nomeColuna == "data_mes_renovacao")
            {
                itemSelecionado.data_mes_renovacao = Convert.ToSByte(novoValor);
            }
            else if (nomeColuna == "tipo_licenca")
            {
                // tipo_licenca stores the raw text, not the parsed number.
                itemSelecionado.tipo_licenca = novoValorStr;
            }

            // Grava de forma persistente
            Contexto.SaveChanges();
        }

        /// <summary>
        /// Fills the issuance grid for the newly selected software, newest first. An empty
        /// selection, or one whose first cell is not a software record, leaves the lower grid as it
        /// was.
        /// </summary>
        private void listaSoftwareDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (!listaSoftwareDataGrid.SelectedCells.Any())
                return;

            if (!(listaSoftwareDataGrid.SelectedCells.First().Item is sistema_licenca_software itemSelecionado))
                return;

            liberacaoLicencaDataGrid.ItemsSource = itemSelecionado.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca);
        }
    }
}
