namespace Titanium.Utilitarios
{
    /// <summary>
    /// What SelecaoAcessoCliente lists from the client access logs.
    /// </summary>
    public enum TipoMonitorAcessoCli
    {
        dataVersaoInstalada,
        validadeCertificado
    }
}
