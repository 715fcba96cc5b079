using System.Collections.Generic;

namespace Titanium.Controles
{
    /// <summary>
    /// Fixed item lists for combo boxes, bound with x:Static.
    /// </summary>
    public static class ListaComboBox
    {
        /// <summary>
        /// The values of geral_funcionario.stat_funcionario (chaveCaractere) with their names. A new
        /// list each time, since screens insert their own items ("TODOS") into it.
        /// </summary>
        public static List<ItemCaixaCombinacao> FuncionariosStatusNomes => new List<ItemCaixaCombinacao>
        {
            new ItemCaixaCombinacao("A", 0, "ATIVO"),
            new ItemCaixaCombinacao("E", 0, "EXPERIÊNCIA"),
            new ItemCaixaCombinacao("F", 0, "FÉRIAS"),
            new ItemCaixaCombinacao("V", 0, "AVISO PRÉVIO"),
            new ItemCaixaCombinacao("S", 0, "AFASTADO"),
            new ItemCaixaCombinacao("D", 0, "DESLIGADO")
        };
    }
}
