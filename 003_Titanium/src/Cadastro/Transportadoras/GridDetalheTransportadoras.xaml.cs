/*
 * Edits one carrier record through the default view of the context's carrier set. Both the XAML
 * bindings and View.CurrentItem read that view. The IDetalheGrid hooks work as follows:
 * InicializaNovo fills defaults on a new record, AntesDeGravar checks the state registration
 * against the chosen UF, and DepoisDeGravar mirrors the saved carrier into a contact in the
 * TRANSPORTADORAS group. UfComboBox_OnLostFocus keeps the UF and municipality controls in step;
 * the Loaded handler, InicializaNovo and the CEP lookup call it after changing the UF, and a
 * municipality code of -1 marks a carrier abroad. Validation errors collect in ErrosValidacao as
 * labelled messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Transportadoras
{
    /// <summary>
    /// Interaction logic for Transportadoras.xaml
    /// </summary>
    public partial class GridDetalheTransportadoras : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Static, so every instance shares the view assigned by the most recent constructor.
        /// </summary>
        private static BindingListCollectionView View;
        private TitaniumEntidades Contexto;
        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_TransportadoresTL;
        public List<string> ErrosValidacao { get; set; }
        public UIElement PrimeiroCampo => nomeTransportadoraTextBox;
        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;

        public GridDetalheTransportadoras(TitaniumEntidades contexto)
        {

            // The entity set is the DataContext and View is its default view, so field bindings
            // follow the view's current item, the same record the handlers read and write.
            DataContext = contexto.geral_transportadora;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();

            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);

            // For an existing record, the UF is taken from the municipality: code -1 shows
            // EXTERIOR, any other code shows the municipality's state, and the refresh then
            // rebuilds the municipality list. A record being added only hides the exterior and
            // no-UF labels.
            Loaded += (b, c) =>
            {
                if (View.IsAddingNew == false)
                {
                    var item = View.CurrentItem as geral_transportadora;
                    ufComboBox.SelectedValue = item.codi_municipio == -1 ? "EXTERIOR" : item.sistema_municipio.esta_municipio;
                    UfComboBox_OnLostFocus(null, null);
                }
                else
                {
                    exteriorLabel.Visibility = municipioSemUfLabel.Visibility = Visibility.Hidden;
                }
            };
        }

        public void InicializaNovo(object itemPrevio)
        {
            //Novo cadastro, guarda na variável temporária.
            var item = (geral_transportadora)View.AddNew();

            item.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            item.tipo_transportadora = "J";

            // New carriers start as type J with the type selector locked, and with the registered
            // company's UF.
            tipoTransportadoraComboBox.IsEnabled = false;
            ufComboBox.SelectedValue = Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
            try
            {
                // Defaults to the municipality most used by existing carriers and copies the CEP
                // of the first carrier there. For example, with three carriers in municipality 10
                // and one in 20, 10 is chosen. With no carriers, First throws and the catch falls
                // back to the company's municipality, leaving the CEP unset.
                item.codi_municipio = Contexto.geral_transportadora.GroupBy(p => p.codi_municipio).OrderByDescending(p => p.Count()).Select(p => p.Key).ToList().First();
                item.ende_cep = Contexto.geral_transportadora.First(p => p.codi_municipio == item.codi_municipio).ende_cep;
            }
            catch
            {
                item.codi_municipio = Login.EmpresaRegistrada.codi_municipio.Value;
            }

            // Refreshes the municipality controls for the UF set above.
            UfComboBox_OnLostFocus(null, null);
        }

        public bool AntesDeGravar()
        {
            // Only a non-empty state registration is checked; an empty one passes straight to
            // true.
            if (!string.IsNullOrEmpty((View.CurrentItem as geral_transportadora).nume_inscricao_estadual))
            {
                // The UF abbreviation is the UF combo's selected value, so the registration is
                // validated against the UF shown on screen.
                var abreviacaoUf = ufComboBox.SelectedValue.ToString();
                var validacaoUf = new ValidaInscricaoEstadual() { AbreviacaoUf = abreviacaoUf }.Validate((View.CurrentItem as geral_transportadora).nume_inscricao_estadual, null);

                if (validacaoUf.IsValid == false)
                {
                    // On failure the validator's message is shown in red, focus moves to UF and
                    // the method returns false.
                    MensagemAlerta.Exibe(validacaoUf.ErrorContent.ToString(), CorFundo.VERMELHO);
                    ufComboBox.Focus();
                    return false;
                }
            }

            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            // Creates the TRANSPORTADORAS contact group on first use and saves it at once, because
            // the First lookup below queries the database and would not find an unsaved object.
            if (!Contexto.geral_contato_grupo.ToList().Exists(p => p.nome_contato_grupo == "TRANSPORTADORAS"))
            {
                Contexto.geral_contato_grupo.AddObject(new geral_contato_grupo { nome_contato_grupo = "TRANSPORTADORAS", hexa_cor_grupo = "#FFFFFF00" });
                Contexto.SaveChanges();
            }

            var newContato = new geral_contato();
            var transportadora = item as geral_transportadora;

            // Reuses the contact already linked to this carrier (type R, person code equal to the
            // carrier code), so repeated saves update one contact instead of adding more.
            if (Contexto.geral_contato.ToList().Exists(p => p.tipo_pessoa == "R" && p.codi_pessoa == transportadora.codi_transportadora))
            {
                newContato = Contexto.geral_contato.First(p =>
                    p.tipo_pessoa == "R" && p.codi_pessoa == transportadora.codi_transportadora);
            }

            newContato.tipo_pessoa = "R";
            newContato.codi_pessoa = transportadora.codi_transportadora;
            newContato.sistema_municipio = transportadora.sistema_municipio;
            newContato.obse_contato = transportadora.obse_transportadora;
            newContato.fone_primario = transportadora.fone_primario;
            newContato.fone_secundario = transportadora.fone_secundario;
            newContato.fone_celular = transportadora.fone_celular;
            newContato.ende_contato = transportadora.ende_transportadora;
            newContato.nome_contato = transportadora.nome_transportadora.Trunca(45);
            newContato.geral_contato_grupo = Contexto.geral_contato_grupo.First(p => p.nome_contato_grupo == "TRANSPORTADORAS");
            //Se for um novo cadastro.
            if (newContato.codi_contato == 0)
            {
                // A contact code of 0 means the contact was created here and not yet stored, so it
                // is added; a contact loaded above is already tracked and only needs the save.
                Contexto.geral_contato.AddObject(newContato);
            }

            Contexto.SaveChanges();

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


        /// <summary>
        /// Builds each message as "Campo " plus the content of the Label just before the failing
        /// control in its parent panel, plus the error text. For example, label CEP and error
        /// inválido give "Campo CEP inválido". The loop starts at 1 because the label sits at i -
        /// 1. If the parent is not a Panel, the null count makes the loop condition false and
        /// nothing is recorded.
        /// </summary>
        private void CamposGridError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                var stackParent = (e.OriginalSource as Control)?.Parent as Panel;

                for (int i = 1; i < stackParent?.Children.Count; i++)
                {
                    if (stackParent.Children[i] == e.OriginalSource)
                    {
                        var textoErro = "Campo " + (stackParent.Children[i - 1] as Label)?.Content + " " +
                                    e.Error.ErrorContent?.ToString();

                        if (ErrosValidacao == null)
                            ErrosValidacao = new List<string>();

                        ErrosValidacao.Add(textoErro);
                    }
                }
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                // Removal rebuilds the same text so List.Remove finds the message added earlier;
                // only its first occurrence is removed.
                var stackParent = (e.OriginalSource as Control)?.Parent as Panel;

                for (int i = 1; i < stackParent?.Children.Count; i++)
                {
                    if (stackParent.Children[i] != e.OriginalSource) continue;

                    var textoErro = "Campo " + (stackParent.Children[i - 1] as Label)?.Content + " " +
                                e.Error.ErrorContent?.ToString();

                    ErrosValidacao.Remove(textoErro);
                }
            }
        }

        private void TipoTransportadoraComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Index 0 shows the physical-person fields and any other index shows the
                // legal-entity ones; any exception here is swallowed.
                if (tipoTransportadoraComboBox.SelectedIndex == 0)
                {
                    dadosTransportadoraJuridica.Visibility = Visibility.Hidden;
                    dadosTransportadoraFisica.Visibility = Visibility.Visible;
                }
                else
                {
                    dadosTransportadoraJuridica.Visibility = Visibility.Visible;
                    dadosTransportadoraFisica.Visibility = Visibility.Hidden;
                }
            }
            catch
            {
                //ignored
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Applies the field visibility for whatever type is selected when the control loads.
            TipoTransportadoraComboBoxSelectionChanged(null, null);
        }

        private void UfComboBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // With no UF selected, the municipality label, combo and search button are hidden and
            // only the no-UF notice shows.
            if (municipioComboBox == null || ufComboBox.SelectedValue == null)
            {
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Hidden;
                municipioSemUfLabel.Visibility = Visibility.Visible;
                exteriorLabel.Visibility = Visibility.Hidden;
                return;
            }
            var uf = ufComboBox.Text;
            // EXTERIOR stores municipality code -1, which the Loaded handler maps back to
            // EXTERIOR. It also hides the municipality controls and moves focus to the
            // observations box.
            if (uf == "EXTERIOR")
            {
                (View.CurrentItem as geral_transportadora).codi_municipio = -1;
                exteriorLabel.Visibility = Visibility.Visible;
                municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Hidden;
                municipioSemUfLabel.Visibility = municipioLabel.Visibility = Visibility.Hidden;
                observacoesTextBox.Focus();
            }
            else
            {
                municipioLabel.Visibility = municipioComboBox.Visibility = municipioPesquisaButton.Visibility = Visibility.Visible;
                municipioSemUfLabel.Visibility = exteriorLabel.Visibility = Visibility.Hidden;
                // Reassigning ItemsSource loses the selection, so the current municipality code is
                // kept and put back after that UF's municipalities load; a code not in the new
                // list leaves nothing selected.
                var codiMun = municipioComboBox.SelectedValue;
                municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
                municipioComboBox.SelectedValue = codiMun;
                // Focus returns to the first field unless the municipality combo already has it.
                if (municipioComboBox.IsFocused == false)
                    PrimeiroCampo.Focus();
            }

        }

        private void MunicipioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var uf = ufComboBox.Text;
            if (uf == null)
                return;

            // The search runs only when the UF text matches an entry of UfItem.
            if (
                new UfItem().ListaItens.All(
                    p => p.texto != uf))
                return;
            // Opens the municipality list modally as a popup with municipioComboBox as its
            // ComboBoxRetornoPesquisa; after it closes, the list is reloaded and the selected code
            // kept.
            new Popup(new ListaMunicipios(uf) { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = municipioComboBox, TipoComboBoxItem = typeof(MunicipiosItem) } }, Window.GetWindow(this)).ShowDialog();

            var codiMun = municipioComboBox.SelectedValue;
            municipioComboBox.ItemsSource = new MunicipiosItem(uf).ListaItens;
            municipioComboBox.SelectedValue = codiMun;
        }

        private void CepTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            // Runs when the CEP binding writes to the record. A lookup returning null changes
            // nothing; otherwise street, district and UF are filled in.
            var getdadosCep = PesquisaWeb.CEP((View.CurrentItem as geral_transportadora).ende_cep);
            if (getdadosCep == null) return;
            (View.CurrentItem as geral_transportadora).ende_transportadora = getdadosCep.Logradouro;
            (View.CurrentItem as geral_transportadora).ende_bairro = getdadosCep.Bairro;
            ufComboBox.SelectedValue = getdadosCep.Municipio.esta_municipio;
            // The municipality list is rebuilt for the new UF before the municipality code is set,
            // so the combo can show it.
            UfComboBox_OnLostFocus(null, null);
            (View.CurrentItem as geral_transportadora).codi_municipio = getdadosCep.Municipio.codi_municipio;
        }

        private void StatIcmsComboBox_OnChecked(object sender, RoutedEventArgs e)
        {
            // Checking clears the state registration and focuses its box; the guard skips events
            // raised before the text box exists or while no record is current.
            if (inscricaoEstadualTextBox == null || View.CurrentItem == null) return;
            (View.CurrentItem as geral_transportadora).nume_inscricao_estadual = "";
            inscricaoEstadualTextBox.Focus();
        }

        private void StatIcmsComboBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking clears the registration the same way, without moving focus.
            if (inscricaoEstadualTextBox == null || View.CurrentItem == null) return;
            (View.CurrentItem as geral_transportadora).nume_inscricao_estadual = "";
        }
    }
}
