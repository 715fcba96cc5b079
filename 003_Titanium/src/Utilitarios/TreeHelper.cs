using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Busca na árvore de elementos. Segue a árvore lógica (Parent, Children, Content), que já
    /// existe antes da janela ser exibida, e a visual onde não há pai lógico.
    /// </summary>
    public static class TreeHelper
    {
        /// <summary>
        /// O primeiro ancestral do tipo T, ou null.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject filho) where T : DependencyObject
        {
            for (var pai = ObterPai(filho); pai != null; pai = ObterPai(pai))
            {
                if (pai is T encontrado) return encontrado;
            }
            return null;
        }

        /// <summary>
        /// Todos os descendentes do tipo T, em profundidade e na ordem dos filhos.
        /// </summary>
        public static IEnumerable<T> FindChildren<T>(this DependencyObject origem) where T : DependencyObject
        {
            if (origem == null) yield break;
            foreach (var filho in ObterFilhos(origem))
            {
                if (filho is T encontrado) yield return encontrado;
                foreach (var descendente in FindChildren<T>(filho)) yield return descendente;
            }
        }

        private static DependencyObject ObterPai(DependencyObject filho)
        {
            if (filho is ContentElement conteudo)
                return ContentOperations.GetParent(conteudo) ?? (conteudo as FrameworkContentElement)?.Parent;
            return (filho as FrameworkElement)?.Parent ?? (filho is Visual ? VisualTreeHelper.GetParent(filho) : null);
        }

        private static IEnumerable<DependencyObject> ObterFilhos(DependencyObject pai)
        {
            if (pai is FrameworkElement || pai is FrameworkContentElement)
            {
                foreach (var filho in LogicalTreeHelper.GetChildren(pai))
                {
                    if (filho is DependencyObject elemento) yield return elemento;
                }
            }
            else if (pai is Visual)
            {
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(pai); i++) yield return VisualTreeHelper.GetChild(pai, i);
            }
        }
    }
}
