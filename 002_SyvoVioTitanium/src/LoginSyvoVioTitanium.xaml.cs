using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Linq;
using Titanium;
using System.ComponentModel;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Windows.Media;

namespace SyvoVioTitanium
{
	public partial class LoginSyvoVioTitanium : Login
    {
        public static sistema_permissao permissoesUsuario;


        bool EntraAutomaticamente;

        public LoginSyvoVioTitanium(bool entraAutomaticamente)
        {
            EntraAutomaticamente = entraAutomaticamente;
            InitializeComponent();
            label4.Content = "Fornecedor Exemplo (2016 -" + DateTime.Today.Year.ToString() + ")";
		    telaBoasVindas();
            loginTextBox.Focus();
        }
        void entraNoSistema()
        {
            Login.HoraLogin = DateTime.Now;
            statusLabel.Content = "Verificando Conexão com o Banco de Dados...";
            Mouse.OverrideCursor = App.AraraCursor;
            string testaConexao = Login.TestaConexaoClienteValrazo();
            if (testaConexao == "-1")
            {
                loginTextBox.Focus();
                return;
            }
            if (testaConexao == "-2")
            {
                List<Type> contextos = new List<Type>();
                List<Tabela> tabelas = new List<Tabela>();
                tabelas.AddRange((new Titanium.Estrutura()).Tabelas.Where(tabela => tabela.Nome == "sistema_clientepacto" || tabela.Nome == "sistema_empresa"));
                (new EstruturaBase(tabelas)).VerificaEstruturaAsync(true, contextos);
                loginTextBox.Focus();
                return;
            }
            statusLabel.Content = "Autenticando Usuário...";
            try
            {
                statusLabel.Content = "Autenticando o Ponto de Acesso...";
                if (Login.ValidaPontoDeAcesso() == false)
                {
                    loginTextBox.Focus();
                    return;
                }
                statusLabel.Content = "Autenticando Usuário...";

                string login = loginTextBox.Text.Trim();
                string senha = senhaPasswordBox.Password.Trim();

                if (Login.VersaoSistema.Contains(".") == false)
                {
                    if (string.IsNullOrEmpty(login) || login == "TPS")
                    {
                        login = "TPS";
                        senha = Login.ObterSenhaDoDia();
                    }
                }
                if (Login.ValidaUsuario(login, senha) == false)
                {
                    loginTextBox.Focus();
                    return;
                }
                Login.CarregaListaParametros(Login.ContextoTitanium);
                string ultimaEmpresaAcessada = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.U_ULTIMA_EMPRESA_ACESSADA);
                short codigoUltimaEmpresaAcessada = 0;
                short.TryParse(ultimaEmpresaAcessada, out codigoUltimaEmpresaAcessada);

                Login.EmpresaRegistrada = Login.ContextoTitanium.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigoUltimaEmpresaAcessada) ?? Login.ContextoTitanium.sistema_empresa.First();
                DateTime.TryParse(new ValrazoCrypto().Descriptografa(Login.ClienteValrazo.vali_licenca_syvovio), out Login.ValidadeLicenca);

                string erroCheck = GerenciadorAtualizacao.ChecarArquivosComuns();
                if (erroCheck != "Ok")
                {
                    Mouse.OverrideCursor = null;
                    MensagemAlerta.Exibe(erroCheck, CorFundo.VERMELHO);
                }

                GerenciadorAtualizacao.AutoUpdate("AutoUpdate");
                GerenciadorAtualizacao.VerificaVersoesNaRede();
                if (Login.VersaoAtualizadaNaRede < Login.VersaoInstaladaNaEstacao)
                {
                    EstruturaButton_Click(null, null);
                    return;
                }

                GerenciadorLicenca.CheckLicenca(Login.ContextoTitanium);

                Login.ValidaUsuario();
                Close();
            }
            catch (Exception ex)
            {
                if (ex.Message == "A sequência não contém elementos")
                {
                    MessageBox.Show("O usuário ou senha informados são inválidos.");
                    loginTextBox.Focus();
                    return;
                }
                if (ex.InnerException != null && ex.InnerException.Message != null)
                {
                    if ((ex.InnerException.Message.Contains("Table") && ex.InnerException.Message.Contains("doesn't exist")) ||
                       (ex.InnerException.Message.ToUpper().Contains("UNKNOWN COLUMN")))
                    {
                        EstruturaButton_Click(null, null);
                        return;
                    }
                }

                ExcecaoValrazo.mostrarMensagem("Falha no Login ", null, ex);
            }
        }

		private void GravarButton_Click(object sender, RoutedEventArgs e)
        {
            if (enderecoServidorTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show("Nenhum endereço de servidor foi especificado.");
                enderecoServidorTextBox.Focus();
                return;
            }
            if (nomeBancoDeDadosTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show("Nenhum banco de dados foi especificado.");
                nomeBancoDeDadosTextBox.Focus();
                return;
            }

            Settings.Default.enderecoBanco = enderecoServidorTextBox.Text;
            Settings.Default.nomeBanco = nomeBancoDeDadosTextBox.Text.ToLower();

            Settings.Default.Save();
			AtualizaConexaoSyvoVioTitanium();

			AtualizaOdbc();
			MessageBox.Show("Endereço de servidor alterado com sucesso:" +
				"\n\nIdentificação do Servidor:" + enderecoServidorTextBox.Text +
				"\nNome do Banco de Dados   :" + nomeBancoDeDadosTextBox.Text +
				"\n\nInicie novamente o Sistema para que sejam aplicadas as alterações.");
			expanderConfiguracoesAcesso.IsExpanded = false;
        }
        private void expanderConfiguracoesAcesso_Expanded(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = App.AraraCursor;
            enderecoServidorTextBox.Text = Settings.Default.enderecoBanco;
            nomeBancoDeDadosTextBox.Text = Settings.Default.nomeBanco.ToUpper();
            bool temAcesso = ((loginTextBox.Text == "TPS" && senhaPasswordBox.Password == Login.ObterSenhaDoDia()) ||
                                             Login.VersaoSistema.Contains(".") == false);
            enderecoServidorTextBox.Focusable = temAcesso;
            nomeBancoDeDadosTextBox.Focusable = temAcesso;
            GravarButton.Focusable = temAcesso;

            MySql.Data.MySqlClient.MySqlConnection conexao = new MySql.Data.MySqlClient.MySqlConnection("server=" + Settings.Default.enderecoBanco + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer);
            try
            {
                conexao.Open();

                MySql.Data.MySqlClient.MySqlDataReader dr = new MySql.Data.MySqlClient.MySqlCommand("SHOW DATABASES;", conexao).ExecuteReader();
                listaNomesBDComboBox.Items.Clear();
                while (dr.Read())
                {
                    string nome = "";
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        nome += dr.GetValue(i).ToString().ToUpper();
                    }
                    if (!nome.Contains("SCHEMA") && nome != "MYSQL" && nome != "TEST" && nome != "SYS")
                    {
                        listaNomesBDComboBox.Items.Add(nome);
                    }
                }
                conexao.Close();
                listaNomesBDComboBox.SelectedValue = nomeBancoDeDadosTextBox.Text;
                listaNomesBDComboBox.Focusable = listaNomesBDComboBox.Items.Count > 1;
                Mouse.OverrideCursor = null;
            }
            catch (Exception)
            {
                Mouse.OverrideCursor = null;
                conexao.Close();
            }
        }
		private void listaNomesBD_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listaNomesBDComboBox != null && listaNomesBDComboBox.SelectedValue != null)
            {
                nomeBancoDeDadosTextBox.Text = listaNomesBDComboBox.SelectedValue.ToString().ToUpper();
            }
        }
        private void buttonSair_Click(object sender, RoutedEventArgs e)
        {
            statusLabel.Content = "Encerrando o Sistema...";
            Application.Current.Shutdown();
        }
        private void buttonEntrar_Click(object sender, RoutedEventArgs e)
        {
            statusLabel.Content = "Verificando Dados do Usuário...";
            if (string.IsNullOrEmpty(loginTextBox.Text) && Login.VersaoSistema.Contains("."))
            {
                MensagemAlerta.Exibe("Por favor, informe o Login do Usuário...", CorFundo.VERMELHO);
                loginTextBox.Focus();
                return;
            }
            if (string.IsNullOrEmpty(senhaPasswordBox.Password) && Login.VersaoSistema.Contains("."))
            {
                MensagemAlerta.Exibe("Por gentileza, informe a Senha do Usuário...", CorFundo.VERMELHO);
                senhaPasswordBox.Focus();
                return;
            }
            statusLabel.Content = "Entrando no Sistema. Aguarde...";
            entraNoSistema();
            statusLabel.Content = "Seja bem vindo! Digite o Login e a Senha...";
        }

		private void senhaPasswordBox_GotFocus(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = null;
            senhaPasswordBox.Background = System.Windows.Media.Brushes.LimeGreen;
            senhaPasswordBox.SelectAll();
        }
		private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            statusLabel.Content = "Carregando Configurações do Sistema...";
            AtualizaConexaoSyvoVioTitanium();

            Settings.Default.Save();
            Login.VersaoOs = Environment.OSVersion.Version.ToString();
            statusLabel.Content = "Atualizando Fonte de Dados...";
            AtualizaOdbc();
            statusLabel.Content = "Seja bem vindo! Digite o Login e a Senha...";
            labelVersao.Content = Login.VersaoSistema;
            if (EntraAutomaticamente)
            {
                if (Login.VersaoSistema.Contains(".") == false)
                {
                    statusLabel.Content = "Autenticando Suporte Técnico...";
                    loginTextBox.Text = "TPS";
                    buttonEntrar.Focus();
                    (new ButtonAutomationPeer(buttonEntrar).GetPattern(PatternInterface.Invoke) as System.Windows.Automation.Provider.IInvokeProvider).Invoke();
                }
            }
        }
		private void EstruturaButton_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = null;
            if (Login.ClienteValrazo == null)
            {
                Login.TestaConexaoClienteValrazo();
            }
            List<Type> contextos = new List<Type>();
            contextos.Add(typeof(Titanium.Dados));
            contextos.Add(typeof(SyvoVio.Dados));
            List<Tabela> tabelas = new List<Tabela>();
            tabelas.AddRange((new Titanium.Estrutura()).Tabelas);
            tabelas.AddRange((new SyvoVio.Estrutura()).Tabelas);
            //Cria as estruturas dos BD TitaniumEntidades e SyvoVioEntidades separadamente, para que fluam em paralelo
            BackgroundWorker funcao = new BackgroundWorker();
            funcao.DoWork += delegate (object s, DoWorkEventArgs args)
            {
                new Titanium.Dados();
                new SyvoVio.Dados();
            };
            funcao.RunWorkerAsync();
            (new EstruturaBase(tabelas)).VerificaEstruturaAsync(true, contextos);

            //Deixa todos com acesso a tudo
            try
            {
                foreach (var empresa in Login.ContextoTitanium.sistema_empresa.ToList())
                {
                    short codigoEmpresa = (Login.EmpresaRegistrada = empresa).codi_empresa;
                    foreach (var usuario in Login.ContextoTitanium.sistema_usuario.ToList())
                    {
                        GerenciadorPermissoes.InicializaPermissoes(codigoEmpresa, usuario, typeof(Titanium.Permissoes));
                        GerenciadorPermissoes.InicializaPermissoes(codigoEmpresa, usuario, typeof(SyvoVio.Permissoes));
                    }
                }
            }
            catch
            {
            }
        }
		private void senhaPasswordBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                statusLabel.Content = "Autenticando Usuário...";
                buttonEntrar_Click(null, null);
            }
        }

		private void loginTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = null;
            statusLabel.Content = "Seja bem vindo! Digite o Login e a Senha...";
        }
		private void Window_Preview_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape) //tecla ESC
            {
                buttonSair_Click(null, null);
            }
        }

		private void senhaPasswordBox_LostFocus(object sender, RoutedEventArgs e)
        {
            senhaPasswordBox.Background = Brushes.White;
        }
		private void CriarButton_Click(object sender, RoutedEventArgs e)
        {
            string nomeBD = listaNomesBDComboBox.Text.Replace(" ", "_").Replace("-", "_").Replace(".", "_");
            if (!nomeBD.Contains("_") && nomeBD.ToUpper() != "TITANIUM")
            {
                MensagemAlerta.Exibe("O nome do Banco de Dados " + nomeBD + " está fora do padrão" +
                                 "\nfalta o caracter '_' separando o código indicador da CIDADE.", CorFundo.LARANJA);
                if (Login.VersaoSistema.Contains("."))
                {
                    listaNomesBDComboBox.Focus();
                    return;
                }
            }
            if (MensagemAlerta.Pergunta("Você tem certeza que quer INICIALIZAR" +
                                   "\no Banco de Dados " + nomeBD + " ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
            {
                return;
            }
            MensagemStatus.ExibeStatus("Inicializando o Banco de Dados \n" + nomeBD, CorFundo.CINZA);

            string enderecoBanco = Settings.Default.enderecoBanco; //só para poder usar localhost
            if (Settings.Default.enderecoBanco.ToUpper() == System.Windows.Forms.SystemInformation.ComputerName.ToUpper())
            {
                enderecoBanco = "LOCALHOST";
            }

            MySql.Data.MySqlClient.MySqlConnection conexao = new MySql.Data.MySqlClient.MySqlConnection("server=" + enderecoBanco + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer);
            try
            {
                conexao.Open();
                MySql.Data.MySqlClient.MySqlCommand comando = new MySql.Data.MySqlClient.MySqlCommand("CREATE DATABASE `" + nomeBD.Replace("`", "``") + "`;", conexao);
                comando.CommandType = System.Data.CommandType.Text;
                MySql.Data.MySqlClient.MySqlTransaction transacao = conexao.BeginTransaction();
                comando.ExecuteNonQuery();
                transacao.Commit();
                listaNomesBDComboBox.Items.Add(nomeBD);
                Settings.Default.nomeBanco = nomeBD.ToLower();
                Settings.Default.Save();
                AtualizaConexaoSyvoVioTitanium();

                conexao.Close();

                string caminhoBdBasico = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "BdZerado.bkz");
                GerenciadorBackup preparaBase = new GerenciadorBackup();
                if (preparaBase.RestauraBackupSistemaArquivosLocal(caminhoBdBasico) == false)
                {
                    MensagemAlerta.Exibe("Ocorreu um erro ao Criar BD Zerado.\n" + preparaBase.ErroOcorrido.Message, CorFundo.LARANJA);
                    return;
                }

                EstruturaButton_Click(null, null);
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                conexao.Close();
                nomeBancoDeDadosTextBox.Focus();
                if (ex.Message.Contains("database exist"))
                {
                    MensagemAlerta.Exibe("O Banco de Dados " + nomeBD + " JÁ existe !", CorFundo.VERMELHO);
                }
                else
                {
                    MensagemAlerta.Exibe("Erro:" + ex.Message.ToString(), CorFundo.LARANJA);
                }
            }
        }

		private void AtualizaConexaoSyvoVioTitanium()
        {
            Login.AtualizaConexao("TitaniumEntidades");
            Login.AtualizaConexao("SyvoVioEntidades");
        }
	}
}
