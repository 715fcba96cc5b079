namespace Titanium
{
    /// <summary>
    /// Each value is the 1-based position of the permission in the user's matrix
    /// (GerenciadorPermissoes), so members must not be renumbered; new ones go at the end. "TL"
    /// names take a level, "SN" names are yes/no.
    /// </summary>
    public enum Permissoes
    {
        Titanium_Ambiente_EmpresasTL = 1,
        Titanium_Ambiente_PontoDeAcessoTL = 2,
        Titanium_Cadastro_Altera_Restricao_ClienteTL = 3,
        Titanium_Cadastro_CargosTL = 4,
        Titanium_Cadastro_CategoriaImobilizadoTL = 5,
        Titanium_Cadastro_ContaOperacionalTL = 6,
        Titanium_Cadastro_DepartamentoSetorTL = 7,
        Titanium_Cadastro_FuncionariosTL = 8,
        Titanium_Cadastro_MarcaFabricanteTL = 9,
        Titanium_Cadastro_Motorista_OperadorTL = 10,
        Titanium_Cadastro_RelacionamentosTL = 11,
        Titanium_Cadastro_Relacionamentos_Licenca_Incluir_SoftwareSN = 12,
        Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarAteQuinzeDiasSN = 13,
        Titanium_Cadastro_Relacionamentos_Licenca_ProrrogarSemLimiteSN = 14,
        Titanium_Cadastro_Safras_Especies_SementesTL = 15,
        Titanium_Cadastro_TransportadoresTL = 16,
        Titanium_Ferramentas_AcessarBoletoValrazoSN = 17,
        Titanium_Gerencial_GerenciamentoDeUsuariosTL = 18,
        Titanium_Gerencial_ReiniciaSenhaUsuariosSN = 19,
        Titanium_Movimento_CartaFreteTL = 20,
        Titanium_Movimento_MarcacaoPontoTL = 21,
        Titanium_Movimento_MarcacaoPonto_Utiliza_horario2_SN = 22,
        Titanium_Cadastro_MunicipiosTL = 23,
        Titanium_Cadastro_CnaeTL = 24,
        Titanium_Cadastro_CentroDeCustosTL = 25,
    }

    /// <summary>
    /// Required level of a permission. Each value is the digit character stored in the matrix,
    /// and a stored digit at least as high grants it ("SN" permissions store '1' for yes). "TL"
    /// levels are those the user screen offers (NivelPermissaoItem): 2 view, 3 include, 4 include
    /// and alter, 5 all including delete.
    /// </summary>
    public enum TipoPermissao
    {
        Sim = '1',
        Visualizar = '2',
        Incluir = '3',
        Alterar = '4',
        Excluir = '5',
    }
}
