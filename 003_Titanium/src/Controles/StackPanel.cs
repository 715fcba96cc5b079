/*
 * StackPanel that collapses itself unless the current user holds a permission and a parameter
 * equals "S". Both flags start true. Each write-only property updates one flag and recomputes
 * Visibility from both, so setting only one still works and the order of setting does not matter.
 */
namespace Titanium.Controles
{
    using System.Windows;
    using Utilitarios;

    public class StackPanel : System.Windows.Controls.StackPanel
    {
        private bool possuiPermissao = true;
        private bool possuiParametro = true;

        public Permissoes Permissao
        {
            set
            {
                try
                {
                    // An exception from the permission check is swallowed, so the previous flag
                    // and visibility stay in place.
                    this.possuiPermissao = GerenciadorPermissoes.UsuarioAtualPossui(value);
                    this.ModificaVisibilidade(this.possuiPermissao, this.possuiParametro);
                }
                catch
                {
                    ;
                }
            }
        }

        public Parametros Parametro
        {
            set
            {
                // The first letter of the enum member's name picks where the parameter is read: E
                // from the logged company, U from the logged user, C from the company's
                // sistema_clientepacto. Any other letter leaves the flag unchanged.
                switch (value.ToString()[0])
                {
                    case 'E':
                        this.possuiParametro = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, value) == "S";
                        break;
                    case 'U':
                        this.possuiParametro = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, value) == "S";
                        break;
                    case 'C':
                        this.possuiParametro = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada.sistema_clientepacto, value) == "S";
                        break;
                }
                this.ModificaVisibilidade(this.possuiPermissao, this.possuiParametro);
            }
        }

        private void ModificaVisibilidade(bool possuiPermissao, bool possuiParametro)
        {
            try
            {
                this.Visibility = possuiPermissao & possuiParametro ? Visibility.Visible : Visibility.Collapsed;
            }
            catch
            {
                ;
            }
        }
    }
}
