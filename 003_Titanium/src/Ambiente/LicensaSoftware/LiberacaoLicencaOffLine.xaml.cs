/*
 * Checks an offline license release code typed by the user against a number built from the
 * software code, the database name length and today's date, and on success extends the license.
 * The constructor shows the values the check depends on. ConfirmarButton_OnClick validates the
 * code and refuses a validity that does not go beyond the active one. It then encrypts the new
 * expiry date into the client record column for the current system and saves it. Escape and F9,
 * caught in the key preview handler, route to the cancel and confirm handlers.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.LicensaSoftware
{
    public partial class LiberacaoLicencaOffLine : INotifyPropertyChanged
    {
        public TitaniumEntidades Contexto;

        public event EventHandler SelecaoSucesso;

        public LiberacaoLicencaOffLine()
        {
            InitializeComponent();

            // The text box shows the converted name of Settings.Default.CodigoSoftware, the value
            // the validation formula uses, while the label shows Login.CodigoSoftware.
            softwareTextBox.Text = new ConversorNomeSoftware().Convert(Settings.Default.CodigoSoftware, null, null, null).ToString();
            nomeSoftwareLabel.Content = "Sistema Instalado  (" + Login.CodigoSoftware + ")";
            nomeBancoTextBox.Text = Settings.Default.nomeBanco.ToUpper();
            // The length shown here is the same number added to the software code when the
            // identification number is computed.
            nomeBancoLicencaLabel.Content = "Banco de Dados para Licenciar (" + Settings.Default.nomeBanco.Length + ")";

            // Runs on every activation, so coming back to this window puts the cursor back in the
            // code field.
            Activated += delegate { codigoLiberacaoTextBox.Focus(); };
            
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)    
        {
            // Mask separators and surrounding spaces are removed, so only the code characters
            // remain for the position-based checks below.
            string codigoLiberarcao = codigoLiberacaoTextBox.Text.Replace("-","").Replace("_","").Trim();

            // The checks below read characters up to index 8, so any shorter code is rejected here
            // before Substring is reached.
            if (codigoLiberarcao.Length < 9)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Código de Liberação não foi preenchido corretamente.", CorFundo.VERMELHO);
                codigoLiberacaoTextBox.Focus();
                return;
            }

            //Valida o código informado.

            var codigoIndentificacao = (Settings.Default.CodigoSoftware + Settings.Default.nomeBanco.Length) * (DateTime.Today.Month + DateTime.Today.Day + DateTime.Today.Year);
           
            // Characters at indexes 2, 3, 6 and 8, in that order, form the number of days the
            // license will last from today; this text is parsed only after the identification
            // check passes.
            var diasValidos = codigoLiberarcao.Substring(2, 2) + codigoLiberarcao.Substring(6, 1) + codigoLiberarcao.Substring(8, 1);


            // Characters at indexes 0, 1, 4, 5 and 7 must equal the identification number as text.
            // That number depends on today's month, day and year, so a code matches only on the
            // date it was computed for.
            if (codigoLiberarcao.Substring(0, 2) + codigoLiberarcao.Substring(4, 2) + codigoLiberarcao.Substring(7, 1) != codigoIndentificacao.ToString())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Código de Liberação informado não é válido.", CorFundo.LARANJA);
                codigoLiberacaoTextBox.Focus();
                return;
            }

            //Código validado.
            
            if (Login.ValidadeLicenca >= DateTime.Today.AddDays(int.Parse(diasValidos)))
            {
                // A new expiry equal to or earlier than the active one is refused, so this screen
                // never shortens or repeats a license.
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Código de Liberação informado não será registrado, pois indica uma Licença com Validade  ANTERIOR à Licença Ativa.", CorFundo.AZUL);
                return;
            }

            // The new expiry is today plus the parsed days, and the session value is updated
            // before it is stored.
            Login.ValidadeLicenca = DateTime.Today.AddDays(int.Parse(diasValidos));

            // The date is stored as encrypted short date text, whose format follows the current
            // culture.
            var validadeEncriptada = new ValrazoCrypto().Criptografa(Login.ValidadeLicenca.ToShortDateString());

            // The system name picks which client column receives the encrypted date; a name
            // outside these cases updates no column.
            switch (Login.NomeSistema)
            {
                case "Supra":
                    Login.ClienteValrazo.vali_licenca_supra = validadeEncriptada;
                    break;
                case "Sawer":
                    Login.ClienteValrazo.vali_licenca_sawer = validadeEncriptada;
                    break;
                case "SupraPdv":
                    Login.ClienteValrazo.vali_licenca_suprapdv = validadeEncriptada;	
                    break;
                case "G-Doc":
                    Login.ClienteValrazo.vali_licenca_gdoc = validadeEncriptada;	
                    break;
                case "Farm-S":
                    Login.ClienteValrazo.vali_licenca_farms = validadeEncriptada;	
                    break;
                case "Gourmet":
                    Login.ClienteValrazo.vali_licenca_gourmet = validadeEncriptada;
                    break;
                case "Cash":
                    Login.ClienteValrazo.vali_licenca_cash = validadeEncriptada;
                    break;
                case "Frota":
                    Login.ClienteValrazo.vali_licenca_frota = validadeEncriptada;
                    break;
                case "Personal":
                    Login.ClienteValrazo.vali_licenca_personal = validadeEncriptada;
                    break;
                case "SyvoVio":
                    Login.ClienteValrazo.vali_licenca_syvovio = validadeEncriptada;
                    break;
                case "e-Park":
                    Login.ClienteValrazo.vali_licenca_epark = validadeEncriptada;
                    break;
                case "ContaCerta":
                    Login.ClienteValrazo.vali_licenca_contacerta = validadeEncriptada;
                    break;
            }
            

            // The client record change is written to the database only here, after the column has
            // been chosen.
            Login.ContextoTitanium.SaveChanges();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Licença válida até " + Login.ValidadeLicenca.ToShortDateString() +" foi registrada.\nVocê já pode usar o " + softwareTextBox.Text + " normalmente.", CorFundo.VERDE);

            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Marking the key handled keeps it from reaching other controls; Escape closes the
                // window through the cancel handler.
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                // F9 confirms only while the confirm button is visible.
                if (confirmarButton.Visibility == Visibility.Visible)
                {
                    ConfirmarButton_OnClick(null, null);
                }
            }
        }
    }
}
