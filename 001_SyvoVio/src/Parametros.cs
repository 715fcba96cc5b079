/*
 * Enumerates four parameter keys, each identified by its member name.
 */
namespace SyvoVio
{
    public enum Parametros
    {
        E_MENSAGEM_RODAPE_TICKET,
        E_MODELO_TICKET,
        E_UTILIZA_MARCACAO_PONTO_SN,
        E_NOME_ARQUIVO_IMAGEM_EXTRA,
    }
}
