/*
 * Starts the WPF desktop program and sends control from a login window to the main window. Main
 * builds App, whose constructor stores shared Titanium settings, works out a version label and a
 * publication date, checks the computer clock against that date, then prepares and shows the login
 * window. When the login raises its validation event, login_UsuarioValidado opens the main window.
 * An application-domain handler decides, by the exception's message and stack trace, whether to
 * stay silent or to report and shut down.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using System;
using SyvoVio;
using System.Windows;
using System.IO;
using System.Linq;
using Titanium;
using System.Deployment.Application;
using System.Reflection;
using System.Globalization;
using System.Windows.Input;
using System.Windows.Markup;
using System.ComponentModel;
using System.Data.Common;

namespace SyvoVioTitanium
{
    /// <summary>
    /// Application object, created and run only by Main.
    /// </summary>
    public class App : System.Windows.Application
    {
        private Login login;

        public static BackgroundWorker EstruturaWorker;

        /// <summary>
        /// Animated cursor loaded from the Titanium assembly in the constructor and kept static so
        /// any window can use it.
        /// </summary>
        public static Cursor AraraCursor;

        #region Construtor

        /// <summary>
        /// Construtor
        /// </summary>
        public App()
        {
            // Subscribed first so that a later exception in this constructor, which runs from
            // Main, also reaches the handler.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Titanium.Settings.Default.Sistema = "SyvoVio";
            Titanium.Settings.Default.CodigoSoftware = (short)9;
            // Saving stores the system name and software code set above.
            Titanium.Settings.Default.Save();

            bool logado;

            try
            {
                // CurrentDeployment throws when the program was not deployed by ClickOnce; the
                // empty catch then skips the version label and both date checks.
                Version versao = ApplicationDeployment.CurrentDeployment.CurrentVersion;
                // The assembly's last write time is the default publication date.
                DateTime dataPublicacao = new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime;
                var dataPublicacaoArquivo = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "datapublicacao.txt");
                // The first line of this file replaces that date only if it parses as a date.
                if (File.Exists(dataPublicacaoArquivo))
                {
                    string linha = "";
                    var sr = new StreamReader(dataPublicacaoArquivo);
                    linha = sr.ReadLine();
                    sr.Close();
                    DateTime data;
                    if (DateTime.TryParse(linha, out data))
                        dataPublicacao = data;
                }
                Titanium.Login.VersaoSistema = string.Format("Versão {0}.{1}.{2}.{3} de {4}", versao.Major, versao.Minor, versao.Build, versao.Revision, dataPublicacao.ToString());

                // Today is midnight but the date keeps its time, and the cast truncates: a date 10
                // days ahead gives 10 and stops the program, while one later today gives 0.
                if ((int)dataPublicacao.Subtract(DateTime.Today).TotalDays > 0)
                {
                    MessageBox.Show("A data do Computador/Ponto de Acesso (" + DateTime.Today.ToShortDateString() + ") está anterior à Data da Publicação do Sistema que é " + dataPublicacao.ToShortDateString() + ". É necessário corrigir a Data desse Computador/Ponto de Acesso.");
                    App.Current.Shutdown();
                }

                // A date more than 365 days old only warns.
                if (dataPublicacao.AddDays(365) < DateTime.Today)
                {
                    MessageBox.Show("Aparentemente essa versão do sistema foi atualizada a mais de 1 ano, em " + dataPublicacao.ToShortDateString() + ". Pode ser que a data do Computador/Ponto de Acesso esteja errada." + DateTime.Today.ToShortDateString());
                }
            }
            catch (Exception)
            {
            }

            // Holding either Ctrl key at start makes the login window receive false.
            logado = !Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl);
            login = new LoginSyvoVioTitanium(logado);

            Titanium.Login.AdicionaPermissoes(typeof(Titanium.Permissoes));
            Titanium.Login.AdicionaPermissoes(typeof(SyvoVio.Permissoes));
            Titanium.Login.AdicionaParametros(typeof(Titanium.Parametros));
            Titanium.Login.AdicionaParametros(typeof(SyvoVio.Parametros));
            // Static event; the handler below opens the main window once validation happens.
            Login.UsuarioValidacao += new EventHandler(login_UsuarioValidado);
            // WPF elements default to en-US; this makes them format with the current culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
            AraraCursor = new Cursor(GetResourceStream(new Uri("pack://application:,,,/Titanium;component/Images/arara.ani", UriKind.RelativeOrAbsolute)).Stream);

            login.Show();
        }

        #endregion Construtor

        /// <summary>
        /// WPF windows need a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        #region Eventos e Métodos

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // A lost database connection is recognised only by this exact message text.
            if ((e.ExceptionObject as Exception).Message == "The underlying provider failed on Open.")
            {
                MessageBox.Show("A conexão com o banco de dados no servidor foi perdida. Será necessário carregar o Sistema novamente." +
                    "\n\n\n" +
                    "Por favor, verifique sua conexão de rede e efetue novo Login. Em caso de dúvidas, por favor entre em contato com o Suporte Técnico Fornecedora Exemplo através do telefone (00) 5555 0100.");
                Application.Current.Shutdown();
            }
            else if ((e.ExceptionObject as Exception).StackTrace.Contains("SAPBusinessObjects"))
            {
                return;
            }
            else
            {
                // Any other exception is shown with its details before shutdown.
                Titanium.Utilitarios.ExcecaoValrazo.mostrarMensagem("Ocorreu uma falha de execução. Lamentamos, mas o " + Titanium.Settings.Default.Sistema + " será finalizado.", (List<string>)null, (e.ExceptionObject as Exception), false);
                Application.Current.Shutdown();
            }
        }

        private void login_UsuarioValidado(object sender, EventArgs e)
        {
            Titanium.App.TelaPrincipal = new PrincipalSyvoVioTitanium();
            Titanium.App.TelaPrincipal.Show();
            Titanium.App.TelaPrincipal.Focus();
            // Clears any cursor override so the normal pointer comes back.
            Mouse.OverrideCursor = null;
        }

        #endregion Eventos e Métodos
    }
}
