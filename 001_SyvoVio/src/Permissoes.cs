/*
 * Maps screen permissions to fixed integer codes. The values are explicit, so
 * Vigencia_Bandeira_2TL is 6 and ReajusteDaTabelaDePrecosTL is 7.
 */
namespace SyvoVio
{
    public enum Permissoes
    {
        SyvoVio_Cadastro_MotoristasTaxisTL = 1,
        SyvoVio_Cadastro_VeiculosTaxisTL = 2,
        SyvoVio_Cadastro_RotasDestinosTL = 3,
        SyvoVio_Movimento_TicketsCorridasTL = 4,
        SyvoVio_Movimento_PlantaoTL = 5,
        SyvoVio_Movimento_ReajusteDaTabelaDePrecosTL = 7,
        SyvoVio_Movimento_Vigencia_Bandeira_2TL = 6,
    }
}
