/*
 * Edits one taxi driver record, the current item of a collection view that it shares with the
 * driver list screen. For new records it proposes the next driver number and a default
 * municipality. Before each save it checks that number against active drivers and checks the
 * inactivation date against the cadastre date and the driver's shifts. It also keeps the state and
 * municipality combos in step, runs a postal-code address lookup, and copies a chosen photo into
 * the company's common folder. The constructor that takes the entity context must run first, since
 * it sets the static View and Contexto that every other method reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;
using Titanium;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;
using KeyboardSimulator = MouseKeyboardLibrary.KeyboardSimulator;

namespace SyvoVio.Cadastro.MotoristasTaxis
{
    public partial class GridDetalheMotoristasTaxis : IDetalheGrid
    {
        /// <summary>
        /// Static, so every instance shares the view last copied in by the context-taking
        /// constructor.
        /// </summary>
        static BindingListCollectionView View;
        SyvoVioEntidades Contexto;

        public GridDetalheMotoristasTaxis()
        {
            InitializeComponent();
        }

        public GridDetalheMotoristasTaxis(SyvoVioEntidades contexto)
        {
            this.DataContext = contexto.syvovio_motorista_taxi;

            Contexto = contexto;
            InitializeComponent();
            this.ErrosValidacao = new List<string>();
            // The view must be taken before CurrentItem is read below.
            View = DetalheMotoristasTaxis.View;


            var item = View.CurrentItem as syvovio_motorista_taxi;

            if (item != null && !item.codi_municipio.EstaNuloOuZero())
            {
                // A null municipality gives an empty state, -1 gives "EXTERIOR", and any other
                // value gives its municipality's state. The handler call then fills the
                // municipality list for that state.
                this.ufComboBox.SelectedValue = item.codi_municipio==null?"":(int)item.codi_municipio==-1?"EXTERIOR": item.sistema_municipio.esta_municipio;
                UfComboBox_OnLostFocus(null, null);
            }

        }


        #region IDetalheGrid Membros

        public System.Enum PermissaoTela
        {
            get { return Permissoes.SyvoVio_Cadastro_MotoristasTaxisTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get { return numeroMotoristaTextBox; }
        }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public System.Windows.Controls.Panel ContainerCampos
        {
            get { return camposGrid; }
        }


        public void InicializaNovo(object itemPrevio)
        {
            // AddNew appends the record to the view and makes it the current item, which later
            // reads of View.CurrentItem depend on.
            var itemNovo = (syvovio_motorista_taxi)View.AddNew();
            itemNovo.codi_empresa = 1;
            itemNovo.data_cadastro = DateTime.Today;
            // Loads every driver of company 1 and proposes the highest number plus one. Numbers 3,
            // 7 and 5 give 8, and no drivers give 1.
            var ultCodigoCarro = this.Contexto.syvovio_motorista_taxi.Where(p => p.codi_empresa==itemNovo.codi_empresa).ToList();
            Int16 proximoCodigo = 0;
            if (ultCodigoCarro.Any())
            {
                proximoCodigo = ultCodigoCarro.OrderBy(p => p.nume_motorista_taxi).Last().nume_motorista_taxi;    
            }

            itemNovo.nume_motorista_taxi = (Int16)(proximoCodigo + 1);
            // When the table has no drivers, First throws, and the catch falls back to the
            // registered company's municipality. If that is also empty, the field keeps its
            // default.
            try
            {

                //Pega município mais usado
                itemNovo.codi_municipio = this.Contexto.syvovio_motorista_taxi.GroupBy(p => p.codi_municipio)
                    .OrderByDescending(p => p.Count()).Select(p => p.Key).ToList().First();
            }
            catch
            {
                if (Titanium.Login.EmpresaRegistrada.codi_municipio.HasValue)
                    itemNovo.codi_municipio = Titanium.Login.EmpresaRegistrada.codi_municipio.Value;
            }

            // State and municipality list are set only when the code exists in sistema_municipio.
            var municipio=Contexto.sistema_municipio.FirstOrDefault(p => p.codi_municipio == itemNovo.codi_municipio);
            if (municipio != null)
            {
                ufComboBox.SelectedValue=municipio.esta_municipio;
                UfComboBox_OnLostFocus(null,null);
            }
            //Foco do teclado
            this.PrimeiroCampo.IsVisibleChanged += (sender, args) => this.PrimeiroCampo.Focus();
        }


        /// <summary>
        /// Returning false cancels the save, with the offending field focused and an alert shown.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as syvovio_motorista_taxi;
            
            //Código do Motorista
            var temp = 0;
            // Empty or non-numeric text parses to 0 and is rejected like a typed zero.
            int.TryParse(this.numeroMotoristaTextBox.Text,out temp);
            if (temp == 0)
            {
                MensagemAlerta.Exibe("Opa ! O CÓDIGO do MOTORISTA deve ser MAIOR QUE ZERO.");
                this.numeroMotoristaTextBox.Focus();
                return false;
            }
            // With no inactivation date, the record is treated as active. It is refused if another
            // record with a different id holds the same number and is not marked inactive (null or
            // false).
            if (itemAtual.data_inativo.EstaNullOuMinValue())
            {
                if (
                    Contexto.syvovio_motorista_taxi.Any(
                        p =>
                            p.nume_motorista_taxi == itemAtual.nume_motorista_taxi && (p.esta_inativo == null || p.esta_inativo == false) &&
                            p.codi_motorista_taxi!=itemAtual.codi_motorista_taxi))
                {
                    MensagemAlerta.Exibe("Este CÓDIGO de MOTORISTA já está ATIVO.");
                    this.numeroMotoristaTextBox.Focus();
                    return false;
                }
                itemAtual.esta_inativo = false;
            }
            else
            {
                // An inactivation date must fall between the cadastre date and today, inclusive.
                if (itemAtual.data_inativo > DateTime.Today)
                {
                    MensagemAlerta.Exibe("A Data de Baixa do Motorista não pode ser APÓS a data Atual.");
                    this.dataBaixaMotoristaTextBox.Focus();
                    return false;
                }

                if (itemAtual.data_inativo < itemAtual.data_cadastro)
                {
                    MensagemAlerta.Exibe("A Data de Baixa do Motorista não pode ser ANTES da Data do Cadastro.");
                    this.dataBaixaMotoristaTextBox.Focus();
                    return false;
                }

                // Finds a non-cancelled shift of this driver that is still open or ends after the
                // inactivation date. For an inactivation on day 10, a shift ending on day 12
                // blocks it, and one ending on day 9 does not.
                var plantao =
                    this.Contexto.syvovio_plantao.FirstOrDefault(
                        p =>
                            p.codi_motorista_taxi == itemAtual.codi_motorista_taxi && !p.stat_cancelado &&
                            (p.data_termino == null || p.data_termino > itemAtual.data_inativo));
                if (plantao!=null)
                {
                    // Joins the shift's start date and start time for the message. Both
                    // data_inicio and hora_inicio need values here, or Value throws.
                    var inicioPlantao = new DateTime(plantao.data_inicio.Value.Year, plantao.data_inicio.Value.Month,
                        plantao.data_inicio.Value.Day, plantao.hora_inicio.Value.Hours, plantao.hora_inicio.Value.Minutes,
                        plantao.hora_inicio.Value.Seconds);
                    // A shift with an end date gets the "end after inactivation" message, and an
                    // open shift gets the "close it first" one. Either way the save is refused.
                    if (plantao.data_termino!=null && plantao.data_termino > itemAtual.data_inativo)
                    {
                        MensagemAlerta.Exibe("Hum... Motorista com Plantão Encerrado em " + plantao.data_termino.Value.ToShortDateString() +
                                             ". A Baixa do Motorista NÃO PODE SER antes do Término do Plantão.");
                             
                    }
                    else
                    {
                        MensagemAlerta.Exibe("Hum... Motorista com Plantão aberto (" + inicioPlantao + "). Antes de Inativá-lo é necessário encerrar o Plantão.");
                    }


                    return false;
                }
                // Stored flag kept in step with the date, so the active-number check above can
                // filter on it.
                itemAtual.esta_inativo = true;
            }
            return true;
        }

        /// <summary>
        /// These hooks add no behaviour and always let the operation go on.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, Object item)
        {
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }

        #endregion


        #region Eventos


        /// <summary>
        /// Called with null arguments from code as well as on focus loss, so neither argument is
        /// used.
        /// </summary>
        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (municipioComboBox == null || ufComboBox.SelectedValue == null)
            {
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
                return;
            }

            // Reads the displayed text, not SelectedValue, so "EXTERIOR" is matched by its text.
            string Uf = this.ufComboBox.Text;
            if (Uf == "EXTERIOR")
            {
                ((syvovio_motorista_taxi)View.CurrentItem).codi_municipio = -1;
                this.municipioComboBox.Visibility=this.municipioPesquisaButton.Visibility = Visibility.Hidden;
                this.municipioLabel.Visibility=Visibility.Hidden;
                cepTextBox.Focus();
                return;
            }

            this.municipioLabel.Visibility=this.municipioComboBox.Visibility=this.municipioPesquisaButton.Visibility = Visibility.Visible;
            // Swapping ItemsSource can drop the selection, so the current value is saved and
            // restored.
            var itemSelecionado = municipioComboBox.SelectedValue;
            this.municipioComboBox.ItemsSource = new MunicipiosItem(Uf).ListaItens;
            municipioComboBox.SelectedValue = itemSelecionado;

            // Focus returns to the first field unless the user has already moved into the
            // municipality combo.
            if (!municipioComboBox.IsFocused)
                this.PrimeiroCampo.Focus();
        }

        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            string uf = this.ufComboBox.Text;

            // Opens the search only for a state text found in the UfItem list. The popup lists
            // that state's municipalities and writes the chosen one back into municipioComboBox.
            if (uf == null || new UfItem().ListaItens.All(p=>p.texto!=uf)) return;
            var popup = new Popup(new ListaMunicipios(uf)
                                  {ListaBaseTela = {AbertaComoPopup = true, ComboBoxRetornoPesquisa = municipioComboBox,TipoComboBoxItem = typeof(MunicipiosItem)}}, Window.GetWindow(this));
            popup.ShowDialog();
        }

        /// <summary>
        /// Selects a photo for the current driver and stores its path in path_imagem.
        /// </summary>
        private void AlterarImagemButton_OnClick(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_motorista_taxi;
            var openFileDialog = new OpenFileDialog();


            openFileDialog.Multiselect = true;
            openFileDialog.Title = "Selecione a nova imagem do Motorista";
            openFileDialog.Filter = "Arquivos de Imagem|*.jpg;*.png;*.bmp";

            // The cursor override is cleared before each alert so the wait cursor does not stay
            // over the message.
            if (string.IsNullOrEmpty(Titanium.Login.PastaArquivosComunsValrazo))
            {
                Mouse.OverrideCursor = null;
                MensagemAlerta.Exibe(
                    "ATENÇÃO !!! A Pasta ARQUIVOS_COMUNS_VALRAZO não foi informada nos Parâmetros da Empresa.");
                return;
            }
            string pastaImagens = Path.Combine(Titanium.Login.PastaArquivosComunsValrazo, "Imagens");
            // Creates the common folder and its Imagens subfolder if absent. Any failure shows a
            // red alert and cancels the selection.
            try
            {
                if (!Directory.Exists(Titanium.Login.PastaArquivosComunsValrazo))
                {
                    Directory.CreateDirectory(Titanium.Login.PastaArquivosComunsValrazo);
                }
                if (!Directory.Exists(pastaImagens))
                {
                    Directory.CreateDirectory(pastaImagens);
                }
            }
            catch (Exception)
            {
                Mouse.OverrideCursor = null;
                MensagemAlerta.Exibe(
                    "ATENÇÃO !!! Não foi POSSÍVEL acessar a pasta ARQUIVOS_COMUNS_VALRAZO: \n" +Titanium.Login.PastaArquivosComunsValrazo,
                    CorFundo.VERMELHO, 0);
                return;
            }

            // A stored image path is used as the starting location, and the Imagens folder
            // otherwise.
            openFileDialog.InitialDirectory = string.IsNullOrWhiteSpace(itemAtual.path_imagem)? pastaImagens : itemAtual.path_imagem;
            // Runs only when the user confirms a file. Although Multiselect is on, only FileName
            // is copied.
            openFileDialog.FileOk += (o, args) =>
            {
                if (Directory.Exists(Titanium.Login.PastaArquivosComunsValrazo))
                {
                    if (!Directory.Exists(Titanium.Login.PastaArquivosComunsValrazo + @"\Imagens"))
                    {
                        Directory.CreateDirectory(Titanium.Login.PastaArquivosComunsValrazo + @"\Imagens");
                    }

                    // The yyMMddHHmmss prefix keeps files of the same name copied at different
                    // seconds apart, so "foto.jpg" becomes a twelve-digit stamp followed by
                    // "foto.jpg". Copy overwrites an existing target.
                    string fileName = DateTime.Now.ToString("yyMMddHHmmss") + openFileDialog.FileName.Split('\\').Last();
                    File.Copy(openFileDialog.FileName, Titanium.Login.PastaArquivosComunsValrazo + @"\Imagens\" + fileName,true);
                    itemAtual.path_imagem = Titanium.Login.PastaArquivosComunsValrazo + @"\Imagens\" + fileName;
                }
                else
                    itemAtual.path_imagem = openFileDialog.FileName;

                // Saves straight away when no record is being added or edited; otherwise the image
                // path is stored together with the record when it is saved.
                if (this.TryFindParent<DetalheBase>()?.EstaEditando != true)
                    this.Contexto.SaveChanges();
            };
            // Owned by the hosting window so the dialog stays in front of it.
            openFileDialog.ShowDialog(Window.GetWindow(this));
        }

        #endregion

        /// <summary>
        /// Runs after the CEP binding writes to the record, so ende_cep already holds the new
        /// value.
        /// </summary>
        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_motorista_taxi;
            var retorno=PesquisaWeb.CEP(itemAtual.ende_cep);
            // State and municipality stay editable only when the postal code lookup returns
            // nothing (or the CEP was cleared); a found address locks them to the lookup result.
            this.ufComboBox.IsEnabled = this.municipioComboBox.IsEnabled = (retorno == null);
            if (retorno == null) return;

            itemAtual.ende_logradouro = retorno.Logradouro;
            itemAtual.ende_bairro = retorno.Bairro;
            // The state is set first and the handler reloads that state's municipality list, so
            // the municipality value set next is in the list.
            this.ufComboBox.SelectedValue = retorno.Municipio.esta_municipio;
            UfComboBox_OnLostFocus(null,null);
            itemAtual.codi_municipio = retorno.Municipio.codi_municipio;
            this.municipioComboBox.SelectedValue = retorno.Municipio.codi_municipio;
            // Simulates Tab to move focus past the CEP field once the address is filled.
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);

        }
        
        /// <summary>
        /// Collects the current record's image path, the driver's e-mail and the registered
        /// company's e-mail. It then stops with an orange alert when the image path is empty or
        /// names no existing file.
        /// </summary>
        private void emailButton_Click(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as syvovio_motorista_taxi;
            var arquivoImagem = itemAtual.path_imagem;
            var destinatario = itemAtual.mail_motorista_taxi;
            var remetente = Titanium.Login.EmpresaRegistrada.mail_empresa;

            if (string.IsNullOrEmpty(arquivoImagem) || !File.Exists(arquivoImagem))
            {
                MensagemAlerta.Exibe("Arquivo da Imagem não localizado",CorFundo.LARANJA);
                return;
            }
        }
    }
}
