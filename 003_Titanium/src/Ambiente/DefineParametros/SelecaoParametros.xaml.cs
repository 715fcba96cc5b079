/*
 * Window listing every registered parameter for one client, company, access point or user. The
 * constructor works out the entity's type letter and key from its runtime type. It then loads one
 * row per registered name with that prefix, using a blank unsaved entity when nothing is stored
 * yet. A search box hides rows whose title does not contain the typed text. When the window
 * closes, the owning Principal window refreshes its button permissions.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

#endregion

namespace Titanium.Ambiente.DefineParametros
{
    /// <summary>
    /// Interaction logic for SelecaoParametros.xaml
    /// </summary>
    public partial class SelecaoParametros
    {
        #region ATRIBUTOS

        /// <summary>
        /// Type letter "C", "E", "P" or "U". It serves both as the name prefix filter and as the
        /// tipo_parametro value.
        /// </summary>
        public string TipoParametro;
        /// <summary>
        /// Key of the chosen entity. Each row receives it for filling the owner column on insert.
        /// </summary>
        public short  CodigoEntidadeParametro;

        /// <summary>
        /// Only the field matching the passed entity's type is set; the others stay null.
        /// </summary>
        public sistema_usuario           UsuarioParametros;
        public sistema_empresa           EmpresaParametros;
        public sistema_clientepacto      ClienteValrazoParametros;
        public sistema_ponto_de_acesso   PontoDeAcessoParametros;

        #endregion

        #region CONSTRUTOR

        public SelecaoParametros(object pessoaParametros)
        {
            MensagemStatus.ExibeStatus("Carregando os parâmetros...", CorFundo.CINZACLARO);

            InitializeComponent();

            // Matched by the full type name string, so only these four entity classes set the type
            // letter and key.
            switch (pessoaParametros.GetType().ToString())
            {
                case "Titanium.sistema_clientepacto":
                    TipoParametro              = "C";
                    ClienteValrazoParametros     = pessoaParametros as sistema_clientepacto;
                    tipoEmpresaClienteUsuarioLabel.Content = "Parâmetros de Cliente Valrazo";

                    // Header text is the formatted CNPJ followed by the company name.
                    nomeEmpresaClienteUsuarioLabel.Content = TrataString.FormataCnpj(ClienteValrazoParametros.nume_cnpj, false) + " " +
                                                             ClienteValrazoParametros.nome_razao_social;

                    CodigoEntidadeParametro    = ClienteValrazoParametros.codi_clientepacto;
                    break;
                case "Titanium.sistema_empresa":
                    TipoParametro              = "E";
                    EmpresaParametros          = pessoaParametros as sistema_empresa;
                    tipoEmpresaClienteUsuarioLabel.Content = "Parâmetros de Empresa";

                    nomeEmpresaClienteUsuarioLabel.Content = TrataString.FormataCnpj(EmpresaParametros.nume_cnpj, false) + " " +
                                                             EmpresaParametros.nome_razao_social;

                    CodigoEntidadeParametro    = EmpresaParametros.codi_empresa;
                    break;
                case "Titanium.sistema_ponto_de_acesso":
                    TipoParametro              = "P";
                    PontoDeAcessoParametros            = pessoaParametros as sistema_ponto_de_acesso;
                    tipoEmpresaClienteUsuarioLabel.Content = "Parâmetros do Ponto de Acesso";
                    nomeEmpresaClienteUsuarioLabel.Content = PontoDeAcessoParametros.nome_ponto_de_acesso;
                    CodigoEntidadeParametro    = PontoDeAcessoParametros.codi_ponto_de_acesso;
                    break;
                case "Titanium.sistema_usuario":
                    TipoParametro              = "U";
                    UsuarioParametros          = pessoaParametros as sistema_usuario;
                    tipoEmpresaClienteUsuarioLabel.Content = "Parâmetros de Usuário";
                    nomeEmpresaClienteUsuarioLabel.Content = UsuarioParametros.nome_usuario;
                    CodigoEntidadeParametro    = UsuarioParametros.codi_usuario;
                    break;
            }

            // Must run after the switch, because the query depends on TipoParametro and
            // CodigoEntidadeParametro.
            MontaListaParametros();

            pesquisaParametroTextBox.Focus();
        }
        #endregion

        #region METODOS

        private void MontaListaParametros()
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Registered names are filtered by their first letter; ToList fixes the list
                // before the per-name queries run.
                foreach (var itemNome in Login.NomeParametrosRegistrados.Where(p => p.StartsWith(TipoParametro)).ToList())
                {
                    // Issues one query per name. It requires the name, the type and the owner
                    // column that corresponds to the type letter to match the chosen key.
                    var parametroEncontrado = contexto.sistema_ambiente.FirstOrDefault(p => p.nome_parametro == itemNome && p.tipo_parametro == TipoParametro &&
                                                                                  ((TipoParametro == "C" && p.codi_clientepacto == CodigoEntidadeParametro) ||
                                                                                   (TipoParametro == "E" && p.codi_empresa == CodigoEntidadeParametro) ||
                                                                                   (TipoParametro == "P" && p.codi_ponto_de_acesso == CodigoEntidadeParametro) ||
                                                                                   (TipoParametro == "U" && p.codi_usuario == CodigoEntidadeParametro)));
                    if (parametroEncontrado == null)
                    {
                        // A missing record becomes an unsaved entity with an empty value. Its row
                        // therefore shows blank or unchecked, and Gravar inserts it.
                        parametroEncontrado = new sistema_ambiente
                        {
                            nome_parametro = itemNome,
                            desc_parametro = "",
                            tipo_parametro = TipoParametro
                        };
                    }

                    listaParametrosPanel.Children.Add(new ParametroItem(parametroEncontrado, CodigoEntidadeParametro));
                }
            }
        }

        private void DefineParametros_OnKeyDown(object sender, KeyEventArgs e)
        {
            // A row in edit mode marks Esc handled in its preview handler. The first Esc therefore
            // cancels the edit, and a later one closes the window.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                FecharButton_OnClick(null, null);
            }
            else if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                pesquisaParametroTextBox.Focus();
                e.Handled = true;
            }
        }

        private void PesquisaParametroTextBox_OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The typed text is trimmed and stripped of accents, but its case is left as typed. An
            // empty filter matches every title, so all rows show.
            var filtroParametro = TrataString.RemoveAcentos(pesquisaParametroTextBox.Text.Trim(), null);

            // Assumes every child of the panel is a ParametroItem, as MontaListaParametros builds
            // it.
            foreach (ParametroItem parametroItem in listaParametrosPanel.Children)
            {
                // Titles are uppercased and stripped of accents before the substring test.
                parametroItem.Visibility = TrataString.RemoveAcentos((parametroItem.tituloParametroLabel.Content as System.Windows.Controls.TextBlock).Text.ToUpper(), null).Contains(filtroParametro) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void FecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Closes the hosting window if there is one.
            GetWindow(this)?.Close();
        }

        private void SelecaoParametros_OnClosing(object sender, CancelEventArgs e)
        {
            // Refreshes the Principal window's buttons, whether it is the direct owner or the
            // owner's owner.
            if (Owner is Principal)
            {
                (Owner as Principal).AtualizaPermissoesBotoes();
            }
            else if (Owner.Owner is Principal)
            {
                (Owner.Owner as Principal).AtualizaPermissoesBotoes();
            }
        }
        #endregion

        private void PesquisaParametroTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Clears the status message shown while the list was loading.
            MensagemStatus.LimpaMensagemStatus();
        }
    }
}
