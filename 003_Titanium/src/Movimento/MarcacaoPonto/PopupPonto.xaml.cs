/*
 * Lets an employee punch the time clock by typing a login and password in a small window that dims
 * its owner. Each Register click, or Enter in the password box, opens a fresh context. The click
 * checks the credentials and finds the employee linked to that user. It then either creates
 * today's record with the entry time or fills the next empty step: lunch out, lunch return and
 * exit. The current hour and yes/no prompts pick the step. Escape or the close button restores the
 * owner's opacity and closes the window.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;


namespace Titanium.Movimento.MarcacaoPonto
{
    /// <summary>
    /// Interaction logic for PopupPonto.xaml
    /// </summary>
    public partial class PopupPonto : Window
    { 

        public UIElement PrimeiroCampo { get { return LoginTextBox; } }

        public PopupPonto(Window owner)
        {
            InitializeComponent();
            Owner = owner;
            // Restored to 1 only by FecharButton_OnClick, which Escape also calls.
            Owner.Opacity = 0.3;
            LoginTextBox.Focus();
        }

        /// <summary>
        /// First throws if no descendant implements IControleValrazo, so the layout must contain at
        /// least one.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)=> TreeHelper.FindChildren<UIElement>(this).First(p => p is IControleValrazo).Focus();

        private void PopupDetalhe_OnActivated(object sender, EventArgs e) => Opacity = 1;

        private void PopupDetalhe_OnDeactivated(object sender, EventArgs e) { }

        private void FecharButton_OnClick(object sender, RoutedEventArgs e) {
            if (Owner != null) Owner.Opacity = 1;
            Close();
        }

        private void PopupPonto_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape) return;

            e.Handled = true;
            FecharButton_OnClick(null, null);
        }

        private void RegistrarButton_OnClick(object sender, RoutedEventArgs e)
        {
            string login = LoginTextBox.Text;
            // Upper-cased before encryption, so the stored hash must come from the upper-case
            // password.
            string senha = senhaPasswordBox.Password.ToUpper();
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // All users are loaded so the login and encrypted password can be compared in
                // memory.
                var usuarios = contexto.sistema_usuario.ToList();

                var desconto = DateTime.Today < new DateTime(2019, 2, 16); //Desconto de 1 hora que iniciou junto com Heuro de vera
                // Uses the server's time when available and the local clock otherwise; before a
                // fixed cutoff date one hour is subtracted, so 09:30 becomes 08:30.
                DateTime horarioAtual = (GerenciadorData.ObterDataHoraServidor() ?? DateTime.Now).AddHours(desconto ? -1 : 0);
                TimeSpan horaAtual = horarioAtual.TimeOfDay;
                DateTime dataAtual = horarioAtual.Date;
                var valrazo = new ValrazoCrypto(3637, 4515);

                senha = valrazo.Criptografa(senha);
                if (usuarios.Exists(p => p.logi_usuario == login && p.senh_usuario == senha))
                {
                    sistema_usuario usuarioAtual = usuarios.First(p => p.logi_usuario == login && p.senh_usuario == senha);
                    // The employee is found by matching its user code to the logged-in user;
                    // without one no punch can be recorded.
                    geral_funcionario funcionarioAtual = (from funcionario in contexto.geral_funcionario.ToList() where (int?)funcionario.codi_usuario == usuarioAtual.codi_usuario select funcionario).FirstOrDefault();

                    if (funcionarioAtual == null)
                    {
                        MensagemAlerta.Exibe("Para registrar o Ponto, o usuário deve estar associado a um Funcionário cadastrado.", CorFundo.CINZA);
                        return;
                    }

                    // At most one record per employee and day is expected; a hit moves to the next
                    // step, a miss creates the entry record.
                    geral_marcacao_ponto marcacao = contexto.geral_marcacao_ponto.FirstOrDefault(p => p.codi_funcionario == funcionarioAtual.codi_funcionario && p.data_ponto == DateTime.Today);

                    if (marcacao != null)
                    {
                        if (marcacao.hora_saida_almoco == null)
                        {
                            sistema_usuario usuarioFormContexto = contexto.sistema_usuario.FirstOrDefault(p => p.logi_usuario == login && p.senh_usuario == senha);
                            
                            bool utilizaDoisHorariosAlmoco;
                            // When the typed login is the session user, the session user's
                            // permission is checked; otherwise the typed user's permission is
                            // checked for the registered company.
                            if (usuarioFormContexto.logi_usuario == Login.UsuarioRegistrado.logi_usuario) {
                                //vendo se eu tenho permissão de dois horários
                                utilizaDoisHorariosAlmoco = GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Movimento_MarcacaoPonto_Utiliza_horario2_SN, TipoPermissao.Sim, null, false, false);
                            }
                            else {
                                //vendo se o usuario que está sendo digitado login e senha atraz da permissão tem um segunddo horario nao alterando o utilizaDoisHorariosAlmoco original da maquina
                                utilizaDoisHorariosAlmoco = GerenciadorPermissoes.UsuarioPossui(Login.EmpresaRegistrada.codi_empresa, usuarioFormContexto, Permissoes.Titanium_Movimento_MarcacaoPonto_Utiliza_horario2_SN, TipoPermissao.Sim, null);
                            }
                            
                                

                            switch (dataAtual.DayOfWeek)
                            {
                                case DayOfWeek.Saturday:
                                    if (utilizaDoisHorariosAlmoco) {
                                        marcacao.hora_saida_almoco = horaAtual;
                                    }
                                    else {
                                        marcacao.hora_saida_almoco = horaAtual;
                                    }
                                    break;
                                default:
                                    // On weekdays a second punch before 11:00 is refused with a
                                    // message, because it would be read as another entry.
                                    if (horaAtual.Hours < 11)
                                    {

                                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", seu horario DE ENTRADA já foi REGISTRADO.", CorFundo.CINZA);
                                        return;
                                    }
                                    else
                                    {
                                        // From 14:00, confirming treats the punch as the end of
                                        // the day and fills lunch with fixed times; for example,
                                        // at 15:10 the exit is 15:10, lunch out 11:20 and return
                                        // 13:00.
                                        if (horaAtual.Hours >= 14)
                                        {
                                            if (MessageBox.Show("Já passou seu horário de almoço.Deseja REALMENTE registrar FINAL DE EXPEDIENTE?", "Confirmação", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                            {
                                                marcacao.hora_saida = horaAtual;
                                                marcacao.hora_saida_almoco = TimeSpan.Parse("11:20:00");
                                                marcacao.hora_retorno_almoco = TimeSpan.Parse("13:00:00");
                                            }
                                        }
                                        else
                                        {
                                            marcacao.hora_saida_almoco = horaAtual;
                                        }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // With lunch out already recorded, any punch before 12:00 is refused,
                            // for example at 11:45.
                            if (marcacao.hora_saida_almoco != null && horaAtual.Hours < 12)
                            {
                                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", seu horário de saída para almoço já foi registrado", CorFundo.CINZA);
                                return;
                            }
                            else if (marcacao.hora_retorno_almoco == null)
                            {
                                // After 14:59 the user is asked whether it is the lunch return; if
                                // not, a second prompt can record the exit, with the return fixed
                                // at 13:00.
                                if (horaAtual.Hours > 14)
                                {
                                    if (MessageBox.Show("Já passou seu horário de almoço.Deseja REALMENTE registrar seu RETORNO DO ALMOÇO?", "Confirmação", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                    {
                                        marcacao.hora_retorno_almoco = horaAtual;
                                    }
                                    else if (MessageBox.Show("Deseja registrar FINAL DE EXPEDIENTE?", "Confirmação", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                    {
                                        marcacao.hora_saida = horaAtual;
                                        marcacao.hora_retorno_almoco = TimeSpan.Parse("13:00:00");
                                    }
                                }
                                else
                                    marcacao.hora_retorno_almoco = horaAtual;
                            }
                            else if (marcacao.hora_saida == null)
                            {
                                // Only once exit is empty; with all four times filled, no field
                                // changes, but the note, save and success message still run.
                                if (MessageBox.Show("Deseja REALMENTE registrar FINAL DE EXPEDIENTE?", "Confirmação", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                    marcacao.hora_saida = horaAtual;
                            }
                        }
                    }
                    else
                    {
                        // A missing record for today becomes the entry punch, with an empty note
                        // so later notes can be appended.
                        marcacao = new geral_marcacao_ponto
                        {
                            codi_funcionario = funcionarioAtual.codi_funcionario,
                            data_ponto = dataAtual,
                            hora_entrada = horaAtual,
                            obse_marcacao = ""
                        };
                        contexto.geral_marcacao_ponto.AddObject(marcacao);
                    }

                    if (!string.IsNullOrEmpty(observacaoTextBox.Text))
                    {
                        // Each note is added after a "/" and the result goes through Trunca with
                        // 200; the first note on a new record becomes "/text".
                        marcacao.obse_marcacao = (marcacao.obse_marcacao + "/" + observacaoTextBox.Text.Trim()).Trunca(200); // esse sinal "/" e bom considerar o que esta escrito antes
                    }

                    // The save happens even when a prompt was declined, and the message shows the
                    // session user's name rather than the name of the person punching.
                    contexto.SaveChanges();
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Marcação do Ponto foi registrada com Sucesso.", CorFundo.VERDE);
                    // Clears both fields and returns focus to login, so the next person can punch
                    // without reopening the window.
                    LoginTextBox.Text = senhaPasswordBox.Password = "";
                    LoginTextBox.Focus();
                }
                else
                {
                    MensagemAlerta.Exibe("Login e/ou Senha inválido.", CorFundo.AMARELO);
                    LoginTextBox.Text = senhaPasswordBox.Password = "";
                    LoginTextBox.Focus();
                }
            }
        }

        private void senhaPasswordBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password box submits, and marking it handled keeps it from reaching
            // other controls.
            if (e.Key != Key.Return) return;

            e.Handled = true;
            RegistrarButton_OnClick(null, null);
        }
    }
}
