/*
 * Hosts the window where a license for one software item of a relationship is created or its
 * validity is changed, and where the license key and offline release code are derived. The
 * constructor picks a mode: new software when no record is passed, editing when a record is
 * passed, or silent transmission, in which the window confirms itself as soon as it is activated.
 * calculaValidade_LostKeyboardFocus turns renewal type, day and month into a validity date and a
 * permitted maximum. ConfirmarButton_OnClick checks those values, builds the key and code, raises
 * SelecaoSucesso and tries to send the license.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

#endregion
namespace Titanium.Cadastra.Relacionamentos
{
    public partial class SelecaoLicencaSoftwareItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Entity context passed in by the caller; the duplicate database check in
        /// ConfirmarButton_OnClick queries it.
        /// </summary>
        public TitaniumEntidades Contexto;
        /// <summary>
        /// The software record bound as the DataContext, so the validations read the values the
        /// user typed into the bound fields.
        /// </summary>
        public sistema_licenca_software SoftwareAtual;
        /// <summary>
        /// Release being edited or transmitted; null when a new release is being created.
        /// </summary>
        public sistema_licenca_liberacao LiberacaoAtual;
        /// <summary>
        /// Public results of a successful confirmation (license text, software name, authentication
        /// key, validity); they are filled before SelecaoSucesso is raised and before the window is
        /// passed to GerenciadorLicenca.
        /// </summary>
        public string Licenca;
        public string NomeSoftware;
        public string ChaveAutenticacao;
        /// <summary>
        /// Validity the license is emitted with; set by calculaValidade_LostKeyboardFocus and
        /// overwritten in ConfirmarButton_OnClick from the text box.
        /// </summary>
        public DateTime ValidadeLicenca;
        /// <summary>
        /// Current renewal date from the caller; MinValue (the default) means no automatic renewal
        /// is in progress.
        /// </summary>
        public DateTime DataRenovacaoAtual;
        /// <summary>
        /// Upper bound for the validity, set by calculaValidade_LostKeyboardFocus from the user's
        /// permissions or, during renewal, to the computed date.
        /// </summary>
        public DateTime ValidadePermitida;
        /// <summary>
        /// Reference date for the fallback validity of DataBaseValidade minus 30 days; it starts as
        /// today, and the annual branch can move it back.
        /// </summary>
        public DateTime DataBaseValidade;
        public bool EstaIncluindoSoftware;
        public bool EstaTransmitindoLicenca;
        public bool LiberaUmDia;

        /// <summary>
        /// Raised before the license is transmitted; an exception thrown by a handler lands in the
        /// outer catch of ConfirmarButton_OnClick.
        /// </summary>
        public event EventHandler SelecaoSucesso;
        public event PropertyChangedEventHandler PropertyChanged;

        public SelecaoLicencaSoftwareItem(TitaniumEntidades contexto, short codigoRelacionamento, sistema_licenca_software softwareAtual,
                                         sistema_licenca_liberacao liberacaoAtual, bool estaTransmitindoLicenca = false, DateTime dataRenovacaoAtual = default, bool liberaUmDia = false)
        {
            InitializeComponent();

            // A null record means a new software item is being added.
            EstaIncluindoSoftware = softwareAtual == default(sistema_licenca_software);
            EstaTransmitindoLicenca = estaTransmitindoLicenca;

            SoftwareAtual = softwareAtual;
            LiberacaoAtual = liberacaoAtual;
            DataRenovacaoAtual = dataRenovacaoAtual;
            LiberaUmDia = liberaUmDia;

            DataBaseValidade = DateTime.Today;
            // Applies only to an existing release whose validity has already expired.
            if (LiberacaoAtual != default(sistema_licenca_liberacao)
              && !LiberacaoAtual.data_validade_licenca.EstaNullOuMinValue()
              && LiberacaoAtual.data_validade_licenca < DateTime.Today)
            {

                if (DataBaseValidade > DateTime.Today)
                    validadeLicencaTextBox.Text = DataBaseValidade.ToShortDateString();
                else
                    validadeLicencaTextBox.Text = DataBaseValidade.AddDays(-30).ToShortDateString();
            }

            // Editing an existing item: the identifying fields are locked and only the validity
            // can change, so the rules run in the Activated handler, after the controls are shown.
            if (!EstaIncluindoSoftware)
            {
                // Activated fires on every activation of the window, so this block runs again each
                // time the window regains focus.
                Activated += delegate
                {
                    localInstalacaoTextBox.IsEnabled = softwareCombobox.IsEnabled = dataInstalacaoTextBox.IsEnabled =
                          tipoLicencaRenovacaoComboBox.IsEnabled = nomeBancoLicencaTextBox.IsEnabled = acessoSimultaneoTextBox.IsEnabled =
                                multiEmpresaTextBox.IsEnabled = dataDiaRenovacaoTextBox.IsEnabled = dataMesRenovacaoTextBox.IsEnabled = false;
                    validadeLicencaTextBox.IsEnabled = true;
                    // Transmission mode hides the buttons and the window, reuses the stored
                    // validity and confirms without user input.
                    if (EstaTransmitindoLicenca)
                    {
                        confirmarButton.Visibility = cancelarButton.Visibility = Visibility.Hidden;
                        validadeLicencaTextBox.Text = LiberacaoAtual.data_validade_licenca.Value.ToShortDateString();
                        Visibility = Visibility.Collapsed;
                        ConfirmarButton_OnClick(null, null);
                    }
                    else if (liberacaoAtual != null)
                    {
                        // Without the extension permission, the validity of an existing release
                        // cannot be edited.
                        if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN))
                        {
                            validadeLicencaTextBox.IsEnabled = false;
                            confirmarButton.Focus();
                        }
                    }
                    else
                    {
                        // A new release on an existing item: the validity is computed first,
                        // because the renewal comparison below depends on ValidadeLicenca.
                        calculaValidade_LostKeyboardFocus(null, null);
                        if (!DataRenovacaoAtual.EstaNullOuMinValue())
                        {
                            var ultimaLiberacaoAtual =
                                SoftwareAtual.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault();
                            // Automatic renewal closes the window if the latest release (by
                            // emission date) already covers the computed validity; otherwise it
                            // confirms by itself.
                            if (ultimaLiberacaoAtual != null && ultimaLiberacaoAtual.data_validade_licenca >= ValidadeLicenca)
                                CancelarButton_OnClick(null, null);
                            else
                                ConfirmarButton_OnClick(null, null);
                        }
                    }

                    validadeLicencaTextBox.Focus();
                };
            }
            else
            {
                // Defaults for a new item: monthly type, one access, one company, and today's day
                // and month for renewal; the empty strings fail the length checks until the user
                // types values.
                SoftwareAtual = new sistema_licenca_software
                {
                    codi_software = 1,
                    codi_relacionamento = codigoRelacionamento,
                    data_instalacao = DateTime.Today,
                    info_local_instalacao = "",
                    maxi_acesso_simultaneo = 1,
                    maxi_multi_empresa = 1,
                    tipo_licenca = "M",
                    data_dia_renovacao = (sbyte)DateTime.Today.Day,
                    data_mes_renovacao = (sbyte)DateTime.Today.Month,
                    nome_banco_atual = ""
                };
                validadeLicencaTextBox.IsEnabled = true;
                // For a new item the focus starts on the software choice.
                Activated += delegate { softwareCombobox.Focus(); };
            }


            Contexto = contexto;
            // The bindings take effect only once the DataContext is set, after SoftwareAtual has
            // been replaced for a new item.
            DataContext = SoftwareAtual;
        }
        /// <summary>
        /// Runs the validations in a fixed order, each failing one shows a message, focuses its
        /// field and returns. It then fixes the validity, builds ChaveAutenticacao and the offline
        /// code, raises SelecaoSucesso and closes the window in every path that passes the checks.
        /// </summary>
        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            var codigoSoftwareAtual = short.Parse(softwareCombobox.SelectedValue.ToString());

            if (SoftwareAtual.codi_software.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Software não foi informado corretamente.", CorFundo.CINZA);
                softwareCombobox.Focus();
                return;
            }

            // The local must have at least 3 characters and the database name at least 6.
            if (SoftwareAtual.info_local_instalacao.Length < 3)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Local da Instalação não foi informado corretamente.", CorFundo.CINZA);
                localInstalacaoTextBox.Focus();
                return;
            }

            if (SoftwareAtual.nome_banco_atual.Length < 6)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Nome do Banco de Dados não foi informado corretamente.", CorFundo.CINZA);
                nomeBancoLicencaTextBox.Focus();
                return;
            }

            NomeSoftware = new ConversorNomeSoftware().Convert(codigoSoftwareAtual, default, default, default).ToString();
            // For software names containing "DOS", the database name must be exactly 8 characters
            // long.
            if (NomeSoftware.Contains("DOS") && SoftwareAtual.nome_banco_atual.Length != 8)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Licença para linha DOS deve ter 8 caracteres.", CorFundo.CINZA);
                nomeBancoLicencaTextBox.Focus();
                return;
            }

            // Rejects a record with the same software, relationship and database name; the id
            // comparison leaves out the record being edited.
            if (Contexto.sistema_licenca_software.Any(p => p.codi_software == SoftwareAtual.codi_software
                                      && p.codi_relacionamento == SoftwareAtual.codi_relacionamento
                                      && p.nome_banco_atual == SoftwareAtual.nome_banco_atual
                                      && p.codi_licenca_software != SoftwareAtual.codi_licenca_software))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse Banco de Dados já está registrado para o " + NomeSoftware, CorFundo.VERMELHO);
                tipoLicencaRenovacaoComboBox.Focus();
                return;
            }

            if (string.IsNullOrEmpty(SoftwareAtual.tipo_licenca))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Tipo de Licença/Renovação não foi informado corretamente.", CorFundo.CINZA);
                tipoLicencaRenovacaoComboBox.Focus();
                return;
            }

            if (SoftwareAtual.data_instalacao.EstaNullOuMinValue())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data da Instalação não foi informada corretamente.", CorFundo.CINZA);
                dataInstalacaoTextBox.Focus();
                return;
            }
            // A future installation date is accepted only after the user confirms it.
            if (SoftwareAtual.data_instalacao > DateTime.Today && MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario +
                                                      ", confirma a Data da Instalação Futura ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
            {
                dataInstalacaoTextBox.Focus();
                return;
            }

            if (SoftwareAtual.maxi_acesso_simultaneo < 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Quantidade de Licenças não foi informada corretamente.", CorFundo.CINZA);
                acessoSimultaneoTextBox.Focus();
                return;
            }
            if (SoftwareAtual.maxi_multi_empresa < 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Quantidade de Empresas não foi informada corretamente.", CorFundo.CINZA);
                multiEmpresaTextBox.Focus();
                return;
            }

            // The day and month are checked only while their panels are visible;
            // tipoLicencaRenovacao_SelectionChanged shows or hides the panels according to the
            // renewal type.
            if (dataDiaRenovacaoStackPanel.Visibility == Visibility.Visible)
                if (SoftwareAtual.data_dia_renovacao < 1 || SoftwareAtual.data_dia_renovacao > 30)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Dia do Mês para renovação não foi informada corretamente.", CorFundo.CINZA);
                    dataDiaRenovacaoTextBox.Focus();
                    return;
                }

            if (dataMesRenovacaoStackPanel.Visibility == Visibility.Visible)
                if (SoftwareAtual.data_mes_renovacao < 1 || SoftwareAtual.data_mes_renovacao > 12)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Mês para renovação não foi informada corretamente.", CorFundo.CINZA);
                    dataMesRenovacaoTextBox.Focus();
                    return;
                }

            // When parsing fails, the out parameter gets DateTime.MinValue, which never exceeds
            // ValidadePermitida.
            DateTime.TryParse(validadeLicencaTextBox.Text, out ValidadeLicenca);

            // Transmission skips the limit and overlap checks, because the stored validity is
            // reused.
            if (!EstaTransmitindoLicenca)
            {
                if (ValidadeLicenca > ValidadePermitida)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Validade Máxima permitida é " + ValidadePermitida.ToShortDateString(), CorFundo.VERMELHO);
                    validadeLicencaTextBox.Text = ValidadePermitida.ToShortDateString();
                    validadeLicencaTextBox.Focus();
                    return;
                }

                if (LiberacaoAtual != default(sistema_licenca_liberacao)
                  && MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", posso alterar a Validade da Licença para " + ValidadeLicenca.ToShortDateString() + " ?",
                    CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    validadeLicencaTextBox.Focus();
                    return;
                }

                var ultimaLiberacaoAtual =
                  SoftwareAtual.sistema_licenca_liberacao.OrderByDescending(p => p.data_emissao_licenca).FirstOrDefault();
                // Blocks the release when the newest existing one already lasts until the new date
                // and this is either a new release or an extension of the current one; when the
                // current release is shortened, it is not blocked.
                if (ultimaLiberacaoAtual != default(sistema_licenca_liberacao)
                    && ultimaLiberacaoAtual.data_validade_licenca >= ValidadeLicenca
                    && (LiberacaoAtual == default(sistema_licenca_liberacao) || ValidadeLicenca > LiberacaoAtual.data_validade_licenca))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", já existe uma Licença válida até "
                                        + ultimaLiberacaoAtual.data_validade_licenca.Value.ToShortDateString(), CorFundo.VERMELHO);
                    validadeLicencaTextBox.Focus();
                    return;
                }
            }

            ChaveAutenticacao = string.Empty;
            Licenca = nomeBancoLicencaTextBox.Text;

            // The plain text is the 2nd, 1st and 3rd license characters, the software code padded
            // to 3 digits, the validity moved back by as many years as the license length in
            // ddyyyyMM, the license, the access count padded to 2 and the company count without
            // dots padded to 4. The license needs at least 3 characters.
            var X = Licenca.Substring(1, 1) + Licenca.Substring(0, 1) + Licenca.Substring(2, 1)
                           + codigoSoftwareAtual.ToString().PadLeft(3, '0')
                           + ValidadeLicenca.AddYears(-Licenca.Length).ToString("ddyyyyMM")
                           + Licenca
                           + acessoSimultaneoTextBox.Text.PadLeft(2, '0') + multiEmpresaTextBox.Text.Replace(".", "").PadLeft(4, '0');

            // Each character code is raised by three times its index and written as three digits,
            // e.g. 'A' (65) at index 2 becomes 71, giving "071".
            for (int i = 0; i < X.Length; i++)
            {
                char itemChar = Convert.ToChar(Convert.ToInt32(Convert.ToChar(X.Substring(i, 1))) + (i * 3));
                ChaveAutenticacao += Convert.ToInt32(itemChar).ToString().PadLeft(3, '0');
            }

            var codigoSoftware = short.Parse(softwareCombobox.SelectedValue.ToString());
            try
            {
                SelecaoSucesso(null, null);

                // For software codes 12, 13 and 14 only the success message is shown: the code
                // below is not computed and no transmission is attempted.
                switch (codigoSoftware)
                {
                    case 12:
                    case 13:
                    case 14:
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Licença foi gravada com Sucesso,\n" +
                                            "mas NÃO FOI ENVIADA para o Servidor de Licenças Norvale.\n" +
                                            "Será necessário transmití-la pelo SUPRA Plus.", CorFundo.BORDO);
                        Close();
                        return;
                }


                string msgUsuario = Login.UsuarioRegistrado.nome_usuario + ", a Licença foi registrada com Sucesso no Servidor de Licenças Norvale.";
                string msgCliente = string.Empty;
                string codigoLiberacao = string.Empty;

                // The product (software code + license length) × (month + day + year of today);
                // the substrings below need at least five digits. E.g. code 5 with an 8-character
                // license and a date sum of 2040 gives 13 × 2040 = "26520".
                var ultimoBloqueioValidade = ((codigoSoftwareAtual + Licenca.Length) * (DateTime.Today.Month + DateTime.Today.Day + DateTime.Today.Year)).ToString();

                // Days from today to the validity, padded to 4 digits; 30 days gives "0030".
                var codigoDatas = ValidadeLicenca.Subtract(DateTime.Today).Days.ToString().PadLeft(4, '0');

                // Interleaves the two strings into three groups; with "26520" and "0030" the
                // result is "260-052-300".
                codigoLiberacao = ultimoBloqueioValidade.Substring(0, 2) + codigoDatas.Substring(0, 1) + "-" + codigoDatas.Substring(1, 1) + ultimoBloqueioValidade.Substring(2, 2)
                                              + "-" + codigoDatas.Substring(2, 1) + ultimoBloqueioValidade.Substring(4, 1) + codigoDatas.Substring(3, 1);

                msgCliente += "\n\nSe o Cliente estiver sem conexão com a webnorvale,\ninforme o Código para  liberação da Licença Off Line:\n\n" +
                                                codigoLiberacao +
                                                "\n\nValidade  até " + ValidadeLicenca.ToShortDateString() +
                                                " Bloqueio em:" + ValidadeLicenca.AddDays(6).ToShortDateString();
                // A failed transmission is reported together with the offline code, so the user
                // can still give it to the client.
                try
                {
                    GerenciadorLicenca.GravaLicencaFTP(this, codigoLiberacao);
                    MensagemAlerta.Exibe(msgUsuario + msgCliente, CorFundo.AZUL);
                }
                catch (Exception ex)
                {
                    msgUsuario = Login.UsuarioRegistrado.nome_usuario + ", a Licença NÃO FOI transmitida p/o Servidor de Licenças Norvale.\n" +
                                 "Mesmo assim, você pode informar ao Cliente/Usuário o Código de Liberação OFF Line:";
                    MensagemAlerta.Exibe(msgUsuario + msgCliente + "\n" + ex, CorFundo.CINZA);

                }
            }
            catch (Exception ex)
            {
                MensagemAlerta.Exibe("Houve erro na geração da Licença\n" + ex, CorFundo.CINZA);
            }

            Close();
        }
        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Escape cancels; F9 confirms only while the confirm button is visible, so it does nothing
        /// in transmission mode, where the buttons are hidden.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                CancelarButton_OnClick(null, null);
            }

            if (e.Key == Key.F9)
            {
                e.Handled = true;
                if (confirmarButton.Visibility == Visibility.Visible)
                    ConfirmarButton_OnClick(null, null);
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Dims the owner while this window is open; Window_Closed restores full opacity.
            if (Owner != null)
                Owner.Opacity = .8;
            var screenWidth = SystemParameters.PrimaryScreenWidth;
            var screenHeight = SystemParameters.PrimaryScreenHeight;
            // Centers the window horizontally on the primary screen and places it at 10% of the
            // screen height from the top.
            Left = (screenWidth / 2) - (Width / 2);
            Top = (screenHeight * 0.1);

        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }

        /// <summary>
        /// Enables the editable fields as soon as a software item is chosen, and renames the
        /// database field to a license number for codes 12 to 14.
        /// </summary>
        private void SoftwareCombobox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (softwareCombobox == null || softwareCombobox.SelectedValue == null)
                return;
            localInstalacaoTextBox.IsEnabled = acessoSimultaneoTextBox.IsEnabled = multiEmpresaTextBox.IsEnabled = nomeBancoLicencaTextBox.IsEnabled = true;

            nomeBancoLicencaLabel.Content = "Nome do BANCO DE DADOS";
            var codigoSoftware = short.Parse(softwareCombobox.SelectedValue.ToString());
            switch (codigoSoftware)
            {
                case 12:
                case 13:
                case 14:
                    nomeBancoLicencaLabel.Content = "Nº da LICENÇA";
                    break;
            }
        }
        /// <summary>
        /// Sets a starting validity from the installation date (today if none) and shows the day or
        /// month panel each renewal type needs; the index order follows the inline labels.
        /// </summary>
        private void tipoLicencaRenovacao_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (tipoLicencaRenovacaoComboBox == null || tipoLicencaRenovacaoComboBox.SelectedIndex < 0)
                return;

            if (SoftwareAtual.data_instalacao.EstaNullOuMinValue())
                SoftwareAtual.data_instalacao = DateTime.Today;

            dataMesRenovacaoStackPanel.Visibility = Visibility.Collapsed;
            dataDiaRenovacaoStackPanel.Visibility = Visibility.Visible;

            switch (tipoLicencaRenovacaoComboBox.SelectedIndex)
            {
                //Mensal
                case 0:
                    validadeLicencaTextBox.Text = SoftwareAtual.data_instalacao.Value.AddMonths(1).ToShortDateString();
                    break;
                //Anual
                case 1:
                    // Annual renewal needs a month as well, so its panel is shown.
                    validadeLicencaTextBox.Text = SoftwareAtual.data_instalacao.Value.AddYears(1).ToShortDateString();
                    dataMesRenovacaoStackPanel.Visibility = Visibility.Visible;
                    break;
                //Fidelizado 6
                case 2:
                    // Both fidelity types start one month ahead and do not ask for a renewal day.
                    validadeLicencaTextBox.Text = SoftwareAtual.data_instalacao.Value.AddMonths(1).ToShortDateString();
                    dataDiaRenovacaoStackPanel.Visibility = Visibility.Collapsed;
                    break;
                //Fidelizado 12
                case 3:
                    validadeLicencaTextBox.Text = SoftwareAtual.data_instalacao.Value.AddMonths(1).ToShortDateString();
                    dataDiaRenovacaoStackPanel.Visibility = Visibility.Collapsed;
                    break;
                //Vitalicio
                case 4:
                    // Lifetime licenses get a fixed far-future validity and no renewal day.
                    dataDiaRenovacaoStackPanel.Visibility = Visibility.Collapsed;
                    validadeLicencaTextBox.Text = "21/09/2070";
                    break;
            }

        }

        /// <summary>
        /// Computes ValidadeLicenca and ValidadePermitida and writes the result back to the text
        /// box; it is also called directly from the constructor path and on month changes.
        /// Transmission mode returns at once, so the stored date is kept.
        /// </summary>
        private void calculaValidade_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (EstaTransmitindoLicenca)
                return;

            var dataValidade = DateTime.Today;
            // If parsing fails, TryParse sets the value to MinValue and not to the today assigned
            // above.
            DateTime.TryParse(validadeLicencaTextBox.Text, out dataValidade);

            short dataDiaRenovacao = 0;
            short.TryParse(dataDiaRenovacaoTextBox.Text, out dataDiaRenovacao);
            // The renewal day recalculates the date only when it is between 1 and 30; otherwise
            // the typed validity stays.
            if (dataDiaRenovacao > 0 && dataDiaRenovacao < 31)
            {
                // Types M, S and F use this month's renewal day and step 6 months for S and 1 for
                // the others. E.g. day 10 when today is the 15th gives the 10th of next month for
                // type M.
                if ("MSF".Contains(SoftwareAtual.tipo_licenca))
                {
                    var mesesRenovacao = SoftwareAtual.tipo_licenca == "S" ? 6 : 1;
                    // February is limited to day 28, so days 29 and 30 still give a valid date.
                    dataValidade = new DateTime(DateTime.Today.Year, DateTime.Today.Month, dataDiaRenovacao > 28 && DateTime.Today.Month == 2 ?
                        28 : dataDiaRenovacao);
                    if (dataValidade < DateTime.Today)
                    {
                        dataValidade = dataValidade.AddMonths(mesesRenovacao);
                        // When editing without renewal and without the extension permission, a
                        // past day is not moved forward; it falls back to 30 days before the base
                        // date.
                        if (!EstaIncluindoSoftware
                                                       && DataRenovacaoAtual.EstaNullOuMinValue()
                                                       && !GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN))
                            dataValidade = DataBaseValidade.AddDays(-30);
                    }

                    // During renewal the new validity must go past the current renewal date, so it
                    // moves one more period.
                    if (!DataRenovacaoAtual.EstaNullOuMinValue()
                        && dataValidade <= DataRenovacaoAtual)
                        dataValidade = dataValidade.AddMonths(mesesRenovacao);

                    // Month-based types clear the renewal month.
                    SoftwareAtual.data_mes_renovacao = 0;
                }
                else if (SoftwareAtual.tipo_licenca == "A")
                {
                    // Annual type: the renewal day and month in the current year, moved one year
                    // ahead if already past; it applies only when the month is between 1 and 12.
                    short dataMesRenovacao = 0;
                    short.TryParse(dataMesRenovacaoTextBox.Text, out dataMesRenovacao);
                    if (dataMesRenovacao > 0 && dataMesRenovacao < 13)
                    {
                        if (dataMesRenovacao == 2 && dataDiaRenovacao > 28)
                            dataDiaRenovacao = 28;
                        dataValidade = new DateTime(DateTime.Today.Year, dataMesRenovacao, dataDiaRenovacao);
                        if (dataValidade < DateTime.Today)
                        {
                            dataValidade = dataValidade.AddYears(1);
                            // Without renewal and without the extension permission, the fallback
                            // also moves DataBaseValidade back 30 days, so each recalculation on
                            // this path moves it back again.
                            if (DataRenovacaoAtual.EstaNullOuMinValue()
                                                           && !GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN))
                                dataValidade = DataBaseValidade = DataBaseValidade.AddDays(-30);
                        }

                        if (!DataRenovacaoAtual.EstaNullOuMinValue()
                           && dataValidade <= DataRenovacaoAtual)
                            dataValidade = dataValidade.AddYears(1);
                    }
                }

                // LiberaUmDia replaces any computed value with 30 days before today, still inside
                // the valid-day branch.
                if (LiberaUmDia)
                    dataValidade = DateTime.Today.AddDays(-30);
            }

            // Outside renewal the maximum depends on permission: unlimited gives a fixed far-off
            // date, fifteen-day extension gives today plus 9 days, and otherwise it is the base
            // date minus 30 days; a later validity is replaced by that fallback.
            if (DataRenovacaoAtual.EstaNullOuMinValue())
            {

                if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarSemLimiteSN))
                    ValidadePermitida = new DateTime(2070, 9, 21);
                else if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN))
                    ValidadePermitida = DateTime.Today.AddDays(9);
                else
                    ValidadePermitida = DataBaseValidade.AddDays(-30);

                if (dataValidade > ValidadePermitida)
                    dataValidade = DataBaseValidade.AddDays(-30);
            }
            else
                ValidadePermitida = dataValidade;

            ValidadeLicenca = dataValidade;
            validadeLicencaTextBox.Text = dataValidade.ToShortDateString();
        }
        /// <summary>
        /// Changing the renewal month recalculates the validity immediately.
        /// </summary>
        private void DataMesRenovacaoTextBox_TextChanged(object Sender, TextChangedEventArgs E)
        {
            calculaValidade_LostKeyboardFocus(null, null);
        }
        private void nomeBancoLicencaTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The pattern has no anchors, so it matches when any single character is an uppercase
            // letter, digit or underscore; the alert appears only when none is present, including
            // for empty text.
            if (!Regex.IsMatch(nomeBancoLicencaTextBox.Text, "[A-Z0-9_]"))
            {
                MensagemAlerta.Exibe("Caracter recusado.", CorFundo.AMARELO);
                TrataString.RemoveAcentos(nomeBancoLicencaTextBox.Text);
            }

        }

        private void ValidadeLicencaTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // TextChanged can fire while the XAML is still loading, before the blocking date box
            // has been created.
            if (dataBloqueioTextBox == null) return;
            dataBloqueioTextBox.Text = "";
            // The blocking date shown is 31 days after the validity; an unparsable validity leaves
            // the box empty.
            if (DateTime.TryParse(validadeLicencaTextBox.Text, out DateTime vencimento))
                dataBloqueioTextBox.Text = vencimento.AddDays(31).ToShortDateString();
        }
    }
}
