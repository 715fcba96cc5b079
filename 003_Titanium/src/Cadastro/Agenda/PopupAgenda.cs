/*
 * A contact-book popup that loads every geral_contato row from a TitaniumEntidades context, sorted
 * by name, and shows the rows in DatagridPesquisa with text columns and a group-colour column. As
 * the user types, the list narrows through the AplicaFiltro predicate on an ICollectionView. The
 * same Contexto is passed to DetalheAgenda for creating and editing contacts, and it is used
 * directly for deleting and for the vCard export, so all of these work on the entities this window
 * loaded. After an insert or a delete, View is rebuilt from the context and reassigned to the
 * grid. While the popup is open it dims its owner, and it restores the owner when closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;
using Titanium.Cadastro.Agenda.Relatorios;
using Titanium.Controles;
using Titanium.Utilitarios;
using ComboBox = System.Windows.Controls.ComboBox;
using Label = System.Windows.Controls.Label;
using System.IO;

namespace Titanium.Cadastro.Agenda
{
    /// <summary>
    /// Lógica interna para PopupAgenda.xaml
    /// </summary>
    public partial class PopupAgenda
    {
        #region Propriedades

        /// <summary>
        /// Set only by confirmarButton_OnClick just before closing, so it stays null when the popup
        /// is closed any other way; a caller can test it after ShowDialog returns.
        /// </summary>
        public object ItemSelecionado { get; set; }

        /// <summary>
        /// Holds the owner's background, saved by the constructor and put back in
        /// PopupAgenda_OnClosing, because the owner's Background is overwritten with black while
        /// the popup is open.
        /// </summary>
        Brush TelaFundo;
        /// <summary>
        /// This view becomes the grid's ItemsSource once searching starts. It is replaced whenever
        /// the contact list is reloaded, so a filter has to be set again on each new instance.
        /// </summary>
        public ICollectionView View;

        /// <summary>
        /// A single context for the popup's lifetime, shared with every DetalheAgenda it opens, so
        /// saves and deletes go through the same tracked entities.
        /// </summary>
        TitaniumEntidades Contexto;

        #endregion

        public PopupAgenda(Window owner)
        {
            InitializeComponent();

            // Fades the popup to 30% opacity whenever another window takes focus, and the
            // Activated handler brings it back to full opacity.
            Deactivated += delegate
            {
                OpacityMask = Brushes.Black;
                Opacity = 0.3;
            };
            Activated += delegate { Opacity = 1; };

            Owner = owner;

            // With no owner, no dimming is done and the Closing handler has nothing to restore.
            if (Owner != null)
            {
                Owner.Opacity = 0.3;

                TelaFundo = owner.Background;
                Owner.Background = Owner.OpacityMask = Brushes.Black;
            }

            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            // The grid is first filled through DataContext. This View only becomes its ItemsSource
            // when TextBoxTextoPesquisa_OnTextChanged, an insert or a delete assigns it.
            View = CollectionViewSource.GetDefaultView(Contexto.geral_contato.OrderBy(p => p.nome_contato).ToList());

            List<DataGridColumn> list = new List<DataGridColumn>
                                            {
                                                new ColunaTexto("Nome", new Binding("nome_contato"), 0.4, AlinhamentoColuna.ESQUERDA),
                                                new ColunaTexto("Telefone 1", new Binding("fone_primario"), 0.15, AlinhamentoColuna.ESQUERDA),
                                                new ColunaTexto("Telefone 2", new Binding("fone_secundario"), 0.15, AlinhamentoColuna.ESQUERDA),
                                                new ColunaTexto("Celular", new Binding("fone_celular"), 0.15, AlinhamentoColuna.ESQUERDA),
                                                new ColunaTexto("e-mail", new Binding("mail_contato"), 0.3, AlinhamentoColuna.ESQUERDA)
                                            };

            // The group column shows the group name and takes its background from the group's
            // hexa_cor_grupo value, run through ConversorGrupoCor. It is the only right-aligned
            // column.
            list.Add(new ColunaComposta("Grupo", "geral_contato_grupo.nome_contato_grupo", 0.2, AlinhamentoColuna.DIREITA)
            {
                BindingTexto = new Binding("geral_contato_grupo.nome_contato_grupo"),
                BindingFundo = new Binding("geral_contato_grupo.hexa_cor_grupo")
                {
                    Converter = new ConversorGrupoCor()
                }
            });

            foreach (var r in list)
            {
                DatagridPesquisa.Columns.Add(r);
            }

            DatagridPesquisa.DataContext = Contexto.geral_contato.OrderBy(p => p.nome_contato).ToList();
        }

        #region Eventos

        /// <summary>
        /// Window-level shortcuts, checked in the preview phase so they fire even while the search
        /// box or the grid has focus. Esc closes, Ctrl+L focuses the search box, Ctrl+P opens the
        /// report, Ctrl+G opens the groups list, Ctrl+E exports vCards and Insert adds a contact;
        /// each one marks the key as handled.
        /// </summary>
        private void PopupAgenda_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }

            // The bitwise test only requires Control among the pressed modifiers, so Ctrl+Shift+L
            // also matches.
            if (e.Key == Key.L && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                TextoPesquisaTextBox.Focus();
            }

            if (e.Key == Key.P && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                relatorioButton_OnClick(null, null);
            }

            if (e.Key == Key.G && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                GruposButton_OnClick(null, null);
            }

            if (e.Key == Key.E && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                ExportarButton_OnClick(null, null);
            }

            if (e.Key == Key.Insert)
            {
                e.Handled = true;
                incluirButton_OnClick(null, null);
            }
        }

        private void DatagridPesquisa_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            visualizarButton_OnClick(null, null);
        }

        /// <summary>
        /// Delete and Enter inside the grid map to deleting and editing the selected row; other
        /// keys go on to normal grid handling.
        /// </summary>
        private void DatagridPesquisa_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                excluirButton_OnClick(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Return)
            {
                visualizarButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Requires a selected row. The selection is published through ItemSelecionado before
        /// Close, so it is available once the dialog returns.
        /// </summary>
        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (DatagridPesquisa.SelectedItem == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um item da lista.", CorFundo.CINZA);
                TextoPesquisaTextBox.Focus();
                return;
            }

            ItemSelecionado = DatagridPesquisa.SelectedItem;
            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Undoes the constructor's owner dimming: opacity goes back to 1, the saved background is
        /// restored and the opacity mask is cleared.
        /// </summary>
        private void PopupAgenda_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null)
            {
                Owner.Opacity = 1;
                Owner.Background = TelaFundo;
                Owner.OpacityMask = null;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            TextoPesquisaTextBox.Focus();
        }

        /// <summary>
        /// Reassigns the filter on every keystroke. Setting Filter makes the view re-run
        /// AplicaFiltro on all rows, and assigning ItemsSource switches the grid from its initial
        /// DataContext list to View.
        /// </summary>
        private void TextBoxTextoPesquisa_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            View.Filter = AplicaFiltro;
            DatagridPesquisa.ItemsSource = View;
        }

        /// <summary>
        /// Trims and upper-cases the search text, then tests it as a substring against the name,
        /// phones, contact person, notes, mobile, e-mail and group name, in that order; the first
        /// hit returns true. Only the e-mail is upper-cased before comparing, and the other fields
        /// are compared as stored. Example: typing ' pad ' searches for 'PAD', which matches a name
        /// stored as 'PADARIA CENTRAL'.
        /// </summary>
        private bool AplicaFiltro(object o)
        {
            string nametoFind = TextoPesquisaTextBox.Text.Trim().ToUpper();

            // An empty or all-blank search keeps every row.
            if (nametoFind.Length == 0)
                return true;

            var item = (geral_contato)o;

            if (item.nome_contato.Contains(nametoFind))
                return true;

            if ((item.fone_primario != null) && item.fone_primario.Contains(nametoFind))
                return true;

            if ((item.fone_secundario != null) && item.fone_secundario.Contains(nametoFind))
                return true;

            if ((item.nome_pessoa_contato != null) && (item.nome_pessoa_contato.Contains(nametoFind)))
                return true;

            if ((item.obse_contato != null) && (item.obse_contato.Contains(nametoFind)))
                return true;

            if ((item.fone_celular != null) && (item.fone_celular.Contains(nametoFind)))
                return true;

            if ((item.mail_contato != null) && (item.mail_contato.ToUpper().Contains(nametoFind)))
                return true;

            if ((item.geral_contato_grupo != null) && (item.geral_contato_grupo.nome_contato_grupo.Contains(nametoFind)))
                return true;

            return false;
        }

        /// <summary>
        /// Enter or Down in the search box moves the selection and keyboard focus to the first grid
        /// row. With an empty grid, Items[0] throws. If the first row's container has not been
        /// generated, ContainerFromIndex returns null and MoveFocus throws. Either way the catch
        /// keeps focus in the search box with its text selected.
        /// </summary>
        private void TextoPesquisaTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Down)
            {
                DataGridRow firstRow;
                try
                {
                    firstRow = new DataGridRow();
                    firstRow = (DataGridRow)DatagridPesquisa.ItemContainerGenerator.ContainerFromIndex(0);

                    var item = DatagridPesquisa.Items[0];
                    DatagridPesquisa.SelectedItem = item;
                    DatagridPesquisa.ScrollIntoView(item);

                    TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                    firstRow.MoveFocus(request);
                }
                catch (Exception)
                {
                    TextoPesquisaTextBox.Focus();
                    TextoPesquisaTextBox.SelectAll();
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens DetalheAgenda in a modal window on the shared context, passing null where
        /// visualizarButton_OnClick passes the selected contact.
        /// </summary>
        private void incluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            var detalheAgenda = new DetalheAgenda(Contexto, null);

            var janela = new Window
            {
                Content = detalheAgenda,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
            };

            janela.Deactivated += delegate
            {
                janela.OpacityMask = Brushes.Black;
                janela.Opacity = 0.6;
            };
            // Each time the child window is reactivated, focus is also pulled back to the popup's
            // search box.
            janela.Activated += delegate
            {
                janela.Opacity = 1;
                TextoPesquisaTextBox.Focus();
            };

            janela.ShowDialog();

            // After the modal window closes, the list is reloaded from the context, sorted by
            // name, so a new contact appears, and the current search filter is applied to the
            // fresh view.
            View = CollectionViewSource.GetDefaultView(Contexto.geral_contato.OrderBy(p => p.nome_contato).ToList());
            View.Filter = AplicaFiltro;
            DatagridPesquisa.ItemsSource = View;
        }

        /// <summary>
        /// Edits exactly one selected contact; zero or several selected rows show a warning and
        /// return. The entity handed to DetalheAgenda belongs to Contexto, and the grid is not
        /// reloaded afterwards.
        /// </summary>
        private void visualizarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (DatagridPesquisa.SelectedItems.Count == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um item da grade para edição.", CorFundo.CINZA);
                return;
            }

            if (DatagridPesquisa.SelectedItems.Count > 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar apenas um item da grade para edição.", CorFundo.CINZA);
                return;
            }

            var item = DatagridPesquisa.SelectedItem as geral_contato;

            var detalheAgenda = new DetalheAgenda(Contexto, item);

            var janela = new Window
            {
                Content = detalheAgenda,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            janela.ShowDialog();
        }

        private void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the report as a modal window owned by this popup.
            new RelatorioWindow() { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Deletes the single selected contact after confirmation, then reloads the list and tries
        /// to put focus on the row now at the old index.
        /// </summary>
        private void excluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (DatagridPesquisa.SelectedItem == null)
                return;

            // The index is read before the confirmation dialog. It is reused both to select the
            // row again and, after the reload, to pick the row that took its place.
            var indice = DatagridPesquisa.SelectedIndex;

            if (DatagridPesquisa.SelectedItems.Count > 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é possível selecionar mais de um item da grade em uma operação de exclusão.", CorFundo.CINZA);
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("o Contato selecionado "))
                return;

            DatagridPesquisa.Focus();
            var linhaSelecionada = (DataGridRow)DatagridPesquisa.ItemContainerGenerator.ContainerFromIndex(indice);

            var item = DatagridPesquisa.Items[indice];
            DatagridPesquisa.SelectedItem = item;
            DatagridPesquisa.ScrollIntoView(item);

            if (linhaSelecionada != null)
                linhaSelecionada.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

            // If the delete or the save fails, the error is only shown, and the reload below still
            // runs.
            try
            {
                Contexto.geral_contato.DeleteObject(DatagridPesquisa.SelectedItem as geral_contato);
                Contexto.SaveChanges();
            }
            catch (Exception ex)
            {
                ExcecaoValrazo.mostrarMensagem("Não foi possível excluir o registro.", null, ex, false);
            }
            
            // StoreWins overwrites the tracked entities with database values before the list is
            // rebuilt; the new View has no filter set here.
            Contexto.Refresh(System.Data.Objects.RefreshMode.StoreWins, Contexto.geral_contato);
            View = CollectionViewSource.GetDefaultView(Contexto.geral_contato.OrderBy(p => p.nome_contato).ToList());
            DatagridPesquisa.ItemsSource = View;
            DatagridPesquisa.UpdateLayout();

            // The search box is cleared to match the unfiltered reload.
            TextoPesquisaTextBox.Text = "";

            // Example: deleting the row at index 2 of a 5-row list leaves 4 rows and focuses the
            // new row at index 2. Deleting the last row makes Items[indice] throw, so the catch
            // returns focus to the search box.
            try
            {
                var firstRow = (DataGridRow)DatagridPesquisa.ItemContainerGenerator.ContainerFromIndex(indice);

                item = DatagridPesquisa.Items[indice];
                DatagridPesquisa.ScrollIntoView(item);

                TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                firstRow.MoveFocus(request);
            }
            catch (Exception)
            {
                TextoPesquisaTextBox.Focus();
                TextoPesquisaTextBox.SelectAll();
            }
        }

        private void GruposButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Group maintenance opens in a fixed 1000 by 600 modal window owned by the popup.
            var janela = new Window
            {
                Content = new ListaGruposContatos(),
                Width = 1000,
                Height = 600,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Owner = this
            };

            janela.ShowDialog();
        }

        /// <summary>
        /// Closes without setting ItemSelecionado, the same as cancelarButton_OnClick.
        /// </summary>
        private void Button_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes every contact, sorted by name, as vCard 3.0 entries into one .vcf file in the
        /// user's Personal folder. The file name carries a 14-digit yyyyMMddHHmmss timestamp, so
        /// exports made in different seconds get different files.
        /// </summary>
        private void ExportarButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                string fileName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\titanium_contatos" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".vcf";

                StreamWriter arquivo = new StreamWriter(fileName);

                foreach (var item in Contexto.geral_contato.OrderBy(p => p.nome_contato).ToList())
                {
                    arquivo.WriteLine("BEGIN:VCARD");
                    arquivo.WriteLine("VERSION:3.0");
                    // FN is always written; every other property is written only when its value is
                    // non-empty.
                    arquivo.WriteLine("FN:" + item.nome_contato);

                    if (!String.IsNullOrEmpty(item.nome_pessoa_contato))
                        arquivo.WriteLine("NICKNAME:" + item.nome_pessoa_contato);

                    if (!String.IsNullOrEmpty(item.mail_contato))
                        arquivo.WriteLine("EMAIL;TYPE=INTERNET:" + item.mail_contato);

                    if (!String.IsNullOrEmpty(item.obse_contato))
                        arquivo.WriteLine("NOTE:" + item.obse_contato);

                    if (!String.IsNullOrEmpty(item.fone_primario))
                        arquivo.WriteLine("TEL;TYPE=MAIN:" + item.fone_primario);

                    // The secondary phone is labelled as a work fax.
                    if (!String.IsNullOrEmpty(item.fone_secundario))
                        arquivo.WriteLine("TEL;TYPE=WORK;TYPE=FAX:" + item.fone_secundario);

                    if (!String.IsNullOrEmpty(item.fone_celular))
                        arquivo.WriteLine("TEL;TYPE=CELL:" + item.fone_celular);

                    // Builds the seven ADR components in vCard order: an empty post-office box,
                    // bairro as the extended address, ende_contato as the street, the municipality
                    // name and state, the CEP, and an empty country. Without a sistema_municipio,
                    // ';;' keeps the locality and region slots empty. For example, no bairro,
                    // street 'Rua A', no city and CEP '01000-000' gives ';;Rua A;;;01000-000;'.
                    String enderecoCompleto = ";" + item.ende_bairro;
                    enderecoCompleto = enderecoCompleto + ";" + item.ende_contato;
                    enderecoCompleto = enderecoCompleto + (item.sistema_municipio != null ?  ";" + item.sistema_municipio.nome_municipio + ";" + item.sistema_municipio.esta_municipio : ";;");
                    enderecoCompleto = enderecoCompleto + ";" + item.ende_cep + ";";

                    // ADR is written only when a street is present, even if other parts of the
                    // address exist.
                    if (!String.IsNullOrEmpty(item.ende_contato))
                        arquivo.WriteLine("ADR;TYPE=HOME:" + enderecoCompleto);

                    // The birthday is written as a yyyy-MM-dd date.
                    if (item.data_nascimento!=null)
                        arquivo.WriteLine("BDAY:" + ((DateTime) item.data_nascimento).ToString("yyyy-MM-dd"));

                    arquivo.WriteLine("END:VCARD");
                }

                arquivo.Close();

                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a lista de contatos foi exportada com sucesso para " + fileName + ".", CorFundo.CINZA);

            }
            catch (Exception error)
            {
                ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao exportar os contatos", null, error, false);
            }
        }
        #endregion
    }
}
