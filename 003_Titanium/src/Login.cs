using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using Titanium.Controles;
using Titanium.Utilitarios;
using SystemInformation = System.Windows.Forms.SystemInformation;

namespace Titanium
{
    /// <summary>
    /// Base of each program's login window, and the session every screen reads: connection
    /// strings, the logged-in client, company, access point and user, the licence data and the
    /// registered permissions and parameters. Code-only, because WPF cannot base a XAML window on
    /// another XAML window.
    /// </summary>
    public class Login : Window
    {
        #region Sessão

        public static string ConexaoStringTitanium;
        public static string ConexaoStringSyvoVio;
        public static TitaniumEntidades ContextoTitanium;

        public static sistema_clientepacto ClienteValrazo;
        public static sistema_empresa EmpresaRegistrada;
        public static sistema_ponto_de_acesso PontoDeAcesso;
        public static sistema_usuario UsuarioRegistrado;
        public static DateTime HoraLogin;

        /// <summary>
        /// Both are set by the program before the login window is created.
        /// </summary>
        public static string NomeSistema => Settings.Default.Sistema;
        public static short CodigoSoftware => Settings.Default.CodigoSoftware;

        /// <summary>
        /// "Versão 1.2.3.4 de ..." in a ClickOnce install. Any text without '.' marks a
        /// development build.
        /// </summary>
        public static string VersaoSistema = "Versão de Desenvolvimento";
        /// <summary>
        /// Version recorded in the database by the newest installation, as digits without dots.
        /// </summary>
        public static double VersaoAtualizadaNaRede;
        public static string VersaoOs;
        public static readonly bool Versao64Bits = Environment.Is64BitOperatingSystem;

        public static string UserBanco = "root";
        public static string PasswordBanco = "SENHA_ROOT_PLACEHOLDER";
        public static int PortaMySqlServer = 3306;

        /// <summary>
        /// True only on the vendor's own administration database; no rule in this build sets it.
        /// </summary>
        public static bool BancoAdmValrazo;
        public static string PastaArquivosComunsValrazo = "";
        public static string PastaArquivoImagemLogotipo = "";

        public static string ServidorFtpValrazo = "ftp.fornecedor.example";
        public static int PortaFtpValrazo = 21;
        public static string UsuarioFtpValrazo = "usuario_ftp";
        public static string SenhaFtpValrazo = "<SENHA_FTP>";

        /// <summary>
        /// Filled from the licence by GerenciadorLicenca. A licence covers at least the main
        /// company until its file says otherwise.
        /// </summary>
        public static DateTime ValidadeLicenca;
        public static short QuantidadeLicencas;
        public static short QuantidadeEmpresasFiliais = 1;

        public static bool UtilizaContabilidade;
        public static bool AtividadeSementeira;
        public static bool AtividadePostoCombustivel;
        public static bool AtividadeAtacadistaDistribuidor;

        /// <summary>
        /// Every sistema_ambiente row, read by GerenciadorParametros.
        /// </summary>
        public static List<ItemParametro> ListaParametros;
        /// <summary>
        /// Member names of the Parametros and Permissoes enums of every module, in value order.
        /// </summary>
        public static List<string> NomeParametrosRegistrados = new List<string>();
        public static List<string> NomePermissoesRegistradas = new List<string>();

        /// <summary>
        /// Raised by ValidaUsuario() when the login is complete; the program opens its main window.
        /// </summary>
        public static event EventHandler UsuarioValidacao;

        /// <summary>
        /// Installed version as the same digits VersaoAtualizadaNaRede holds; 0 outside ClickOnce.
        /// </summary>
        public static double VersaoInstaladaNaEstacao
        {
            get
            {
                double versao = 0;
                if (VersaoSistema.Contains('.'))
                    double.TryParse(VersaoSistema.Split(' ')[1].Replace(".", ""), out versao);
                return versao;
            }
        }

        #endregion

        public Login()
        {
            Title = NomeSistema + " Titanium";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;
        }

        #region Conexão

        /// <summary>
        /// Builds the EF connection string of a context ("TitaniumEntidades" or
        /// "SyvoVioEntidades"); its model resources are named with "Modelo" in place of
        /// "Entidades".
        /// </summary>
        public static void AtualizaConexao(string nomeContexto)
        {
            var modelo = "res://*/" + nomeContexto.Replace("Entidades", "Modelo");
            var conexao = "metadata=" + modelo + ".csdl|" + modelo + ".ssdl|" + modelo + ".msl;provider=MySql.Data.MySqlClient;provider connection string=\"" +
                          "server=" + Settings.Default.enderecoBanco + ";port=" + PortaMySqlServer + ";database=" + Settings.Default.nomeBanco +
                          ";user id=" + UserBanco + ";password=" + PasswordBanco + "\"";
            if (nomeContexto == "SyvoVioEntidades")
                ConexaoStringSyvoVio = conexao;
            else
                ConexaoStringTitanium = conexao;
        }

        /// <summary>
        /// Opens the shared context and reads the client record. Returns "-1" when the server or
        /// database cannot be reached, "-2" when the client or company table is missing, lacks a
        /// column or is empty (the caller then updates both structures), otherwise the client code.
        /// </summary>
        public static string TestaConexaoClienteValrazo()
        {
            try
            {
                ContextoTitanium = new TitaniumEntidades(ConexaoStringTitanium);
                ClienteValrazo = ContextoTitanium.sistema_clientepacto.FirstOrDefault();
                if (ClienteValrazo == null || !ContextoTitanium.sistema_empresa.Any())
                    return "-2";
                return ClienteValrazo.codi_clientepacto.ToString();
            }
            catch (Exception ex)
            {
                var erro = ex.InnerException ?? ex;
                if (erro.Message.Contains("doesn't exist") || erro.Message.ToUpper().Contains("UNKNOWN COLUMN"))
                    return "-2";
                Mouse.OverrideCursor = null;
                MensagemAlerta.Exibe("Não foi possível conectar ao Banco de Dados " + Settings.Default.nomeBanco.ToUpper() +
                                     " no servidor " + Settings.Default.enderecoBanco + ".\n" + erro.Message, CorFundo.VERMELHO);
                return "-1";
            }
        }

        /// <summary>
        /// Writes the user DSN the Crystal reports were designed on, pointing at the current
        /// server and database.
        /// </summary>
        public void AtualizaOdbc()
        {
            const string driver = "MySQL ODBC 5.3 ANSI Driver";
            const string nomeFonteDados = "Titanium";
            using (var fontes = Registry.CurrentUser.CreateSubKey(@"Software\ODBC\ODBC.INI\ODBC Data Sources"))
                fontes.SetValue(nomeFonteDados, driver);
            using (var fonte = Registry.CurrentUser.CreateSubKey(@"Software\ODBC\ODBC.INI\" + nomeFonteDados))
            {
                // The DSN names the driver by its DLL, as the ODBC administrator records it.
                using (var instalado = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\" + driver))
                    fonte.SetValue("Driver", instalado?.GetValue("Driver") ?? driver);
                fonte.SetValue("SERVER", Settings.Default.enderecoBanco);
                fonte.SetValue("PORT", PortaMySqlServer.ToString());
                fonte.SetValue("DATABASE", Settings.Default.nomeBanco);
                fonte.SetValue("UID", UserBanco);
                fonte.SetValue("PWD", PasswordBanco);
            }
        }

        #endregion

        #region Validação

        /// <summary>
        /// Registers this workstation. A machine without an active record (new, or deactivated by
        /// GerenciadorLicenca after 90 idle days) gets a new one; old records stay as history.
        /// </summary>
        public static bool ValidaPontoDeAcesso()
        {
            var nomePontoDeAcesso = SystemInformation.ComputerName;
            PontoDeAcesso = ContextoTitanium.sistema_ponto_de_acesso.FirstOrDefault(p => p.nome_ponto_de_acesso == nomePontoDeAcesso && p.stat_ativo == true);
            if (PontoDeAcesso == null)
            {
                // The menu buttons are scaled by perc_escala_botao_menu; the column's default 100
                // is not applied to an insert that sends 0.
                PontoDeAcesso = new sistema_ponto_de_acesso { nome_ponto_de_acesso = nomePontoDeAcesso, stat_ativo = true, data_cadastro = DateTime.Now, perc_escala_botao_menu = 100 };
                ContextoTitanium.sistema_ponto_de_acesso.AddObject(PontoDeAcesso);
            }
            PontoDeAcesso.nume_mac_address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault();
            PontoDeAcesso.data_hora_login = DateTime.Now;
            ContextoTitanium.SaveChanges();
            return true;
        }

        /// <summary>
        /// Checks login and password (stored upper-cased and encrypted, as the user screens save
        /// it) and records the login on the user and the access point. The support login "TPS"
        /// with the password of the day needs no record.
        /// </summary>
        public static bool ValidaUsuario(string login, string senha)
        {
            if (login == "TPS" && senha.ToUpper() == ObterSenhaDoDia())
            {
                UsuarioRegistrado = new sistema_usuario { codi_usuario = 0, nome_usuario = "Suporte Valrazo Sistemas", logi_usuario = "TPS", stat_usuario_registrado = false };
            }
            else
            {
                var senhaCriptografada = new ValrazoCrypto(3637, 4515).Criptografa(senha.ToUpper());
                var usuario = ContextoTitanium.sistema_usuario.FirstOrDefault(p => p.logi_usuario == login && p.senh_usuario == senhaCriptografada);
                if (usuario == null || (usuario.data_desligamento != null && usuario.data_desligamento != DateTime.MinValue))
                {
                    Mouse.OverrideCursor = null;
                    MensagemAlerta.Exibe(usuario == null ? "O usuário ou senha informados são inválidos." : usuario.nome_usuario + ", seu usuário foi desligado e não pode mais acessar o sistema.", CorFundo.VERMELHO);
                    return false;
                }
                usuario.data_hora_login = DateTime.Now;
                usuario.nome_ponto_de_acesso_login = PontoDeAcesso.nome_ponto_de_acesso;
                UsuarioRegistrado = usuario;
            }
            PontoDeAcesso.nome_usuario_login = UsuarioRegistrado.nome_usuario;
            if (string.IsNullOrEmpty(PontoDeAcesso.nome_usuario_cadastro))
                PontoDeAcesso.nome_usuario_cadastro = UsuarioRegistrado.nome_usuario;
            ContextoTitanium.SaveChanges();
            return true;
        }

        /// <summary>
        /// Ends the login once the company is chosen: loads the company's activity flags (as the
        /// company screen does after a save) and tells the program to open its main window.
        /// </summary>
        public static void ValidaUsuario()
        {
            AtividadePostoCombustivel = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_PRESTADOR_DE_SERVICO_DE_FRETE_SN) == "S";
            AtividadeAtacadistaDistribuidor = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_RAMO_DE_ATIVIDADE_ATACADISTA_OU_DISTRIBUIDOR_SN) == "S";
            UtilizaContabilidade = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_GERA_ARQUIVOS_DE_LANCAMENTOS_PARA_SISTEMA_CONTABIL_SN) == "S";
            UsuarioValidacao?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Support password of the day: six digits that depend only on today's date, so every
        /// workstation computes the same one.
        /// </summary>
        public static string ObterSenhaDoDia()
        {
            var hoje = DateTime.Today;
            return ((hoje.Year * 7919L + hoje.DayOfYear * 104729L) * 31 % 1000000).ToString("D6");
        }

        #endregion

        #region Parâmetros e permissões

        public static void CarregaListaParametros(TitaniumEntidades contexto)
        {
            ListaParametros = contexto.sistema_ambiente.Select(p => new ItemParametro
            {
                codigoEmpresa = p.codi_empresa,
                codigoUsuario = p.codi_usuario,
                codigoClienteValrazo = p.codi_clientepacto,
                codigoPontoDeAcesso = p.codi_ponto_de_acesso,
                tipoParametro = p.tipo_parametro,
                nomeParametro = p.nome_parametro,
                valorParametro = p.desc_parametro
            }).ToList();
        }

        public static void AdicionaParametros(Type parametros)
        {
            NomeParametrosRegistrados.AddRange(Enum.GetNames(parametros));
        }

        /// <summary>
        /// Enum.GetNames lists by value, so within each module a name's place is its matrix
        /// position.
        /// </summary>
        public static void AdicionaPermissoes(Type permissoes)
        {
            NomePermissoesRegistradas.AddRange(Enum.GetNames(permissoes));
        }

        #endregion

        /// <summary>
        /// Shows the season's greeting over the login window at Christmas and New Year.
        /// </summary>
        protected void telaBoasVindas()
        {
            var hoje = DateTime.Today;
            if (hoje.Month == 12 && hoje.Day >= 20)
                new TelaBoasVindas(hoje.Day <= 25 ? "NATAL" : "ANONOVO").Show();
            else if (hoje.Month == 1 && hoje.Day <= 6)
                new TelaBoasVindas("ANONOVO").Show();
        }
    }

    /// <summary>
    /// One stored parameter; only the code of its scope (tipoParametro) is filled.
    /// </summary>
    public class ItemParametro
    {
        public short? codigoEmpresa { get; set; }
        public short? codigoUsuario { get; set; }
        public short? codigoClienteValrazo { get; set; }
        public short? codigoPontoDeAcesso { get; set; }
        public string tipoParametro { get; set; }
        public string nomeParametro { get; set; }
        public string valorParametro { get; set; }
    }
}
