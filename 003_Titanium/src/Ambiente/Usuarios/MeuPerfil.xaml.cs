/*
 * Lets the logged-in user edit their own profile: photo, background image, password, and the
 * button and menu-header colors. The constructor binds the window to the caller's user set and
 * moves a shared static view to the logged-in user's record, and every handler then reads and
 * edits View.CurrentItem. Image changes show in the owner window at once. Password changes are
 * saved as soon as they are made, while photo, background and color edits wait for the confirm
 * button. Confirm saves the context and stores the edited record as Login.UsuarioRegistrado.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Usuarios
{
    public partial class MeuPerfil
    {
        /// <summary>
        /// Static, so it is shared by every MeuPerfil instance and reassigned by each new
        /// constructor; all handlers rely on it pointing at the record being edited.
        /// </summary>
        private static BindingListCollectionView View;
        /// <summary>
        /// The caller's context. SaveChanges on it writes every pending change tracked there, not
        /// only the edits made in this window.
        /// </summary>
        private TitaniumEntidades Contexto;
        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get { return nomeUsuarioTextBox; }
        }

        public MeuPerfil(TitaniumEntidades contexto)
        {
            // The user set becomes the data context, so its default collection view, fetched
            // below, is the one the markup's bindings follow.
            this.DataContext = contexto.sistema_usuario;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();

            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(this.DataContext);
            // First throws if the logged-in user's code is missing from the set, so the window
            // needs that record to be present.
            View.MoveCurrentTo(contexto.sistema_usuario.First(p => p.codi_usuario == Login.UsuarioRegistrado.codi_usuario));

            var itemAtual = View.CurrentItem as sistema_usuario;


            // Photo and background load the same way. OnLoad reads the whole file during EndInit
            // so the file is not kept open, and IgnoreImageCache makes a file replaced at the same
            // path load fresh. A load failure only shows an alert and leaves that image empty.
            if (!string.IsNullOrEmpty(itemAtual.path_imagem))
            {
                try
                {
                    var imagem = new BitmapImage();
                    imagem.BeginInit();
                    imagem.CacheOption = BitmapCacheOption.OnLoad;
                    imagem.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    imagem.UriSource = new Uri(itemAtual.path_imagem);
                    imagem.EndInit();

                    imagemFotoUsuario_Image.Source = imagem;
                }
                catch
                {
                    MensagemAlerta.Exibe("Falha ao carregar a Foto do Usuário:\n" + Login.UsuarioRegistrado.path_imagem);
                }
            }

            if (!string.IsNullOrEmpty(itemAtual.path_fundo))
            {
                try
                {
                    var imagem = new BitmapImage();
                    imagem.BeginInit();
                    imagem.CacheOption = BitmapCacheOption.OnLoad;
                    imagem.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    imagem.UriSource = new Uri(itemAtual.path_fundo);
                    imagem.EndInit();

                    imagemFundoTela_Imagem.Source = imagem;
                }
                catch
                {
                    MensagemAlerta.Exibe("Falha ao carregar a Tela de Fundo do Usuário:\n" + Login.UsuarioRegistrado.path_fundo);
                }
            }
        }

        private void MeuPerfil_OnActivated(object sender, EventArgs e)
        {
            this.Opacity = 1.0;
        }

        /// <summary>
        /// If the common folder exists, the chosen photo is copied into an Imagens folder under it
        /// and the record points at the copy; otherwise the record points at the picked file where
        /// it is.
        /// </summary>
        private void alterarImagemButton_OnClick(object sender, RoutedEventArgs e)
        {
            OpenFileDialog arquivo = new OpenFileDialog();
            arquivo.Multiselect = true;
            arquivo.Title = "Selecione a nova imagem do usuário";
            arquivo.Filter = "Arquivos de Imagem|*.jpg; *.png; *.bmp";

            var arquivosComunsValrazo = Login.PastaArquivosComunsValrazo;

            var itemSelecionado = View.CurrentItem as sistema_usuario;
            var pastaSelecionar = !string.IsNullOrWhiteSpace(itemSelecionado.path_imagem) ? itemSelecionado.path_imagem : arquivosComunsValrazo;

            if (Directory.Exists(pastaSelecionar))
            {
                arquivo.InitialDirectory = pastaSelecionar;
            }

            var itemAtual = View.CurrentItem as sistema_usuario;

            arquivo.FileOk += (o, args) =>
            {
                if (Directory.Exists(arquivosComunsValrazo))
                {
                    if (!Directory.Exists(arquivosComunsValrazo + @"\Imagens"))
                    {
                        Directory.CreateDirectory(arquivosComunsValrazo + @"\Imagens");
                    }
                    // A twelve-character timestamp prefix keeps copies of same-named files apart:
                    // picking C:\fotos\eu.png yields twelve digits followed by eu.png. An existing
                    // file with that name is overwritten.
                    var nomeArquivo = System.DateTime.Now.ToString("yyMMddHHmmss") + arquivo.FileName.Split('\\').Last();
                    File.Copy(arquivo.FileName, arquivosComunsValrazo + @"\Imagens\" + nomeArquivo, true);

                    itemAtual.path_imagem = arquivosComunsValrazo + @"\Imagens\" + nomeArquivo;
                }
                else
                {
                    itemAtual.path_imagem = arquivo.FileName;
                }

                // The image is built once and set both here and on the owner window's usuarioImage
                // element, which the owner must have. Both views show the change before
                // path_imagem is saved.
                var imagem = new BitmapImage();
                imagem.BeginInit();
                imagem.CacheOption = BitmapCacheOption.OnLoad;
                imagem.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                imagem.UriSource = new Uri(itemAtual.path_imagem);
                imagem.EndInit();

                ((System.Windows.Controls.Image)Window.GetWindow(this).Owner.FindName("usuarioImage")).Source = imagem;
                imagemFotoUsuario_Image.Source = imagem;
            };
            arquivo.ShowDialog(Window.GetWindow(this));
        }

        /// <summary>
        /// Decrypts the stored password and passes it to PopupAlteraSenha. On success, the new
        /// password is uppercased, encrypted with the same ValrazoCrypto arguments and saved at
        /// once, without waiting for the confirm button.
        /// </summary>
        private void AlterarSenhaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_usuario;
            var sc = new ValrazoCrypto(3637, 4515);
            var senhaAtual = sc.Descriptografa(itemAtual.senh_usuario);

            var popupSenha = new PopupAlteraSenha(Window.GetWindow(this), senhaAtual);
            popupSenha.SelecaoSucesso += (b, c) =>
            {
                // Stored the way the login and the user screen compare it.
                itemAtual.senh_usuario = sc.Criptografa(popupSenha.NovaSenha.ToUpper());
                Contexto.SaveChanges();
            };
            popupSenha.ShowDialog();
        }

        /// <summary>
        /// After a Yes, the password becomes the encrypted uppercase login and is saved
        /// immediately; for the login "caixa1", the stored value is the encryption of "CAIXA1".
        /// </summary>
        private void ReiniciarSenhaButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Ao confirmar, a senha do usuário se tornará igual a seu login. Deseja reiniciar a senha?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                return;

            (View.CurrentItem as sistema_usuario).senh_usuario = new ValrazoCrypto(3637, 4515).Criptografa((View.CurrentItem as sistema_usuario).logi_usuario.ToUpper());
            Contexto.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", senha reiniciada com sucesso", CorFundo.VERDE);
        }

        /// <summary>
        /// Follows the photo handler's copy rules but sets path_fundo.
        /// </summary>
        private void AlterarFundoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as sistema_usuario;
            OpenFileDialog arquivo = new OpenFileDialog();
            arquivo.Multiselect = true;
            arquivo.Title = "Selecione a nova imagem de fundo usuário";
            arquivo.Filter = "Arquivos de Imagem|*.jpg; *.png; *.bmp";

            var arquivosComunsValrazo = Login.PastaArquivosComunsValrazo;
            var pastaSelecionar = !string.IsNullOrWhiteSpace(itemAtual.path_imagem) ? itemAtual.path_imagem : arquivosComunsValrazo;

            if (Directory.Exists(pastaSelecionar))
            {
                arquivo.InitialDirectory = pastaSelecionar;
            }

            arquivo.FileOk += (o, args) =>
            {
                if (Directory.Exists(arquivosComunsValrazo))
                {
                    if (!Directory.Exists(arquivosComunsValrazo + @"\Imagens"))
                    {
                        Directory.CreateDirectory(arquivosComunsValrazo + @"\Imagens");
                    }
                    var nomeArquivo = System.DateTime.Now.ToString("yyMMddHHmmss") + arquivo.FileName.Split('\\').Last();
                    File.Copy(arquivo.FileName, arquivosComunsValrazo + @"\Imagens\" + nomeArquivo, true);

                    itemAtual.path_fundo = arquivosComunsValrazo + @"\Imagens\" + nomeArquivo;
                }
                else
                {
                    itemAtual.path_fundo = arquivo.FileName;
                }

                // Only when the edited record is the logged-in user is the image pushed to the
                // owner, whose Background must be an ImageBrush; that brush's image is replaced in
                // place.
                if (itemAtual.codi_usuario == Login.UsuarioRegistrado.codi_usuario)
                {
                    var imagem = new BitmapImage();
                    imagem.BeginInit();
                    imagem.CacheOption = BitmapCacheOption.OnLoad;
                    imagem.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    imagem.UriSource = new Uri(itemAtual.path_fundo);
                    imagem.EndInit();

                    ((System.Windows.Media.ImageBrush)Window.GetWindow(this).Owner.Background).ImageSource = imagem;
                    imagemFundoTela_Imagem.Source = imagem;
                }
            };
            arquivo.ShowDialog(Window.GetWindow(this));
        }

        /// <summary>
        /// The only save point for image and color edits; after saving, the edited record replaces
        /// Login.UsuarioRegistrado.
        /// </summary>
        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Contexto.SaveChanges();
            Login.UsuarioRegistrado = View.CurrentItem as sistema_usuario;
            Close();
        }

        /// <summary>
        /// Closes without saving. Edits stay on the record in the caller's tracked context, so a
        /// later SaveChanges on that context still writes them.
        /// </summary>
        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MeuPerfil_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CancelarButton_OnClick(null, null);
                return;
            }

            if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// A named color is stored by its name cut by Trunca(10). Any other color is stored as "#"
        /// plus Color.Name, which for an unnamed color is its ARGB value in hex, so ARGB
        /// 255,128,64,0 is stored as "#FF804000". The button-color handler below follows the same
        /// rule.
        /// </summary>
        private void corMenuCabecalhoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var item = View.CurrentItem as sistema_usuario;
            var cs = new System.Windows.Forms.ColorDialog();
            cs.AllowFullOpen = true;
            if (cs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (cs.Color.IsNamedColor)
                {
                    item.hexa_cor_cabecalho_menu = cs.Color.Name.Trunca(10);
                }
                else
                {
                    item.hexa_cor_cabecalho_menu = "#" + cs.Color.Name.ToUpper();
                }
            }
        }

        /// <summary>
        /// Clears the photo on the record, in this window and in the owner's usuarioImage element;
        /// the null path is saved only on confirm.
        /// </summary>
        private void removerImagemButton_OnClick(object sender, RoutedEventArgs e)
        {
            (View.CurrentItem as sistema_usuario).path_imagem = null;
            imagemFotoUsuario_Image.Source = null;

            ((System.Windows.Controls.Image)Window.GetWindow(this).Owner.FindName("usuarioImage")).Source = null;
        }

        /// <summary>
        /// Clears the background on the record, in this window and on the owner's ImageBrush; the
        /// null path is saved only on confirm.
        /// </summary>
        private void RemoverFundoButton_OnClick(object sender, RoutedEventArgs e)
        {
            (View.CurrentItem as sistema_usuario).path_fundo = null;
            imagemFundoTela_Imagem.Source = null;
            ((System.Windows.Media.ImageBrush)(Window.GetWindow(this).Owner.Background)).ImageSource = null;
        }

        private void corBotoesButton_OnClick(object sender, RoutedEventArgs e)
        {
            var item = View.CurrentItem as sistema_usuario;
            var cs = new System.Windows.Forms.ColorDialog();
            cs.AllowFullOpen = true;
            if (cs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (cs.Color.IsNamedColor)
                {
                    item.hexa_cor_botao = cs.Color.Name.Trunca(10);
                }
                else
                {
                    item.hexa_cor_botao = "#" + cs.Color.Name.ToUpper();
                }
            }
        }

        /// <summary>
        /// Sets both colors to empty strings on the record; like the other color edits, this is
        /// saved only on confirm.
        /// </summary>
        private void restaurarPadraoButton_OnClick(object sender, RoutedEventArgs e)
        {
            var item = View.CurrentItem as sistema_usuario;
            item.hexa_cor_botao = "";
            item.hexa_cor_cabecalho_menu = "";
        }
    }
}
