/*
 * Builds a client-monitoring list by parsing the access log files (*.LOG) in one folder, in one of
 * two modes: certificate validity or installed system version. Each log is read whole with its
 * line breaks removed. It is skipped if a MAC it lists matches a registered access point, or if
 * its access date is more than 90 days old. The remaining logs are sliced by fixed text markers
 * into fields, and rows are merged by key, keeping the latest dates. In version mode the list is
 * then checked against software licences and relationships from the entity context, which renames
 * clients, adds rows for licensed databases with no log, fills licence limits and, when the
 * version string contains a dot, checks backup file dates. The static list feeds both list views,
 * the text search and the report, and the buttons and F7/F8 reload it in either mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Cadastro.Relacionamentos.Relatorios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Relacionamentos
{
    public partial class SelecaoAcessoCliente
    {
        /// <summary>
        /// Entity context used for the access-point, licence and relationship queries. It must be
        /// assigned before CarregaDadosAcessoCli runs.
        /// </summary>
        public TitaniumEntidades Contexto;
        /// <summary>
        /// Static, so every instance of this window shares it. Each load replaces it with a new
        /// list, and the search handler and the report read whatever the last load produced.
        /// </summary>
        public static List<ItemAcessocli> ListaAcessoCli;

        /// <summary>
        /// Builds the version-mode list at once and binds DataContext to the list that this first
        /// load creates.
        /// </summary>
        public SelecaoAcessoCliente(TitaniumEntidades contexto)
        {
            InitializeComponent();
            // Assigned before the first load because the load queries the context.
            Contexto = contexto;
            CarregaDadosAcessoCli(TipoMonitorAcessoCli.dataVersaoInstalada);
            DataContext = ListaAcessoCli;
        }

        /// <summary>
        /// Rebuilds ListaAcessoCli from scratch for the given mode and then binds the matching list
        /// view. It ends by clearing the search box and updating the count label. If the folder
        /// can't be listed, it returns early and the views keep their previous sources.
        /// </summary>
        private void CarregaDadosAcessoCli(TipoMonitorAcessoCli tipoMonitoramento)
        {
            MensagemStatus.ExibeStatus("Processando Arquivos...", CorFundo.CINZA);
            // A fresh list on every call keeps rows from the other mode out.
            ListaAcessoCli = new List<ItemAcessocli>();

            string[] arquivosAcessoCli;
            #region Busca arquivos do Acesso CLI
            try
            {                
                // The same dot test on the version string picks between the network share under
                // the configured database address and a folder on the local D: drive. The backup
                // check further down uses this test too.
                arquivosAcessoCli = Login.VersaoSistema.Contains(".") ? Directory.GetFiles(Path.Combine(@"\\", Settings.Default.enderecoBanco, "pribenix", "acessocli"), "*.LOG") : Directory.GetFiles(Path.Combine(@"D:\", "pribenix", "acessocli"), "*.LOG");
            }
            catch (Exception)
            {
                MensagemAlerta.Exibe("Não foi possível acessar a pasta Acesso Cli", CorFundo.VERMELHO, 0);
                return;
            }
            #endregion

            foreach (var arquivoAcessoCli in arquivosAcessoCli)
            {        
                var entrada = new StreamReader(arquivoAcessoCli);
                // All offsets below assume one continuous string, so CRLF pairs are removed before
                // any marker is searched.
                string textoAcessoCli = entrada.ReadToEnd().Replace("\r\n", "");
                entrada.Close();

                #region Ignora Macs de Desenvolvimento / Homologação        
                if (textoAcessoCli.Contains("MAC ADDRESS"))
                {
                    int posiMacAddress = textoAcessoCli.IndexOf("MAC ADDRESS", 0, StringComparison.Ordinal);
                    int posiNomeServidor = textoAcessoCli.IndexOf("Nome do Servidor", 0, StringComparison.Ordinal);

                    // Takes the text between the 11-character MAC marker and the server-name
                    // marker, then strips colons and spaces. For example, " : AA:BB*CC:DD "
                    // becomes "AABB*CCDD", which is split on '*' into two entries.
                    string meMacAdress = textoAcessoCli.Substring(posiMacAddress + 11, posiNomeServidor - posiMacAddress - 11);
                    meMacAdress = meMacAdress.Replace(":", "").Replace(" ", "");                    
                    List<string> listaMac = new List<string>();
                    if (meMacAdress.Contains("*"))
                    {
                        
                        listaMac = new List<string>(meMacAdress.Split('*'));
                    }else listaMac.Add(meMacAdress);

                    bool ignorar = false;
                    // The log is skipped when any listed MAC, apart from the one literal value
                    // excluded below, is contained in some registered access point's MAC field.
                    // The match uses Contains, so a partial match also counts.
                    foreach (string itemMac in listaMac)
                    {
                        if (itemMac == "00-00-00-00-00-0000E0") continue;
                        // Runs one database query for each MAC entry.
                        if (!Contexto.sistema_ponto_de_acesso.Any(p => p.nume_mac_address.Contains(itemMac))) continue;
                        ignorar = true;
                        break;
                    }
                    if (ignorar) continue;
                }
                #endregion

                #region Busca Data de Acesso
                int posiDataAcesso = textoAcessoCli.IndexOf("Acessado em ", 0, StringComparison.Ordinal);
                // Reads 10 characters after the 12-character "Acessado em " marker. If parsing
                // fails, TryParse leaves DateTime.MinValue.
                DateTime.TryParse(textoAcessoCli.Substring(posiDataAcesso + 12, 10), out var dataAcessoSistema);//Data do Log do Acesso
                if (!GerenciadorObjetos.EstaNullOuMinValue(dataAcessoSistema))
                {
                    // The bound is strict, so a log dated exactly 90 days ago is kept and one
                    // dated 91 days ago is skipped. The age filter is not applied when the helper
                    // reports the date as unset.
                    if (dataAcessoSistema < DateTime.Today.AddDays(-90)) continue;
                }
                #endregion

                #region Busca Info Gerais
                short licencasAtivas = 0, empresasAtivas = 0;
                var posicaoAtualTexto = textoAcessoCli.IndexOf("Cliente Valrazo :", 0, StringComparison.Ordinal);
                var posicaoFinalTexto = textoAcessoCli.IndexOf("Cadastrado em :", 0, StringComparison.Ordinal);
                // "Cliente Valrazo :" is 15 chars. The name is not trimmed.
                var nomeClienteValrazo = textoAcessoCli.Substring(posicaoAtualTexto + 15, posicaoFinalTexto - posicaoAtualTexto - 15); //Busca Nome Cliente Valrazo

                posicaoAtualTexto = textoAcessoCli.IndexOf(" de ", 0, StringComparison.Ordinal);
                // The system name runs from character 8 to the first " de " in the text. The
                // version date is the 10 characters that follow " de ".
                var nomeSistemaInstalado = textoAcessoCli.Substring(8, posicaoAtualTexto - 8); //Busca Nome da Versão do Sistema Instalada                
                DateTime.TryParse(textoAcessoCli.Substring(posicaoAtualTexto + 4, 10), out var dataVersaoSistema); //Data de Geração da Versão do Sistema

                posicaoAtualTexto = textoAcessoCli.IndexOf("Banco de Dados  :", 0, StringComparison.Ordinal);
                posicaoFinalTexto = textoAcessoCli.IndexOf("Empresa :", 0, StringComparison.Ordinal);
                var tamanhoPalavra = posicaoFinalTexto - posicaoAtualTexto - 17;                
                // The marker is 17 characters, two spaces included. The name is upper-cased and
                // then serves as the key that links logs, licences and backup folders.
                var nomeBancoDeDados = textoAcessoCli.Substring(posicaoAtualTexto + 17, tamanhoPalavra).ToUpper(); //Busca Nome do Banco de Dados
                
                posicaoAtualTexto = textoAcessoCli.IndexOf("PONTOS_DE_ACESSO_ATIVOS:", 0, StringComparison.Ordinal);
                // The count is read as exactly 3 digits after the marker, so
                // "PONTOS_DE_ACESSO_ATIVOS:005" gives 5. A missing marker (IndexOf returns -1)
                // leaves the value at zero.
                if (posicaoAtualTexto > 0) licencasAtivas = short.Parse(textoAcessoCli.Substring(posicaoAtualTexto + 24, 3));//Busca Licença Ativas

                posicaoAtualTexto = textoAcessoCli.IndexOf("EMPRESAS_ATIVAS:", 0, StringComparison.Ordinal);
                if (posicaoAtualTexto > 0) empresasAtivas = short.Parse(textoAcessoCli.Substring(posicaoAtualTexto + 16, 3));//Busca Empresas Ativas
                #endregion                            

                #region Busca info Certificados
                if (tipoMonitoramento == TipoMonitorAcessoCli.validadeCertificado)
                {
                    // Each pass handles the first remaining certificate block. The text is then
                    // cut past that block's validity marker so the next IndexOf finds the next
                    // block. Without that cut the loop would never end.
                    while (textoAcessoCli.Contains("CERTIFICADO_INSTALADO:"))
                    {                        
                        posicaoAtualTexto = textoAcessoCli.IndexOf("CERTIFICADO_INSTALADO:", 0, StringComparison.Ordinal);
                        posicaoFinalTexto = textoAcessoCli.IndexOf("VALIDADE_CERTIFICADO:", 0, StringComparison.Ordinal);
                        // The segment between the two markers splits on '/' into holder name,
                        // branch name and document, and the last two are optional.
                        string [] infoCertificado = textoAcessoCli.Substring(posicaoAtualTexto + 22, posicaoFinalTexto - posicaoAtualTexto - 22).Split('/');

                        string nomeEmpresaFilial = "";
                        string cnpjCpfCertificado = "";
                        // Accents are removed so the merge key below compares holder names without
                        // them.
                        string nomeCertificadoLido = TrataString.RemoveAcentos(infoCertificado[0]);
                        if (infoCertificado.Count() > 1)
                            nomeEmpresaFilial = TrataString.RemoveAcentos(infoCertificado[1]);

                        if (infoCertificado.Count() > 2)
                        {
                            // Exactly 11 characters without the CPF prefix is formatted as CPF; any other length as CNPJ.
                            if (infoCertificado[2].Replace("CPF:", "").Length == 11)
                            {
                                cnpjCpfCertificado = TrataString.FormataCpf(infoCertificado[2].Replace("CPF:", ""), false);
                            }
                            else
                            {
                                cnpjCpfCertificado = TrataString.FormataCnpj(infoCertificado[2].Replace("CNPJ:", ""), false);
                            }
                        }
                        
                        // The validity date is the 10 characters after the 21-character
                        // "VALIDADE_CERTIFICADO:" marker.
                        DateTime.TryParse(textoAcessoCli.Substring(posicaoFinalTexto + 21, 10), out var validadeCertificado);
                        textoAcessoCli = textoAcessoCli.Substring(posicaoFinalTexto + 21);

                        if (!String.IsNullOrEmpty(nomeCertificadoLido))
                        {

                            if (!nomeBancoDeDados.Contains("CONTABIL"))//Não exibir clientes Contabeis
                            {
                                // Rows merge on holder, formatted document and database. On a
                                // match only the three dates move forward to the later value, and
                                // the other fields keep what the first log supplied.
                                var itemLista = ListaAcessoCli.FirstOrDefault(p => p.nomeTitularCertificado == nomeCertificadoLido && p.cnpjCpfEmpresaFilial == cnpjCpfCertificado && p.nomeBancoDeDados == nomeBancoDeDados);
                                if (itemLista != null)
                                {
                                    if (dataVersaoSistema > itemLista.dataVersaoSistema) itemLista.dataVersaoSistema = dataVersaoSistema;
                                    if (dataAcessoSistema > itemLista.dataAcessoSistema) itemLista.dataAcessoSistema = dataAcessoSistema;
                                    if (validadeCertificado > itemLista.validadeCertificado) itemLista.validadeCertificado = validadeCertificado;
                                }                                
                                else
                                {
                                    // The version alert is set when the system version date is
                                    // more than 30 days before today.
                                    ListaAcessoCli.Add(new ItemAcessocli
                                    {
                                      nomeTitularCertificado = nomeCertificadoLido,
                                      nomeClienteValrazo = nomeClienteValrazo,
                                      cnpjCpfEmpresaFilial = cnpjCpfCertificado,
                                      nomeEmpresaFilial = nomeEmpresaFilial,
                                      validadeCertificado = validadeCertificado,
                                      dataVersaoSistema = dataVersaoSistema,
                                      nomeSistemaInstalado = nomeSistemaInstalado,
                                      nomeBancoDeDados = nomeBancoDeDados,
                                      dataAcessoSistema = dataAcessoSistema,
                                      licencasAtivas = licencasAtivas,
                                      empresasAtivas = empresasAtivas,
                                      alertaVersao = dataVersaoSistema < DateTime.Today.AddDays(-30),
                                    });
                                }
                            }                            
                        }
                    }
                    tituloMonitorClienteLabel.Content = @"Certificados e suas Validades";
                }
                #endregion
                else if (tipoMonitoramento == TipoMonitorAcessoCli.dataVersaoInstalada)
                {
                    var posiTextoVersao = nomeSistemaInstalado.IndexOf("Versão", 0, StringComparison.Ordinal);
                    // Without "Versão" in the system name the whole name is used. The text before
                    // it groups rows per database and system.
                    var nomeSistemaAbrev = posiTextoVersao < 0 ? nomeSistemaInstalado : nomeSistemaInstalado.Substring(0, posiTextoVersao);
                    // The first row with the same database whose full system name contains the
                    // prefix is reused, so installations that differ only after "Versão" become
                    // one row.
                    var itemLista = ListaAcessoCli.FirstOrDefault(p => p.nomeBancoDeDados == nomeBancoDeDados && p.nomeSistemaInstalado.Contains(nomeSistemaAbrev));
                    if (itemLista != null)
                    {
                        if (dataVersaoSistema > itemLista.dataVersaoSistema)
                        {
                            itemLista.dataVersaoSistema = dataVersaoSistema;
                            // The alert is recalculated only when a newer version date replaces
                            // the stored one.
                            itemLista.alertaVersao = itemLista.dataVersaoSistema < DateTime.Today.AddDays(-30);
                        }
                        if (dataAcessoSistema > itemLista.dataAcessoSistema) itemLista.dataAcessoSistema = dataAcessoSistema;
                    }   
                    else
                    {
                        ListaAcessoCli.Add(new ItemAcessocli
                        {
                          nomeClienteValrazo = nomeClienteValrazo,
                          dataVersaoSistema = dataVersaoSistema,
                          nomeSistemaInstalado = nomeSistemaInstalado,
                          nomeBancoDeDados  = nomeBancoDeDados,
                          dataAcessoSistema = dataAcessoSistema,
                          licencasAtivas = licencasAtivas,
                          empresasAtivas = empresasAtivas,
                          alertaVersao = dataVersaoSistema < DateTime.Today.AddDays(-30),
                        });
                        tituloMonitorClienteLabel.Content = @"Versões Instaladas nos Clientes";
                    }
                }
            }

            // Both views are cleared so the view for the other mode doesn't keep rows from an
            // earlier load.
            certificadosListView.ItemsSource = null;
            versaoSistemaListView.ItemsSource = null;
            if (tipoMonitoramento == TipoMonitorAcessoCli.validadeCertificado)
            {
                // Earliest expiry first.
                certificadosListView.ItemsSource = ListaAcessoCli.OrderBy(p => p.validadeCertificado);
            }
            else if (tipoMonitoramento == TipoMonitorAcessoCli.dataVersaoInstalada)
            {
                // Materialised with ToList, so the loop below runs over an in-memory list while it
                // makes its own per-licence queries.
                var lc = Contexto.sistema_licenca_software.Select(p => new { p.codi_software, p.codi_relacionamento, p.nome_banco_atual }).ToList();
                foreach (var itemLicenca in lc)
                {
                    // Licences for these software codes are left out of the reconciliation.
                    if (itemLicenca.codi_software == 12 || itemLicenca.codi_software == 14 || itemLicenca.codi_software == 13 || itemLicenca.codi_software == 11) continue;
                    // The cast lets the key compare with the licence's nullable relationship code.
                    var relacionamento = Contexto.geral_relacionamento.FirstOrDefault(p => (int?) p.codi_relacionamento == itemLicenca.codi_relacionamento);
                    if (relacionamento == null || !relacionamento.stat_ativo) continue;

                    #region Atualiza Nome dos Clientes
                    string nomeEntAtiva = relacionamento.nome_razao_social;
                    // The trade name is appended only when the legal name doesn't already contain
                    // it. For example, R and F give "R / F", but if F is part of R the result is
                    // just R.
                    if (!relacionamento.nome_razao_social.Contains(relacionamento.nome_fantasia)) nomeEntAtiva += " / " + relacionamento.nome_fantasia;
                    bool encontrou = false;
                    foreach (var itemAcessoCli in ListaAcessoCli.Where(p => p.nomeBancoDeDados == itemLicenca.nome_banco_atual))
                    {
                        itemAcessoCli.nomeClienteValrazo = nomeEntAtiva;
                        encontrou = true;
                    }
                    // A licensed database with no surviving log gets a placeholder row with system
                    // name "???" and both the backup and no-log alerts set. Its dates stay at
                    // their defaults.
                    if (!encontrou) ListaAcessoCli.Add(new ItemAcessocli { alertaBackup = true, nomeClienteValrazo = nomeEntAtiva, nomeSistemaInstalado = "???", nomeBancoDeDados = itemLicenca.nome_banco_atual, alertaSemLog = true });
                    #endregion
                }

                //Busca Licenças e/ou Empresas 
                foreach (var itemAcessoCli in ListaAcessoCli)
                {
                    // Limits come from the first licence whose database name equals the row's. For
                    // example, 6 active licences against 5 authorised sets alertaLicenca.
                    var itemLicenca = Contexto.sistema_licenca_software.FirstOrDefault(p => p.nome_banco_atual == itemAcessoCli.nomeBancoDeDados);
                    if (itemLicenca != null)
                    {                        
                        itemAcessoCli.licencasAutorizadas = itemLicenca.maxi_acesso_simultaneo;
                        itemAcessoCli.empresasAutorizadas = itemLicenca.maxi_multi_empresa;
                        itemAcessoCli.alertaLicenca = itemAcessoCli.licencasAtivas > itemAcessoCli.licencasAutorizadas;
                        itemAcessoCli.alertaEmpresas = itemAcessoCli.empresasAtivas > itemAcessoCli.empresasAutorizadas;
                    }

                    //Busca Backup Somente na Versão Web
                    if (Login.VersaoSistema.Contains("."))
                    {
                        // The alert starts set and is cleared only by a recent backup, so a
                        // missing or unreadable folder leaves it on.
                        itemAcessoCli.alertaBackup = true;

                        string[] arquivosBackup;
                        try
                        {
                            // Each database has its own backup folder, named after the upper-cased
                            // database name.
                            arquivosBackup = Directory.GetFiles(Path.Combine(@"\\", Settings.Default.enderecoBanco, "pribenix", "MOVTOCLI", itemAcessoCli.nomeBancoDeDados), "*.BKZ");
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        var dataLimiteAlerta = DateTime.Today.AddDays(-7);
                        foreach (var arquivoBackup in arquivosBackup)
                        {
                            FileInfo arq = new FileInfo(arquivoBackup);
                            if (arq.LastWriteTime > itemAcessoCli.dataBackup) itemAcessoCli.dataBackup = arq.LastWriteTime;
                            // dataBackup ends as the newest write time. With a 7-day limit, a file
                            // written 3 days ago clears the alert, and one written 8 days ago does
                            // not.
                            if (arq.LastWriteTime >= dataLimiteAlerta) itemAcessoCli.alertaBackup = false;
                        }
                    }
                }
                
                // Oldest version date first, so the most outdated installations head the list.
                versaoSistemaListView.ItemsSource = ListaAcessoCli.OrderBy(p => p.dataVersaoSistema);
            }
            // Clearing the box raises TextChanged when it held text, and that handler rebinds the
            // visible view.
            pesquisaTextBox.Text = @"";
            totalListadoLabel.Content = ListaAcessoCli.Count + @" Listados";
            MensagemStatus.LimpaMensagemStatus();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelecaoAcessoCliente_OnActivated(object sender, EventArgs e)
        {
            // The owner is dimmed while this window is active. This needs Owner to be set before
            // the window is shown.
            Owner.Opacity = 0.4;
        }

        private void SelecaoAcessoCliente_OnClosing(object sender, CancelEventArgs e)
        {
            // Restores the owner's opacity dimmed on activation.
            Owner.Opacity = 1;
        }

        private void VersaoSistemaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Loads before switching visibility. The search handler uses visibility to decide
            // which view and fields to filter.
            CarregaDadosAcessoCli(TipoMonitorAcessoCli.dataVersaoInstalada);
            certificadosListView.Visibility = Visibility.Collapsed;
            versaoSistemaListView.Visibility = Visibility.Visible;
        }

        private void ValidadeCertificadoButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Same order as the version button, with the certificate view made visible instead.
            CarregaDadosAcessoCli(TipoMonitorAcessoCli.validadeCertificado);
            certificadosListView.Visibility = Visibility.Visible;
            versaoSistemaListView.Visibility = Visibility.Collapsed;
        }

        private void RelatorioButton_OnClick(object sender, RoutedEventArgs e)
        {            
            // Maps rows into the generic relationship report class: the system name goes into
            // nomeFantasia, the version date into dataCadastro, the access date into
            // dataNascimento and the database into nomeContato. It uses whatever rows the last
            // load left, in either mode.
            List<relatorioRelacionamento> lista = ListaAcessoCli.Select(itemLista => new relatorioRelacionamento { nomeRazaoSocial = itemLista.nomeClienteValrazo, nomeFantasia = itemLista.nomeSistemaInstalado, dataCadastro = itemLista.dataVersaoSistema, dataNascimento = itemLista.dataAcessoSistema, nomeContato = itemLista.nomeBancoDeDados }).ToList();

            var filtro = "Lista de Cliente por Versão do Sistema e Data de Acesso";
            RelatorioBase documento = new RelatorioBase("Monitor de Versão", "", new RelatorioMonitorVersao(), false);
            // The report is sorted by client name rather than by the list views' order.
            documento.ClasseRelatorio.SetDataSource(lista.OrderBy(p => p.nomeRazaoSocial));
            documento.DefineParametro("FiltroRelatorio", filtro);
            documento.FonteDeDadosLocal = true;
            new Report(documento, true);
        }

        private void PesquisaTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!String.IsNullOrEmpty(pesquisaTextBox.Text))
            {                
                string textoPesquisa = pesquisaTextBox.Text;
                // string.Contains is ordinal and case-sensitive. The certificate view also matches
                // holder names, while the version view matches only client and database.
                if (certificadosListView.Visibility == Visibility.Visible) certificadosListView.ItemsSource = ListaAcessoCli.Where(p => p.nomeTitularCertificado.Contains(textoPesquisa) || p.nomeClienteValrazo.Contains(textoPesquisa) || p.nomeBancoDeDados.Contains(textoPesquisa));
                else versaoSistemaListView.ItemsSource = ListaAcessoCli.Where(p => p.nomeClienteValrazo.Contains(textoPesquisa) || p.nomeBancoDeDados.Contains(textoPesquisa));
            }
            else
            {
                if (certificadosListView.Visibility == Visibility.Visible)
                {
                    // Setting null first makes the view rebind even when the same list instance is
                    // assigned again.
                    certificadosListView.ItemsSource = null;
                    certificadosListView.ItemsSource = ListaAcessoCli;
                }
                else
                {
                    versaoSistemaListView.ItemsSource = null;
                    versaoSistemaListView.ItemsSource = ListaAcessoCli;                
                }
            }
            totalListadoLabel.Content = ListaAcessoCli.Count + @" Listados";
        }

        private void SelecaoAcessoCliente_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes, F7 loads certificates and F8 loads versions. The handlers are called
            // with null arguments, which they don't read, and Handled keeps the key from being
            // processed further.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }

            if (e.Key == Key.F7)
            {
                e.Handled = true;
                ValidadeCertificadoButton_OnClick(null, null);
            }

            if (e.Key == Key.F8)
            {
                e.Handled = true;
                VersaoSistemaButton_OnClick(null, null);
            }
        }

        private void SelecaoAcessoCliente_OnLoaded(object sender, RoutedEventArgs e)
        {            
            // Centres the window on screen once it has loaded.
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            VerticalAlignment = VerticalAlignment.Bottom;
        }
    }
}
