/*
 * Supplies the motorist or operator form fields and the hooks a DetalheBase frame calls while
 * editing. Instead of looking up its own view, the grid copies the static View already set by
 * DetalheMotoristaOperadorExtracaoMadeira, so it adds and reads records through the same view the
 * frame was given. Before a save it rejects a name already used under another code, and the other
 * hooks accept every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Cadastro.MotoristaOperador
{

    /// <summary>
    /// Lógica interna para MotoristaOperador.xaml
    /// </summary>
    public partial class GridDetalheMotoristaOperador : System.Windows.Controls.UserControl, Controles.IDetalheGrid
    {
        public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_Motorista_OperadorTL; } }

        private static System.Windows.Data.BindingListCollectionView View;
        private TitaniumEntidades Contexto;

        public List<string> ErrosValidacao { get; set; }
        public System.Windows.Data.BindingListCollectionView ViewAtual { get { return View; } }
        public System.Windows.Controls.Panel ContainerCampos { get { return camposGrid; } }

        public System.Windows.UIElement PrimeiroCampo { get { return nomeMotoristaOperadorTextBox; } }


        public GridDetalheMotoristaOperador(TitaniumEntidades contexto)
        {
            this.DataContext = contexto.geral_motorista_operador;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();

            // Reads the detail screen's static field, so that screen's constructor must have set
            // it first.
            View = DetalheMotoristaOperadorExtracaoMadeira.View;
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew creates the entity and makes it the current item, where AntesDeGravar later
            // finds it.
            geral_motorista_operador motorista = (geral_motorista_operador)View.AddNew();
        }

        public bool AntesDeGravar()
        {
                        geral_motorista_operador cortadorAtual = View.CurrentItem as geral_motorista_operador;
            int codigoAtual = 0;
            // The code is turned into text and parsed back; if it does not parse as an int, the
            // duplicate-name check is skipped and the save goes on.
            if (int.TryParse(cortadorAtual.codi_motorista_operador.ToString(), out codigoAtual))
            {
                

                if (Contexto.geral_motorista_operador.Any(p => p.nome_motorista_operador == cortadorAtual.nome_motorista_operador && p.codi_motorista_operador != codigoAtual))
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", eSSE MOTORISTA/OPERADOR JÁ FOI CADASTRADO.", CorFundo.VERMELHO);
                    nomeMotoristaOperadorTextBox.Focus();
                    return false;
                }

            }

            return true;

        }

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
    }
}
