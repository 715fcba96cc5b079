/*
 * Detail-form grid for fixed-asset categories, used inside DetalheCategoriaImobilizado. It shares
 * that screen's static view and sets the four usage flags to false on each new row. It blocks
 * saving when another category already has the same name, and its remaining hooks let every step
 * proceed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.VeiculosMaquinasImoveis
{
    public partial class GridDetalheCategoriaImobilizado : UserControl, IDetalheGrid
    {
        BindingListCollectionView View;
        public TitaniumEntidades Contexto;

        public System.Enum PermissaoTela => Permissoes.Titanium_Cadastro_CategoriaImobilizadoTL;
        public List<string> ErrosValidacao { get; set; }
        public UIElement PrimeiroCampo => nomeCategoriaTextBox;
        public BindingListCollectionView ViewAtual => View;
        public Panel ContainerCampos => camposGrid;

        public GridDetalheCategoriaImobilizado(TitaniumEntidades contexto)
        {
            DataContext = contexto.geral_categoria_imobilizado;
            InitializeComponent();
            Contexto = contexto;

            ErrosValidacao = new List<string>();
            // Reads the static view set by DetalheCategoriaImobilizado, so that screen must assign
            // it before constructing this grid; otherwise View is null or belongs to an earlier
            // screen.
            View = DetalheCategoriaImobilizado.View;
        }

        public void InicializaNovo(object itemPrevio)
        {
            geral_categoria_imobilizado novoVeic = (geral_categoria_imobilizado)View.AddNew();
            // The chained assignment gives all four flags the value false, so a new category
            // starts with every flag cleared.
            novoVeic.stat_utiliza_horimetro_hodometro = novoVeic.stat_utiliza_renavam = novoVeic.stat_utiliza_operador = novoVeic.stat_utiliza_combustivel = false;
        }

        public bool AntesDeGravar()
        {
            geral_categoria_imobilizado itemAtual = View.CurrentItem as geral_categoria_imobilizado;

            // A conflict is a record with the same name but a different code, so an existing
            // category can be saved unchanged: with "Trator" stored under code 1, saving code 1
            // passes, while another record with code 2 renamed to "Trator" is rejected.
            if((from p in Contexto.geral_categoria_imobilizado where p.nome_categoria_imobilizado == itemAtual.nome_categoria_imobilizado && p.codi_categoria_imobilizado != itemAtual.codi_categoria_imobilizado select p).Any())
            {
                MensagemAlerta.Exibe("Essa Categoria já foi Cadastrada !", CorFundo.VERMELHO);
                nomeCategoriaTextBox.Focus();
                // Returning false tells the caller to stop the save, and focus goes back to the
                // name box so the name can be corrected.
                return false;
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
