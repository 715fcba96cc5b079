using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Titanium.Controles
{
    /// <summary>
    /// Os campos de um cadastro, hospedados na DetalheBase, que conduz a inclusão, a alteração e
    /// a gravação e chama estes métodos em cada passo.
    /// </summary>
    public interface IDetalheGrid
    {
        /// <summary>
        /// Erros de validação ainda pendentes; a gravação é recusada enquanto houver algum.
        /// </summary>
        List<string> ErrosValidacao { get; set; }

        Enum PermissaoTela { get; }

        UIElement PrimeiroCampo { get; }

        BindingListCollectionView ViewAtual { get; }

        /// <summary>
        /// Painel dos campos que ficam editáveis só durante a inclusão ou alteração.
        /// </summary>
        Panel ContainerCampos { get; }

        /// <summary>
        /// Cria o item novo (ViewAtual.AddNew) e preenche os valores iniciais.
        /// </summary>
        void InicializaNovo(object itemPrevio);

        /// <summary>
        /// Última validação antes de gravar; false mantém a edição sem gravar.
        /// </summary>
        bool AntesDeGravar();

        bool DepoisDeGravar(bool isInsercao, object item);

        /// <summary>
        /// false impede o cancelamento.
        /// </summary>
        bool AoCancelar();

        /// <summary>
        /// Chamado ao entrar em inclusão ou alteração; false impede a alteração.
        /// </summary>
        bool AoAlterarOuIncluir();

        /// <summary>
        /// Chamado ao sair da edição, depois de gravar ou cancelar.
        /// </summary>
        void AlteracaoEncerrada();
    }
}
