using System;
using System.Data.EntityClient;
using MySql.Data.MySqlClient;

namespace Titanium
{
    /// <summary>
    /// Initial data of the Titanium tables; the login window creates it after EstruturaBase has checked the
    /// structures, as it does SyvoVio.Dados.
    /// </summary>
    public partial class Dados
    {
        #region Declarações

        /// <summary>
        /// The table being filled, named in the error.
        /// </summary>
        public String TabelaAtual;
        #endregion

        public Dados() : this(new EntityConnectionStringBuilder(Login.ConexaoStringTitanium).ProviderConnectionString)
        {
        }

        /// <summary>
        /// Inserts, when its table is empty, the blank licensee row and the blank active company row that
        /// the login needs and that the "Cliente Licenciado" screen fills. A failure is reported through
        /// EstruturaBase.ErroDadosFixos.
        /// </summary>
        public Dados(string conexao)
        {
            try
            {
                using (var conn = new MySqlConnection(conexao))
                {
                    conn.Open();
                    TabelaAtual = "sistema_clientepacto";
                    new MySqlCommand("INSERT INTO sistema_clientepacto (data_cadastro) SELECT CURDATE() FROM DUAL " +
                                     "WHERE NOT EXISTS (SELECT 1 FROM sistema_clientepacto);", conn).ExecuteNonQuery();
                    TabelaAtual = "sistema_empresa";
                    new MySqlCommand("INSERT INTO sistema_empresa (codi_clientepacto, stat_ativa) SELECT codi_clientepacto, TRUE " +
                                     "FROM sistema_clientepacto WHERE NOT EXISTS (SELECT 1 FROM sistema_empresa) " +
                                     "ORDER BY codi_clientepacto LIMIT 1;", conn).ExecuteNonQuery();
                }
                EstruturaBase.ErroDadosFixos = "";
            }
            catch (Exception ex)
            {
                EstruturaBase.ErroDadosFixos = "\nDados iniciais (" + TabelaAtual + "): " + ex.Message;
            }
        }
    }
}
