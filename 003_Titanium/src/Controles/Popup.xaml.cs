using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    ///     Lógica interna para Popup.
    /// </summary>
    public partial class Popup
    {
        /// <summary>
        ///     View que será mostrada no Popup.
        /// </summary>
        public static object DetalheView;


        /// <summary>
        ///     Popup no qual serão mostradas a views de Detalhe, Adicionar, Editar...
        /// </summary>
        /// <param name="detalhe"> View na qual irá ser inserida no popup. </param>
        /// <param name="owner"> Janela na qual o popup irá pertencer. </param>
        public Popup(UIElement detalhe, Window owner)
        {
            // The field is static, so it always holds the view of the most recently built popup.
            DetalheView = detalhe;
            InitializeComponent();

            // Without view permission the window is hidden and shrunk to zero, then closes on its
            // first activation. The early return skips the Loaded handler below, so the cursor is
            // cleared here.
            if (detalhe is ILista && !GerenciadorPermissoes.UsuarioAtualPossui (((ILista) detalhe).PermissaoTela,
                    TipoPermissao.Visualizar, owner, false, false))
            {
                Mouse.OverrideCursor = null;
                Height = 0;
                Width = 0;
                Hide();

                Activated += (b, c) =>
                 {
                     Close();
                 };

                return;
            }

            if (owner != null)
            {
                Owner = owner;
                Owner.Opacity = .7;
            }

            //Caso a view seja a "DetalheVendaPdv" ou a tela seja pequena não bota a margem, pois a margem é maior que a tela.
            if (DetalheView.ToString().Split('.').Last() == "DetalheVendaPdv"
                ||
                System.Windows.Forms.SystemInformation.VirtualScreen.Width <= 1024 ||
                SystemParameters.PrimaryScreenWidth <= 1024
                )
            {
                conteudoStackPanel.Margin = new Thickness(0);
            }

            conteudoStackPanel.Children.Add(detalhe);
            
            // Restores the opacity that was dimmed to 0.7 when the owner was set.
            Closing += (b, c) =>
             {
                 if (Owner != null)
                     Owner.Opacity = 1;
             };


            Loaded += (b, c) =>
             {
                 Mouse.OverrideCursor = null;
             };
        }

        /// <summary>
        ///     Torna um componente ativo para entrada de informações quando o popup é inicializado.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focuses the first element in the tree that implements IControleValrazo, such as
            // MoedaTextBox. Nothing is focused if none is found.
            if (TreeHelper.FindChildren<UIElement>(this).Any(p => p is IControleValrazo))
                TreeHelper.FindChildren<UIElement>(this).First(p => p is IControleValrazo).Focus();
        }


        /// <summary>
        ///     Arruma o opacity do conteúdo quando a janela entra em foco e sai de foco.
        /// </summary>
        private void PopupDetalhe_OnActivated(object sender, EventArgs e)
        {
            conteudoStackPanel.Opacity = 1;
        }

        private void PopupDetalhe_OnDeactivated(object sender, EventArgs e)
        {
            conteudoStackPanel.Opacity = .9;
        }
    }
}
