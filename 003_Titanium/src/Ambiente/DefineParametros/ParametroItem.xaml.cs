/*
 * One editable row of the parameter list, wrapping a single sistema_ambiente entity. The row shows
 * a checkbox for names ending in "_SN" and a text box otherwise. Alterar unlocks the editor.
 * Gravar writes the value back, either updating the stored row or inserting the entity with its
 * owner column set. Cancelar restores the entity's last saved value. F9 and Esc trigger Gravar and
 * Cancelar while editing.
 */
#region

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Key = System.Windows.Input.Key;
using Keys = System.Windows.Forms.Keys;

#endregion

namespace Titanium.Ambiente.DefineParametros
{
    /// <summary>
    /// Interaction logic for ParametroItem.xaml
    /// </summary>
    public partial class ParametroItem : System.Windows.Controls.StackPanel
    {
        #region ATRIBUTOS

        /// <summary>
        /// Entity the row edits: either loaded from the database or built unsaved by
        /// SelecaoParametros. Gravar writes desc_parametro into it before saving.
        /// </summary>
        private sistema_ambiente Parametro;
        /// <summary>
        /// Key of the owning entity, written into the owner column only when a new record is
        /// inserted.
        /// </summary>
        private short CodigoEmpresaUsuarioClienteValrazo;

        #endregion
        #region CONSTRUTORES

        public ParametroItem(sistema_ambiente parametro, short codigoEmpresaUsuarioClienteValrazo)
        {
            Parametro = parametro;
            CodigoEmpresaUsuarioClienteValrazo = codigoEmpresaUsuarioClienteValrazo;

            InitializeComponent();

            // SelecaoParametros filters rows by reading this TextBlock's Text, so the label
            // content must stay a TextBlock.
            tituloParametroLabel.Content = new TextBlock {Text = new ConversorNomeParametro().Convert(Parametro.nome_parametro, null, null, null).ToString()};

            if (Parametro.nome_parametro.EndsWith("_SN"))
            {
                // Checked only when the stored value is exactly "S"; null, blank or any other
                // value leaves it unchecked.
                valorParametroCheckBox.IsChecked = (Parametro.desc_parametro != null && !string.IsNullOrWhiteSpace(Parametro.desc_parametro) && Parametro.desc_parametro == "S");
                valorParametroTextBox.Visibility = Visibility.Collapsed;
            }
            else
            {
                valorParametroTextBox.Text = Parametro.desc_parametro;
                valorParametroCheckBox.Visibility = Visibility.Collapsed;
            }

            // The save and cancel buttons stay hidden until Alterar puts the row in edit mode.
            cancelarButton.Visibility = gravarButton.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region METODOS

        private void AlterarButton_OnClick(object sender, RoutedEventArgs e)
        {
            edicaoParametroPanel.IsEnabled = true;
            // The text box shrinks by 72 while editing, even on checkbox rows. Cancelar and Gravar
            // each add 72 back, so every Alterar must end in exactly one of them to keep the width
            // stable.
            valorParametroTextBox.Width -= 72;
            cancelarButton.Visibility = gravarButton.Visibility = Visibility.Visible;
            alterarButton.Visibility = Visibility.Collapsed;

            // The text box is collapsed on "_SN" rows, so visibility tells which editor this row
            // uses.
            if (valorParametroTextBox.IsVisible)
            {
                valorParametroTextBox.defineEditavel(true);
                valorParametroTextBox.Focus();
            }
            else
            {
                valorParametroCheckBox.defineEditavel(true);
                valorParametroCheckBox.Focus();
            }
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Parametro is only changed by Gravar, so reloading from it discards the unsaved edit.
            if (Parametro.nome_parametro.EndsWith("_SN"))
            {
                valorParametroCheckBox.IsChecked = (Parametro.desc_parametro != null &&
                                                    !string.IsNullOrWhiteSpace(Parametro.desc_parametro) &&
                                                    Parametro.desc_parametro == "S");

                valorParametroCheckBox.defineEditavel(false);
            }
            else
            {
                valorParametroTextBox.Text = Parametro.desc_parametro;
                valorParametroTextBox.defineEditavel(false);
            }

            valorParametroTextBox.Width += 72;
            cancelarButton.Visibility = gravarButton.Visibility = Visibility.Collapsed;
            alterarButton.Visibility = Visibility.Visible;

            alterarButton.Focus();
            // After focusing Alterar, a simulated Tab moves focus on to the next control.
            KeyboardSimulator.KeyPress(Keys.Tab);
        }

        private void GravarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // "_SN" rows store "S" or "N" from the checkbox; other rows store the raw text.
            var parametroValor = Parametro.nome_parametro.EndsWith("_SN") ? 
                                 valorParametroCheckBox.IsChecked.Value ? "S" : "N" : 
                                 valorParametroTextBox.Text;

            Parametro.desc_parametro = parametroValor;

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Matches on codi_parametro. When no stored row has that code, the in-memory
                // entity itself is inserted below.
                var parametroEncontrado = contexto.sistema_ambiente.FirstOrDefault(p => p.codi_parametro == Parametro.codi_parametro);

                if (parametroEncontrado == null)
                {
                    parametroEncontrado = Parametro;
                    // The first letter of the name is the type letter used by SelecaoParametros,
                    // and it picks the owner column. Any other letter leaves all owner columns
                    // unset.
                    switch (parametroEncontrado.nome_parametro[0])
                    {
                        case 'E':
                            parametroEncontrado.codi_empresa = CodigoEmpresaUsuarioClienteValrazo;
                            break;

                        case 'C':
                            parametroEncontrado.codi_clientepacto = CodigoEmpresaUsuarioClienteValrazo;
                            break;

                        case 'P':
                            parametroEncontrado.codi_ponto_de_acesso = CodigoEmpresaUsuarioClienteValrazo;
                            break;

                        case 'U':
                            parametroEncontrado.codi_usuario = CodigoEmpresaUsuarioClienteValrazo;
                            break;
                    }

                    contexto.sistema_ambiente.AddObject(parametroEncontrado);
                }
                else
                {
                    // An existing row only receives the new value; its other columns are kept.
                    parametroEncontrado.desc_parametro = Parametro.desc_parametro;
                }

                contexto.SaveChanges();

                // Reloads Login's parameter list from the same context, after the save.
                Login.CarregaListaParametros(contexto);
            }

            // Replaces the shared context, so later reads through it start from a fresh context
            // rather than the one used before the save.
            Login.ContextoTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium);

            valorParametroTextBox.Width += 72;
            valorParametroTextBox.defineEditavel(false);
            // Both editors are locked, whichever one this row uses.
            valorParametroCheckBox.defineEditavel(false);
            cancelarButton.Visibility = gravarButton.Visibility = Visibility.Collapsed;
            alterarButton.Visibility = Visibility.Visible;

            alterarButton.Focus();
            KeyboardSimulator.KeyPress(Keys.Tab);
        }

        private void ParametroItem_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F9 and Esc act only in edit mode, signalled by the buttons being visible. Marking
            // the key handled here in preview keeps it from reaching the window; the called
            // handlers ignore their null arguments.
            if (e.Key == Key.F9 && gravarButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                GravarButton_OnClick(null, null);
            }
            else if (e.Key == Key.Escape && cancelarButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                CancelarButton_OnClick(null, null);
            }
        }
        #endregion
    }
}
