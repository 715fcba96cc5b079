/*
 * Provides the field grid for the taxi vehicle detail screen and exposes it to the generic detail
 * frame through IDetalheGrid. It reuses the static view that DetalheVeiculosTaxis sets, so it has
 * to be created after that view is assigned. A new record gets the logged-in company and the next
 * sequential number. Before saving, the plate length is checked. Then, depending on whether a
 * write-off date is set, the code checks either that the number is unique among active vehicles,
 * or the date limits and the vehicle's shifts. The remaining frame hooks always accept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace SyvoVio.Cadastro.VeiculosTaxis
{
    public partial class GridDetalheVeiculosTaxis:IDetalheGrid
    {
        public Enum PermissaoTela
        {
            get { return Permissoes.SyvoVio_Cadastro_VeiculosTaxisTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        private static BindingListCollectionView View;
        private SyvoVioEntidades Contexto;

        public UIElement PrimeiroCampo
        {
            get { return numeroTaxiTextBox; }

        }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return this.camposGrid; }
        }

        public GridDetalheVeiculosTaxis(SyvoVioEntidades contexto)
        {
            DataContext = contexto.syvovio_veiculo_taxi;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            // The view is copied once, at construction.
            View = DetalheVeiculosTaxis.View;
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew adds the record to the view and makes it the current item, so the bound
            // fields edit it.
            var item = (syvovio_veiculo_taxi)View.AddNew();
            item.codi_empresa = Login.EmpresaRegistrada.codi_empresa;

            dataAquisicaoBaixa_SourceUpdate(null, null);

            // Numbers count per company and include written-off vehicles. With existing numbers 3
            // and 7 the new one is 8, and with none it is 1.
            var listaAuxiliar = Contexto.syvovio_veiculo_taxi.Where(p => p.codi_empresa == item.codi_empresa).ToList();
            int ultimaLinha = 0;
            if (listaAuxiliar.Any())
            {
                ultimaLinha = listaAuxiliar.OrderBy(p => p.nume_veiculo_taxi).Last().nume_veiculo_taxi;
            }
            item.nume_veiculo_taxi = (short)(ultimaLinha + 1);

            // A new focus handler is attached on every call to this method.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => { PrimeiroCampo.Focus(); };
        }

        public bool AntesDeGravar()
        {
            // Underscores from the input mask are stripped first. "ABC12__" becomes "ABC12", which
            // has length 5 and is rejected.
            if (placaVeiculoTextBox.Text.Replace("_","").Length < 7)
            {
                MensagemAlerta.Exibe("Opa ! A Placa não foi preenchida corretamente !", CorFundo.VERMELHO, 0);
                placaVeiculoTextBox.Focus();
                return false;
            }

            // With no write-off date, the record counts as active. It is rejected if another
            // record of the same company, with a different internal code, is active under the same
            // number.
            var itemAtual = View.CurrentItem as syvovio_veiculo_taxi;
            
            // 1) Crítica para INSERIR no banco de dados um novo Veículo/Táxi:
            if (itemAtual.data_baixa.EstaNullOuMinValue())
            {
                if (Contexto.syvovio_veiculo_taxi.Any(p => p.codi_empresa == itemAtual.codi_empresa && p.nume_veiculo_taxi == itemAtual.nume_veiculo_taxi && (p.data_baixa == DateTime.MinValue || p.data_baixa == null) && p.codi_veiculo_taxi != itemAtual.codi_veiculo_taxi))
                {
                    MensagemAlerta.Exibe("Este CÓDIGO de VEÍCULO/TAXI já está ATIVO.", CorFundo.VERMELHO, 0);
                    numeroTaxiTextBox.Focus();
                    return false;
                }
            }
            // 2) Crítica para BAIXAR do banco de dados o Veículo/Táxi escolhido:
            else
            {
                // A write-off date in the future, or one earlier than the start date, is rejected.
                // If either date is null, that comparison is false and the check passes.
                if (itemAtual.data_baixa > DateTime.Today)
                {
                    MensagemAlerta.Exibe("A Data de Baixa do Veículo/taxi não pode ser APÓS a data Atual.", CorFundo.VERMELHO, 0);
                    dataBAixaTextBox.Focus();
                    return false;
                }
                if (itemAtual.data_baixa < itemAtual.data_inicio)
                {
                    MensagemAlerta.Exibe("A Data de Baixa do Veículo/Taxi não pode ser ANTES da Data do Cadastro.", CorFundo.VERMELHO, 0);
                    dataBAixaTextBox.Focus();
                    return false;
                }

                // Verifica se o Veículo/Taxi a ser baixado possui Plantão aberto:
                var plan = Contexto.syvovio_plantao.FirstOrDefault(p => p.codi_veiculo_taxi == itemAtual.codi_veiculo_taxi && p.stat_cancelado == false && (p.data_termino == null || p.data_termino > itemAtual.data_baixa));
                // A match is a shift that was not cancelled and either has no end date or ended
                // after the write-off date. Either way the save is blocked.
                if (plan != null)
                {
                    // This joins the shift's start date and time of day for the message and
                    // assumes both values are present.
                    DateTime dataHoraInicioPlantao = new DateTime(plan.data_inicio.Value.Year, plan.data_inicio.Value.Month, plan.data_inicio.Value.Day, plan.hora_inicio.Value.Hours, plan.hora_inicio.Value.Minutes, plan.hora_inicio.Value.Seconds);
                    // Se o Plantão estiver aberto e não existir Data de Término:
                    if (plan.data_termino == null)
                    {
                        MensagemAlerta.Exibe("Hum... Veículo em uso no Plantão aberto (" + dataHoraInicioPlantao + "). Antes de Baixá-lo é necessário encerrar o Plantão.", CorFundo.VERMELHO, 0);
                    }
                    // Se o Plantão estiver encerrado e a Data de Término for após a Data de Baixa:
                    else if (plan.data_termino > itemAtual.data_baixa)
                    {
                        MensagemAlerta.Exibe("Hum... Veículo em usado no Plantão Encerrado em " + plan.data_termino.Value.ToShortDateString() + ". A Baixa do Véiculo NÃO PODE SER antes do Término do Plantão.", CorFundo.VERMELHO, 0);
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// These hooks always allow the frame to continue.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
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

        private void dataAquisicaoBaixa_SourceUpdate(object sender, DataTransferEventArgs e)
        {
            
        }
    }
}
