namespace Titanium.Utilitarios
{
    /// <summary>
    /// Códigos de software (Login.CodigoSoftware) que têm versão própria em sistema_clientepacto;
    /// os nomes de todos os códigos estão em ConversorNomeSoftware.
    /// </summary>
    public enum CodigoSoftware
    {
        GDOC = 4,
        DRIVE_GOURMET = 6,
        TPS = 8,
        CONTACERTA = 16
    }
}
