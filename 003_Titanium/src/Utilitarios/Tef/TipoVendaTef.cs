namespace Titanium.Utilitarios.Tef
{
    /// <summary>
    /// Kind of TEF sale. Card values are the transaction type sent in field 011-000 of the
    /// request file; PIX sends no 011-000, so its value is never written.
    /// </summary>
    public enum TipoVendaTef : short
    {
        PixAVista = 0,
        CreditoParceladoLoja = 11,
        CreditoParceladoCartao = 12
    }
}
