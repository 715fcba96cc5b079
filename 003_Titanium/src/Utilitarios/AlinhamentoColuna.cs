namespace Titanium.Utilitarios
{
    /// <summary>
    /// Alinhamento do conteúdo (e do cabeçalho) de uma coluna de lista.
    /// </summary>
    public enum AlinhamentoColuna
    {
        ESQUERDA,
        DIREITA,
        CENTRO
    }
}
