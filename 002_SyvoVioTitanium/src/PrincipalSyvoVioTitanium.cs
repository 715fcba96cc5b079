using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SyvoVio;
using SyvoVio.Ambiente.FechaMes;
using SyvoVio.Cadastro.MotoristasTaxis;
using SyvoVio.Cadastro.RotasDestinos;
using SyvoVio.Cadastro.VeiculosTaxis;
using SyvoVio.Movimento.ReajusteTabelaDePrecos;
using SyvoVio.Movimento.RegistrosDePlantao;
using SyvoVio.Movimento.TicketsCorridas;
using SyvoVio.Movimento.VigenciaDaBandeira2;
using Titanium;
using Titanium.Ambiente.ClienteValrazo;
using Titanium.Ambiente.CopiasSeguranca;
using Titanium.Ambiente.DefineParametros;
using Titanium.Ambiente.Empresa;
using Titanium.Ambiente.LicensaSoftware;
using Titanium.Ambiente.Usuarios;
using Titanium.Cadastro.Agenda;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Cadastro.DepartamentoSetor;
using Titanium.Cadastro.Funcionarios;
using Titanium.Cadastro.MarcasFabricantes;
using Titanium.Cadastro.MotoristaOperador;
using Titanium.Cadastro.PontoAcesso;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Cadastro.SafraEspecieSemente;
using Titanium.Cadastro.TabelasBase.Cargos;
using Titanium.Cadastro.Transportadoras;
using Titanium.Cadastro.Transportadores;
using Titanium.Cadastro.VeiculosMaquinasImoveis;
using Titanium.Controles;
using Titanium.Movimento.CartaFrete;
using Titanium.Movimento.MarcacaoPonto;
using Titanium.Movimento.PontoDeAcesso;
using Titanium.Utilitarios;
using Button = System.Windows.Controls.Button;

namespace SyvoVioTitanium
{
    /// <summary>
    /// Main window: the menu (tab → Panorama → PrincipalButton → PrincipalSubButton) with one entry
    /// per screen, the status and licence footer, the exit popup and the checks made after login.
    /// </summary>
    public class PrincipalSyvoVioTitanium : Principal
    {
        private readonly TextBlock statusTextBlock = new TextBlock { Margin = new Thickness(5), VerticalAlignment = VerticalAlignment.Center };
        private readonly Label licencaLabel = new Label { Visibility = Visibility.Collapsed };
        private readonly Button boletoButton = new Button { Visibility = Visibility.Collapsed, Margin = new Thickness(5, 0, 5, 0) };
        private readonly Image usuarioImage = new Image { Height = 32, Margin = new Thickness(5, 0, 0, 0) };

        #region Construtor

        public PrincipalSyvoVioTitanium()
        {
            Title = Login.NomeSistema + " Titanium " + Login.VersaoSistema + " - " + Login.EmpresaRegistrada.nome_fantasia + " - " + Login.UsuarioRegistrado.nome_usuario;
            WindowState = WindowState.Maximized;
            // StatusAtual raises this event without a null check; the backup, month close and
            // birthday screens write their progress there.
            StatusAtualAlterado += (o, a) => statusTextBlock.Text = StatusAtual;
            // The user's background and photo (MeuPerfil); ListaBase makes the lists shown here translucent over it.
            // MeuPerfil and Usuarios change them through the owner: its Background cast to ImageBrush (white
            // until one is chosen) and FindName("usuarioImage"), which needs this window's own name scope.
            Background = new ImageBrush(File.Exists(Login.UsuarioRegistrado.path_fundo) ? new BitmapImage(new Uri(Login.UsuarioRegistrado.path_fundo)) : BitmapSource.Create(1, 1, 96, 96, PixelFormats.Gray8, null, new byte[] { 255 }, 1));
            if (File.Exists(Login.UsuarioRegistrado.path_imagem))
                usuarioImage.Source = new BitmapImage(new Uri(Login.UsuarioRegistrado.path_imagem));
            NameScope.SetNameScope(this, new NameScope());
            RegisterName("usuarioImage", usuarioImage);

            // Lists open inside PainelPrincipal with the tabs hidden; ListaBase's Fechar reverts it.
            PanoramaAtual = new TabControl { Background = Brushes.Transparent };
            PainelPrincipal = new Grid { Visibility = Visibility.Collapsed };
            boletoButton.Click += (o, a) => GerenciadorHttp.DownloadBoletoValrazo();
            DockPanel.SetDock(licencaLabel, Dock.Right);
            DockPanel.SetDock(boletoButton, Dock.Right);
            var rodape = new DockPanel { Children = { licencaLabel, boletoButton, usuarioImage, statusTextBlock } };
            DockPanel.SetDock(rodape, Dock.Bottom);
            Content = new DockPanel { Children = { rodape, new Grid { Children = { PanoramaAtual, PainelPrincipal } } } };

            CriaMenu();
            Loaded += PrincipalSyvoVioTitanium_Loaded;
        }

        #endregion Construtor

        #region Menu

        private void CriaMenu()
        {
            const string taxi = "SyvoVio", cadastros = "Cadastros Gerais", ambiente = "Ambiente";

            // Lists check the Visualizar permission they name themselves (MostraLista); the other
            // screens get the permission they name here, or none when they name none.
            Entrada(taxi, "_Cadastros", "_Veículos / Táxis", () => MostraLista(new ListaVeiculosTaxis(null)));
            Entrada(taxi, "_Cadastros", "_Motoristas", () => MostraLista(new ListaMotoristasTaxis(null)));
            Entrada(taxi, "_Cadastros", "_Rotas / Destinos", () => MostraLista(new ListaRotasDestinos(new SyvoVioEntidades(Login.ConexaoStringSyvoVio))));
            Entrada(taxi, "_Movimento", "_Emitir Ticket", () => new Popup(new DetalheTicketsCorridasInclusao(new SyvoVioEntidades(Login.ConexaoStringSyvoVio), null), this).ShowDialog(),
                SyvoVio.Permissoes.SyvoVio_Movimento_TicketsCorridasTL, TipoPermissao.Incluir);
            Entrada(taxi, "_Movimento", "_Tickets / Corridas", () => MostraLista(new ListaTicketsCorridas()));
            Entrada(taxi, "_Movimento", "_Plantões", () => MostraLista(new ListaRegistrosDePlantao()));
            Entrada(taxi, "_Movimento", "_Reajuste da Tabela", () => MostraLista(new ListaReajusteTabelaDePrecos()));
            Entrada(taxi, "_Movimento", "_Vigência da Bandeira 2", () => MostraLista(new ListaVigenciaDaBandeira2()));
            Entrada(taxi, "_Movimento", "_Fechamento do Mês", () => new JanelaFechaMes { Owner = this }.ShowDialog());

            Entrada(cadastros, "_Relacionamentos", "_Clientes", () => MostraLista(new ListaRelacionamentos('C')));
            Entrada(cadastros, "_Relacionamentos", "_Fornecedores", () => MostraLista(new ListaRelacionamentos('F')));
            Entrada(cadastros, "_Relacionamentos", "_Agenda de Contatos", () => new PopupAgenda(this).ShowDialog(), Titanium.Permissoes.Titanium_Cadastro_RelacionamentosTL);
            Entrada(cadastros, "_Relacionamentos", "A_niversariantes", () => new AvisoAniversariantes(this, false) { Owner = this }.ShowDialog());
            Entrada(cadastros, "_Pessoal", "_Funcionários", () => MostraLista(new ListaFuncionarios()));
            Entrada(cadastros, "_Pessoal", "_Cargos", () => MostraLista(new ListaCargos()));
            Entrada(cadastros, "_Pessoal", "_Departamentos / Setores", () => MostraLista(new ListaDepartamentoSetor(null)));
            Entrada(cadastros, "_Pessoal", "_Motoristas / Operadores", () => MostraLista(new ListaMotoristaOperador()));
            Entrada(cadastros, "P_onto", "_Registrar Ponto", () => new PopupPonto(this).ShowDialog());
            Entrada(cadastros, "P_onto", "_Marcações de Ponto", () => MostraLista(new ListaMarcacaoPonto()));
            Entrada(cadastros, "_Transporte", "_Transportadores", () => MostraLista(new ListaTransportadores(null)));
            Entrada(cadastros, "_Transporte", "Transportador_as", () => MostraLista(new ListaTransportadoras(null)));
            Entrada(cadastros, "_Transporte", "Cartas _Frete", () => MostraLista(new ListaCartaFrete()));
            Entrada(cadastros, "T_abelas", "_Marcas / Fabricantes", () => MostraLista(new ListaMarcasFabricantes()));
            Entrada(cadastros, "T_abelas", "Categorias de _Imobilizado", () => MostraLista(new ListaCategoriaImobilizado(null)));
            Entrada(cadastros, "T_abelas", "_Contas Operacionais", () => MostraLista(new ListaContaOperacional()));
            Entrada(cadastros, "T_abelas", "Centros de C_ustos", () => MostraLista(new ListaCentroDeCustos()));
            Entrada(cadastros, "T_abelas", "_Safras / Espécies", () => MostraLista(new ListaSafras()));

            // The list includes new companies (within the licence's limit) and opens each one.
            Entrada(ambiente, "_Empresa", "_Empresas / Filiais", () => MostraLista(new ListaEmpresa()));
            Entrada(ambiente, "_Empresa", "_Cliente Licenciado", () =>
            {
                // One licensee row per database; none yet starts its insertion.
                var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
                new Popup(new DetalheClienteValrazo(contexto, contexto.sistema_clientepacto.FirstOrDefault()), this).ShowDialog();
            }, Titanium.Permissoes.Titanium_Ambiente_EmpresasTL);
            Entrada(ambiente, "_Empresa", "P_arâmetros", () => new SelecaoParametros(Login.EmpresaRegistrada) { Owner = this }.ShowDialog(), Titanium.Permissoes.Titanium_Ambiente_EmpresasTL);
            Entrada(ambiente, "_Empresa", "_Pontos de Acesso", () => MostraLista(new ListaPontoAcesso()));
            Entrada(ambiente, "_Empresa", "_Gerenciador de TEF", () =>
            {
                // The screen edits this workstation's row, loaded in a context of its own (Login.PontoDeAcesso may be
                // another context's row); confirming saves it (SelecaoSucesso must have a handler) and the session takes it.
                var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
                var pontoDeAcesso = contexto.sistema_ponto_de_acesso.First(p => p.codi_ponto_de_acesso == Login.PontoDeAcesso.codi_ponto_de_acesso);
                var selecao = new SelecaoGerenciadorTef(pontoDeAcesso) { Owner = this };
                selecao.SelecaoSucesso += (o, a) =>
                {
                    contexto.SaveChanges();
                    Login.PontoDeAcesso = pontoDeAcesso;
                };
                selecao.ShowDialog();
            }, Titanium.Permissoes.Titanium_Ambiente_PontoDeAcessoTL);
            Entrada(ambiente, "_Usuários", "_Usuários e Permissões", () => MostraLista(new ListaUsuarios()));
            Entrada(ambiente, "_Usuários", "_Relação de Usuários", () => new Report(new RelatorioBase("Usuários - Relação", "Lista os usuários cadastrados no Sistema.", new UsuariosSintetico()), true),
                Titanium.Permissoes.Titanium_Gerencial_GerenciamentoDeUsuariosTL);
            Entrada(ambiente, "_Usuários", "_Meu Perfil", () => new MeuPerfil(new TitaniumEntidades(Login.ConexaoStringTitanium)) { Owner = this }.ShowDialog());
            Entrada(ambiente, "_Ferramentas", "_Cópia de Segurança", () => new JanelaCopia { Owner = this }.ShowDialog());
            Entrada(ambiente, "_Ferramentas", "_Restaurar Cópia", () => new JanelaRestaura { Owner = this }.ShowDialog());
            Entrada(ambiente, "_Ferramentas", "_Liberação de Licença", () => new LiberacaoLicencaOffLine { Owner = this }.ShowDialog());
            // The monitor reads the vendor's shares, so only the vendor's database offers it.
            if (Login.BancoAdmValrazo)
                Entrada(ambiente, "_Ferramentas", "_Monitor de Acessos", () => new SelecaoAcessoCliente(new TitaniumEntidades(Login.ConexaoStringTitanium)) { Owner = this }.ShowDialog());

            // The time clock shows only for companies (or the client) with this parameter "S".
            Grupo(cadastros, "P_onto").ParametroAcesso1 = SyvoVio.Parametros.E_UTILIZA_MARCACAO_PONTO_SN.ToString();
            foreach (var aba in new[] { taxi, cadastros, ambiente })
                Grupo(aba, "_Sair").Click += (o, a) => AbrePopupSair();
        }

        /// <summary>
        /// The group button of a tab, creating the tab (a Panorama) and the button when missing.
        /// </summary>
        private PrincipalButton Grupo(string aba, string titulo)
        {
            var tab = PanoramaAtual.Items.Cast<TabItem>().FirstOrDefault(t => (string)t.Header == aba);
            if (tab == null)
                PanoramaAtual.Items.Add(tab = new TabItem { Header = aba, Content = new Panorama() });
            var panorama = (Panorama)tab.Content;
            var botao = panorama.Principal.FirstOrDefault(b => b.Titulo == titulo);
            if (botao == null)
                panorama.Principal.Add(botao = new PrincipalButton { Titulo = titulo });
            return botao;
        }

        /// <summary>
        /// One menu entry: a sub-button of the group that runs acao when the user holds the
        /// permission (none when null). Failures are shown the way ListaBase shows them.
        /// </summary>
        private void Entrada(string aba, string grupo, string titulo, Action acao, Enum permissao = null, TipoPermissao tipo = TipoPermissao.Visualizar)
        {
            var botao = new PrincipalSubButton { Titulo = titulo };
            botao.Click += (o, a) =>
            {
                if (permissao != null && !GerenciadorPermissoes.UsuarioAtualPossui(permissao, tipo, this, false, true))
                    return;
                try
                {
                    acao();
                }
                catch (Exception excecao)
                {
                    ExcecaoValrazo.mostrarMensagem("Falha ao abrir " + titulo.Replace("_", ""), null, excecao);
                }
            };
            Grupo(aba, grupo).SubMenu.Add(botao);
        }

        /// <summary>
        /// Shows a list in place of the tabs, after the same Visualizar check Popup makes.
        /// </summary>
        private void MostraLista(ILista lista)
        {
            // ListaBase's constructor sets the busy cursor; Popup clears it on Loaded, here it is cleared now.
            Mouse.OverrideCursor = null;
            if (!GerenciadorPermissoes.UsuarioAtualPossui(lista.PermissaoTela, TipoPermissao.Visualizar, this, false, true))
                return;
            PainelPrincipal.Children.Add((UIElement)lista);
            PanoramaAtual.Visibility = Visibility.Collapsed;
            PainelPrincipal.Visibility = Visibility.Visible;
        }

        #endregion Menu

        #region Eventos e Métodos

        private void PrincipalSyvoVioTitanium_Loaded(object sender, RoutedEventArgs e)
        {
            // SistemaBloqueado shows the expiry warning itself and is true past the block limit.
            // The offline release is then the only way on; without it the program ends.
            if (GerenciadorLicenca.SistemaBloqueado())
            {
                new LiberacaoLicencaOffLine { Owner = this }.ShowDialog();
                if (Login.ValidadeLicenca < DateTime.Today)
                {
                    Application.Current.Shutdown();
                    return;
                }
            }

            var rodape = ObterInformacoesRodape();
            licencaLabel.Content = rodape.MensagemValidadeLicenca;
            licencaLabel.Background = rodape.CorFundo;
            licencaLabel.Foreground = rodape.CorTexto;
            licencaLabel.Visibility = rodape.MostrarLicenca ? Visibility.Visible : Visibility.Collapsed;
            boletoButton.Content = rodape.MensagemBoleto;
            boletoButton.Visibility = rodape.MostrarBoleto ? Visibility.Visible : Visibility.Collapsed;

            // The notice's check box stores today's date to skip it for the rest of the day; with
            // no birthday it closes by itself.
            if (GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Titanium.Parametros.U_DATA_NAO_EXIBIR_TELA_AVISO_AO_LOGAR) != DateTime.Today.ToShortDateString())
                new AvisoAniversariantes(this, true) { Owner = this }.ShowDialog();

            // BackupAutomatico applies its own conditions (parameter, PDV, build, user, 4 hours).
            GerenciadorBackup.BackupAutomatico(this, Login.PontoDeAcesso?.path_backup_ponto_acesso);
        }

        /// <summary>
        /// PopupSair writes the logout, then exits (with the end-of-day backup offer), or raises
        /// NotificaSaidaSistema to switch user, which is handled here.
        /// </summary>
        private void AbrePopupSair()
        {
            var popupSair = new PopupSair { Owner = this };
            popupSair.NotificaSaidaSistema += (o, a) =>
            {
                // The new login raises Login.UsuarioValidacao, and App opens a new main window.
                popupSair.Close();
                new LoginSyvoVioTitanium(false).Show();
                Close();
            };
            popupSair.ShowDialog();
        }

        /// <summary>
        /// Esc opens the exit popup; the underlined letter of a title (Atalho) clicks that button,
        /// first among the open group's sub-buttons, then among the groups.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || PanoramaAtual.Visibility != Visibility.Visible)
                return;
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                AbrePopupSair();
                return;
            }
            var letra = e.Key.ToString();
            var panorama = (Panorama)((TabItem)PanoramaAtual.SelectedItem).Content;
            var grupoAberto = panorama.Principal.FirstOrDefault(p => p.EstaExpandido);
            var botao = (Button)grupoAberto?.SubMenu.FirstOrDefault(s => s.IsVisible && s.Atalho == letra) ?? panorama.Principal.FirstOrDefault(p => p.IsVisible && p.Atalho == letra);
            if (botao == null)
                return;
            e.Handled = true;
            botao.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        #endregion Eventos e Métodos
    }
}
