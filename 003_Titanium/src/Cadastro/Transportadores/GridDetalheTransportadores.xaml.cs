/*
 * Edits transporter records (driver, vehicle, trailers and owner), bound to the context's
 * geral_transportador collection through a collection view whose current item every handler reads
 * and writes. The host is expected to call InicializaNovo when adding, AntesDeGravar before
 * saving, and DepoisDeGravar after saving. AntesDeGravar validates the record, checks for
 * duplicates and stamps audit fields, returning false to stop the save. DepoisDeGravar mirrors the
 * saved record into a geral_contato row in the "TRANSPORTADORES" group. UfComboBox_OnLostFocus
 * switches the municipality area between exterior, no-UF and per-UF list modes, and load, new-item
 * setup and CEP lookup all call it directly with null arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MouseKeyboardLibrary;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Cadastro.Transportadoras;
using Titanium.Controles;
using Titanium.Utilitarios;

// ReSharper disable ImplicitlyCapturedClosure
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Local

namespace Titanium.Cadastro.Transportadores
{
  public partial class GridDetalheTransportadores : IDetalheGrid
  {
    /// <summary>
    /// Default view over the DataContext collection; its CurrentItem is the record being edited,
    /// and IsAddingNew tells insert from edit in the load handler and in AntesDeGravar.
    /// </summary>
    private BindingListCollectionView View;
    /// <summary>
    /// Same context whose geral_transportador collection is the DataContext; duplicate queries and
    /// DepoisDeGravar's SaveChanges both go through it.
    /// </summary>
    private TitaniumEntidades Contexto;

    public Enum PermissaoTela => Permissoes.Titanium_Cadastro_TransportadoresTL;

    public List<string> ErrosValidacao { get; set; }
    /// <summary>
    /// Focus target for the host, and also where UfComboBox_OnLostFocus sends focus after
    /// rebuilding the municipality list.
    /// </summary>
    public UIElement PrimeiroCampo => (UIElement) nomeMotoristaTextBox;
    public BindingListCollectionView ViewAtual => View;
    public Panel ContainerCampos => camposGrid;
    
    
    public GridDetalheTransportadores(TitaniumEntidades contexto)
    {
      // DataContext is set before InitializeComponent, so bindings declared in the markup find the
      // collection as soon as they are created; GetDefaultView below returns the default view WPF
      // shares with those bindings.
      DataContext = contexto.geral_transportador;
      Contexto = contexto;
      InitializeComponent();
      ErrosValidacao = new List<string>();
      // The cast assumes the collection's default view is a BindingListCollectionView; any other
      // view type throws InvalidCastException here.
      View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(DataContext);

      // For an existing record, the load handler sets the UF combo from the record and runs the UF
      // handler to rebuild the municipality controls; during an insert it only hides the exterior
      // and no-UF labels.
      Loaded += (b, c) =>
                {
                  if(!View.IsAddingNew)
                  {
                    geral_transportador objAtual = View.CurrentItem as geral_transportador;
                    // A codi_municipio of -1 maps back to "EXTERIOR", the same marker the UF
                    // handler writes; with no current item, both null-conditional branches give
                    // null, which sends the UF handler into its no-UF mode.
                    ufComboBox.SelectedValue = objAtual?.codi_municipio == -1 ? "EXTERIOR" : objAtual?.sistema_municipio?.esta_municipio;
                    UfComboBox_OnLostFocus(null, null);
                  }
                  else
                  {
                    exteriorLabel.Visibility = municipioSemUfLabel.Visibility = Visibility.Collapsed;
                  }
                };

      // Runs right after InitializeComponent and applies the same rule as
      // nomeMotoristaTextBox_LostFocus: an empty owner name takes the driver's name and CPF.
      if(string.IsNullOrEmpty(nomeProprietarioTextBox.Text))
      {
        nomeProprietarioTextBox.Text = nomeMotoristaTextBox.Text;
        numeroCpfProprietarioTextBox.Text = numeroCpfMotoristaTextBox.Text;
      }
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // The selection is saved before ItemsSource is replaced and then restored, because swapping
      // the items can drop it; no selection becomes 0.
      object selValue = this.transportadoraComboBox.SelectedValue ?? 0;
      // Items are limited to codes above zero, with a "Nenhuma" entry supplied by
      // TransportadorasItem.
      this.transportadoraComboBox.ItemsSource = new TransportadorasItem(p => p.codi_transportadora > 0, "Nenhuma").ListaItens;
      this.transportadoraComboBox.SelectedValue = selValue;

    }

    public void InicializaNovo(object itemPrevio)
    {
      // AddNew puts the view into its adding-new state, which AntesDeGravar reads to write
      // creation stamps instead of alteration stamps.
      geral_transportador novo = (geral_transportador) View.AddNew();
      novo.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
      novo.codi_transportadora = 0;
      novo.tipo_carroceria_veiculo = "00";
      novo.tipo_rodado_veiculo = "01";
      this.ufComboBox.SelectedValue = "MT";

      try
      {
        // Default municipality is the most frequent one among existing transporters: with records
        // in municipalities A, A, B the groups are A(2), B(1), so A is chosen. The CEP is then
        // taken from the first record in that municipality.
        short? i = (from p in Contexto.geral_transportador
                 group p by p.codi_municipio
                 into g
                 orderby g.Count() descending
                 select g.Key).ToList().First();
        novo.codi_municipio = i;
        novo.ende_cep = (from p in Contexto.geral_transportador where p.codi_municipio == novo.codi_municipio select p.ende_cep).First();      
      }
      catch
      {
        if(Login.EmpresaRegistrada.sistema_municipio != null)
        {
          novo.codi_municipio = Login.EmpresaRegistrada.codi_municipio.Value;
        }
      }

      // Rebuilds the municipality area for the UF just selected, reading the combo's text.
      UfComboBox_OnLostFocus(null, null);
    }

    /// <summary>
    /// Checks run in a fixed order and stop at the first failure, showing a message and focusing
    /// the offending field; returning false blocks the save. Yes/no questions let the user override
    /// the softer rules.
    /// </summary>
    public bool AntesDeGravar()
    {
      geral_transportador itemAtual = View.CurrentItem as geral_transportador;

      // The owner is filled from the driver only when CPF, CNPJ and name are all empty; the CNPJ
      // is left empty.
      if(string.IsNullOrEmpty(itemAtual.nume_cpf_proprietario) && string.IsNullOrEmpty(itemAtual.nume_cnpj_proprietario) && string.IsNullOrEmpty(itemAtual.nome_proprietario))
      {
        itemAtual.nume_cpf_proprietario = itemAtual.nume_cpf;
        itemAtual.nome_proprietario = itemAtual.nome_transportador;
      }

      // Answering yes to saving without a plate skips every vehicle-plate check below, since they
      // all require a non-empty plate; only an explicit NAO blocks here.
      if(string.IsNullOrEmpty(itemAtual.plac_veiculo))
      {
        if(MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", você quer realmente cadastrar o Veículo sem placa ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
        {
          placaVeiculoTextBox.Focus();
          return false;
        }
      }

	    geral_transportador verificarTransportador;

      if(!string.IsNullOrEmpty(itemAtual.plac_veiculo))
      {
        // Length rule: under 6 characters is rejected, exactly 6 asks for confirmation, and 7 or
        // more passes silently. For example, "ABC12" fails, "ABC123" asks, and "ABC1D23" passes.
        if(itemAtual.plac_veiculo.Length < 6)
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Placa do Veículo Transportador está incorreta.", CorFundo.LARANJA);
          placaVeiculoTextBox.Focus();
          return false;
        }

        if(itemAtual.plac_veiculo.Length == 6)
        {
          // Anything other than SIM counts as refusal here, unlike the no-plate question, where
          // only NAO blocks.
          if(MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", a Placa do Veículo Transportador está com 6 Posições apenas. Você quer mesmo gravar esta Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM)
          {
            placaVeiculoTextBox.Focus();
            return false;
          }
        }

        if(string.IsNullOrEmpty(itemAtual.plac_uf_veiculo))
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a UF da Placa do Veículo transportador não foi informada.", CorFundo.LARANJA);
          ufPlacaVeiculoTextBox.Focus();
          return false;
        }

        if(string.IsNullOrEmpty(itemAtual.tipo_carroceria_veiculo))
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Tipo da Carroceria do Veículo não foi informado.", CorFundo.LARANJA);
          carroceriaCaminhaoComboBox.Focus();
          return false;
        }

        // Hard duplicate with no override: another record, with a different codi_transportador,
        // that has the same name and the same plate.
        verificarTransportador = (from p in Contexto.geral_transportador
                                    where p.codi_transportador != itemAtual.codi_transportador && 
                                          p.nome_transportador == itemAtual.nome_transportador && 
                                          p.plac_veiculo == itemAtual.plac_veiculo
                                    select p).FirstOrDefault();

        if (verificarTransportador != null)
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse Motorista e Placa já estão Cadastrados.", CorFundo.LARANJA);
          return false;
        }

        // Same plate on another record that got past the name-and-plate check; the user may
        // confirm to reuse the plate.
        verificarTransportador = (from p in Contexto.geral_transportador 
                                    where p.codi_transportador != itemAtual.codi_transportador &&
                                          p.plac_veiculo == itemAtual.plac_veiculo
                                    select p).FirstOrDefault();

        if (verificarTransportador != null && 
            MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", essa Placa já está cadastrada no Caminhão\n" + verificarTransportador.mode_veiculo + " Motorista " + verificarTransportador.nome_transportador + "\nDeseja cadastrar a Placa para o Novo Motorista ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)			
        {
          return false;
        }
      }

      // The CPF check runs whether or not a plate was given, and excluding the current
      // codi_transportador keeps an edited record from matching itself.
      verificarTransportador = (from p in Contexto.geral_transportador
                                  where p.codi_transportador != itemAtual.codi_transportador && 
                                        p.nume_cpf == itemAtual.nume_cpf
                                    select p).FirstOrDefault();

      if (verificarTransportador != null && 
          MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", o CPF desse Motorista já está cadastrado no Caminhão\n" + verificarTransportador.mode_veiculo + " Placa " + verificarTransportador.plac_veiculo + "\nDeseja cadastrá-lo com a nova Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
      {
        return false;
      }

      // Each trailer is validated only when its plate is filled, with the UF checked before the
      // length, the reverse of the vehicle's order, and then the body type.
      if (!string.IsNullOrEmpty(itemAtual.plac_carreta1))
      {
        if (string.IsNullOrEmpty(itemAtual.plac_uf_carreta1))
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a UF da Placa da Carreta 1 não foi informada.", CorFundo.LARANJA);
          ufPlacaCarreta1ComboBox.Focus();
          return false;
        }

        if (itemAtual.plac_carreta1.Length < 6)
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Placa da Carreta 1 está incorreta.", CorFundo.LARANJA);
          placaCarreta1TextBox.Focus();
          return false;
        }

        if (itemAtual.plac_carreta1.Length == 6)
        {
          if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", a Placa da Carreta 1 está com 6 Posições apenas. Você quer mesmo gravar esta Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM)
          {
            placaCarreta1TextBox.Focus();
            return false;
          }
        }

        if (string.IsNullOrEmpty(itemAtual.tipo_carroceria_carreta1))
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Tipo da Carroceria da Carreta 1 não foi informado.", CorFundo.LARANJA);
          carroceriaCarreta1ComboBox.Focus();
          return false;
        }
      }

      // Same sequence as trailer 1: UF, length under 6, confirmation at exactly 6, then body type.
      if (!string.IsNullOrEmpty(itemAtual.plac_carreta2))
      {
        if (string.IsNullOrEmpty(itemAtual.plac_uf_carreta2))
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a UF da Placa da Carreta 2 não foi informada.", CorFundo.LARANJA);
          ufPlacaCarreta2ComboBox.Focus();
          return false;
        }

        if (itemAtual.plac_carreta2.Length < 6)
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Placa da Carreta 2 está incorreta.", CorFundo.LARANJA);
          placaCarreta2TextBox.Focus();
          return false;
        }

        if (itemAtual.plac_carreta2.Length == 6)
        {
          if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", a Placa da Carreta 2 está com 6 Posições apenas. Você quer mesmo gravar esta Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM)
          {
            placaCarreta2TextBox.Focus();
            return false;
          }
        }

        if (string.IsNullOrEmpty(itemAtual.tipo_carroceria_carreta2))
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Tipo da Carroceria da Carreta 2 não foi informado.", CorFundo.LARANJA);
          carroceriaCarreta2ComboBox.Focus();
          return false;
        }
      }

      // Same sequence as trailers 1 and 2 for the third trailer.
      if (!string.IsNullOrEmpty(itemAtual.plac_carreta3))
      {
        if (string.IsNullOrEmpty(itemAtual.plac_uf_carreta3))
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a UF da Placa da Carreta 3 não foi informada.", CorFundo.LARANJA);
          ufPlacaCarreta3ComboBox.Focus();
          return false;
        }

        if (itemAtual.plac_carreta3.Length < 6)
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Placa da Carreta 3 está incorreta.", CorFundo.LARANJA);
          placaCarreta3TextBox.Focus();
          return false;
        }

        if (itemAtual.plac_carreta3.Length == 6)
        {
          if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", a Placa da Carreta 3 está com 6 Posições apenas. Você quer mesmo gravar esta Placa ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM)
          {
            placaCarreta3TextBox.Focus();
            return false;
          }
        }

        if (string.IsNullOrEmpty(itemAtual.tipo_carroceria_carreta3))
        {
          MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Tipo da Carroceria da Carreta 3 não foi informado.", CorFundo.LARANJA);
          carroceriaCarreta3ComboBox.Focus();
          return false;
        }
      }

      // IsAddingNew is still true here during an insert begun with InicializaNovo, so the record
      // gets creation stamps; edits get alteration stamps instead.
      if (View.IsAddingNew)
      {
        itemAtual.data_hora_cadastro = DateTime.Now;
        itemAtual.nome_usuario_cadastro = Login.UsuarioRegistrado.nome_usuario.Trunca(25);
      }
      else
      {
        itemAtual.data_hora_alteracao = DateTime.Now;
        itemAtual.nome_usuario_alteracao = Login.UsuarioRegistrado.nome_usuario.Trunca(25);
      }
      return true;
    }


    /// <summary>
    /// Makes sure the "TRANSPORTADORES" group exists, then finds or creates the contact keyed by
    /// tipo_pessoa "T" and the transporter's code, copies contact fields into it and saves. It
    /// returns true whenever it completes; exceptions from SaveChanges propagate to the caller.
    /// </summary>
    public bool DepoisDeGravar(bool isInsercao, object item)
    {                      
      // ToList loads every group, and the name test then runs in memory.
      if(Contexto.geral_contato_grupo.ToList().Exists(p => p.nome_contato_grupo == "TRANSPORTADORES") == false)
      {
        Contexto.geral_contato_grupo.AddObject(new geral_contato_grupo {nome_contato_grupo = "TRANSPORTADORES", hexa_cor_grupo = "#FFFF4500"});
        // Saving the new group right away lets the group query further down find it when the
        // contact is linked.
        Contexto.SaveChanges();
      }
      // A fresh contact keeps codi_contato 0, and the codi_contato == 0 test below is what decides
      // whether it must be added to the context.
      geral_contato salvarContato = new geral_contato();
      geral_transportador cadastroPessoa = item as geral_transportador;
      // An existing contact is reused, so repeated saves of the same transporter update one
      // contact instead of adding more.
      if(Contexto.geral_contato.ToList().Exists(p => p.tipo_pessoa == "T" && p.codi_pessoa == cadastroPessoa.codi_transportador))
      {
        salvarContato = (from p in Contexto.geral_contato
                            where p.tipo_pessoa == "T" &&
                                  p.codi_pessoa == cadastroPessoa.codi_transportador
                            select p).First();
      }

      salvarContato.tipo_pessoa = "T";
      salvarContato.codi_pessoa = (short) cadastroPessoa.codi_transportador;
      salvarContato.sistema_municipio = cadastroPessoa.sistema_municipio;
      salvarContato.obse_contato = cadastroPessoa.obse_transportador;
      salvarContato.fone_primario = cadastroPessoa.fone_primario;
      salvarContato.fone_secundario = cadastroPessoa.fone_secundario;
      salvarContato.fone_celular = cadastroPessoa.fone_celular;
      salvarContato.ende_contato = cadastroPessoa.ende_transportador;
      salvarContato.nome_contato = cadastroPessoa.nome_transportador.Trunca(45); 
      // First throws if no group with that name exists, but the creation step above prevents that
      // case.
      salvarContato.geral_contato_grupo = (from p in Contexto.geral_contato_grupo where p.nome_contato_grupo == "TRANSPORTADORES" select p).First();
      if(salvarContato.codi_contato == 0)
      {
        Contexto.geral_contato.AddObject(salvarContato);
      }
      Contexto.SaveChanges();
      
      return true;
    }

    /// <summary>
    /// Cancel hook with no checks; returning true lets the cancel proceed.
    /// </summary>
    public bool AoCancelar()
    {
      return true;
    }

    /// <summary>
    /// Edit or insert hook with no checks; returning true lets it proceed.
    /// </summary>
    public bool AoAlterarOuIncluir()
    {
      return true;
    }

    public void AlteracaoEncerrada()
    {
    }

    private void transportadorasPesquisaButton_OnClick(object sender, RoutedEventArgs e)
    {
      // Opens the transportadoras list as a modal popup that writes its choice back into the combo
      // through ComboBoxRetornoPesquisa.
      new Popup(new ListaTransportadoras(Contexto)
                {ListaBaseTela = {AbertaComoPopup = true, ComboBoxRetornoPesquisa = this.transportadoraComboBox, TipoComboBoxItem = typeof (TransportadorasItem)}}, Window.GetWindow(this)).ShowDialog();

      // After the dialog closes, the items are rebuilt with the same filter used on load and the
      // selection is restored; unlike on load, a null selection stays null.
      object selValue = this.transportadoraComboBox.SelectedValue;                                         
      this.transportadoraComboBox.ItemsSource = new TransportadorasItem(p => p.codi_transportadora > 0, "Nenhuma").ListaItens;         
      this.transportadoraComboBox.SelectedValue = selValue;
    }

    /// <summary>
    /// Three modes: with UF text "EXTERIOR" the record gets codi_municipio -1 and the municipality
    /// controls are hidden. With another UF those controls are shown and refilled for that UF. With
    /// no selected UF only the no-UF label shows.
    /// </summary>
    private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
    {
      if(this.municipioComboBox != null && ufComboBox.SelectedValue != null)
      {
        // The UF is read from the combo's Text rather than SelectedValue, so the municipality list
        // follows the displayed text.
        string uF = ufComboBox.Text;

        if(uF == "EXTERIOR")
        {
          (View.CurrentItem as geral_transportador).codi_municipio = -1;
          exteriorLabel.Visibility = Visibility.Visible;
          municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
          municipioSemUfLabel.Visibility = Visibility.Collapsed;
          municipioLabel.Visibility = Visibility.Collapsed;
          // Focus skips the hidden municipality controls and goes straight to the observations
          // box.
          obeservacoesTextBox.Focus();
          return;
        }
        else
        {
          municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Visible;
          municipioSemUfLabel.Visibility = exteriorLabel.Visibility = Visibility.Collapsed;
          // The municipality selection is kept across the ItemsSource swap; a value not among the
          // new UF's items will not display as selected.
          object selValue = this.municipioComboBox.SelectedValue;                                        
          this.municipioComboBox.ItemsSource = new MunicipiosItem(uF).ListaItens;        
          this.municipioComboBox.SelectedValue = selValue;
          if(this.municipioComboBox == null)
          {
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Shift);
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
            KeyboardSimulator.KeyUp(System.Windows.Forms.Keys.Shift);
          }
          // Unless the municipality combo already has focus, focus is sent to PrimeiroCampo.
          if(!this.municipioComboBox.IsFocused)
          {
            this.PrimeiroCampo.Focus();
          }
        }
      }
      else
      {
        municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Collapsed;
        municipioSemUfLabel.Visibility = Visibility.Visible;
        exteriorLabel.Visibility = Visibility.Collapsed;
      }

	   
    }
 

    private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
    {
      // The search opens only when the UF text matches one of UfItem's texts; otherwise the click
      // does nothing.
      if(ufComboBox.Text == null || new UfItem().ListaItens.All(p => p.texto != ufComboBox.Text))
      {
        return;
      }
      new Popup(new ListaMunicipios(ufComboBox.Text)
                {ListaBaseTela = {AbertaComoPopup = true, ComboBoxRetornoPesquisa = this.municipioComboBox, TipoComboBoxItem = typeof (MunicipiosItem)}}, Window.GetWindow(this)).ShowDialog();
    }

    private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
    {
      // Raised after the CEP binding pushes its value to the record; a null lookup result leaves
      // the record untouched.
      var logradouro = PesquisaWeb.CEP((View.CurrentItem as geral_transportador).ende_cep);
      if (logradouro == null)
      {
        return;
      }

      (View.CurrentItem as geral_transportador).ende_transportador = logradouro.Logradouro;

      (View.CurrentItem as geral_transportador).ende_bairro = logradouro.Bairro;
      // The UF handler runs before the municipality code is set, so the combo already holds that
      // UF's municipalities when the code arrives.
      this.ufComboBox.SelectedValue = logradouro.Municipio.esta_municipio; 
      UfComboBox_OnLostFocus(null, null);
      (View.CurrentItem as geral_transportador).codi_municipio = logradouro.Municipio.codi_municipio;
    }

    private void nomeMotoristaTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
      // Copies only into an empty owner name, so an owner typed by the user is kept, but the CPF
      // is copied along with the name.
      if(string.IsNullOrEmpty(nomeProprietarioTextBox.Text))
      {
        nomeProprietarioTextBox.Text = nomeMotoristaTextBox.Text;
        numeroCpfProprietarioTextBox.Text = numeroCpfMotoristaTextBox.Text;
      }
    }

    private void numeroCpfMotoristaTextBox_LostFocus(object sender, RoutedEventArgs e)
    {
      // Tests the record's owner CPF rather than the text box, so a value already in the record is
      // never replaced.
      if(string.IsNullOrEmpty((View.CurrentItem as geral_transportador).nume_cpf_proprietario))
      {
        numeroCpfProprietarioTextBox.Text = numeroCpfMotoristaTextBox.Text;
      }
    }

    private void placaVeiculoTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
      
    }
  }
}
