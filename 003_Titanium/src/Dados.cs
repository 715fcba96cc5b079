using System;
using System.Collections.Generic;
using System.Data.EntityClient;
using System.IO;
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
        /// the login needs and that the "Cliente Licenciado" screen fills, Brazil's municipalities (Municipios.txt,
        /// embedded) and the first-level operational-account groups of that company, one per nature that the
        /// account screen recognises. A failure is reported through EstruturaBase.ErroDadosFixos.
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
                    TabelaAtual = "sistema_municipio";
                    if (Vazia(conn, TabelaAtual))
                        Insere(conn, "INSERT INTO sistema_municipio (esta_municipio, nome_municipio, codi_ibge) VALUES (@p0, @p1, @p2);",
                            Municipios());
                    TabelaAtual = "cash_conta_operacional";
                    if (Vazia(conn, TabelaAtual))
                        Insere(conn, "INSERT INTO cash_conta_operacional (codi_empresa, nume_nivel_primeiro, nume_nivel_quarto, nume_codigo_extendido, " +
                                     "nume_codigo_reduzido, nome_conta_operacional, tipo_natureza_conta, esta_inativo) " +
                                     "SELECT MIN(codi_empresa), @p0, 0, @p0, '', @p1, @p2, FALSE FROM sistema_empresa;",
                            new[]
                            {
                                new object[] { 1, "ATIVO", "A" }, new object[] { 2, "PASSIVO", "P" }, new object[] { 3, "RECEITAS", "R" },
                                new object[] { 4, "CUSTOS", "C" }, new object[] { 5, "DESPESAS", "D" }, new object[] { 6, "RESULTADO", "T" },
                                new object[] { 7, "PATRIMÔNIO LÍQUIDO", "L" }
                            });
                }
                EstruturaBase.ErroDadosFixos = "";
            }
            catch (Exception ex)
            {
                EstruturaBase.ErroDadosFixos = "\nDados iniciais (" + TabelaAtual + "): " + ex.Message;
            }
        }

        private static bool Vazia(MySqlConnection conn, string tabela) =>
            new MySqlCommand("SELECT NOT EXISTS (SELECT 1 FROM " + tabela + ");", conn).ExecuteScalar().ToString() == "1";

        /// <summary>
        /// Runs the insert once for each row, its values as @p0, @p1..., all or none of them.
        /// </summary>
        private static void Insere(MySqlConnection conn, string sql, IEnumerable<object[]> linhas)
        {
            using (var transacao = conn.BeginTransaction())
            {
                var comando = new MySqlCommand(sql, conn, transacao);
                foreach (var linha in linhas)
                {
                    comando.Parameters.Clear();
                    for (int i = 0; i < linha.Length; i++)
                        comando.Parameters.AddWithValue("@p" + i, linha[i]);
                    comando.ExecuteNonQuery();
                }
                transacao.Commit();
            }
        }

        /// <summary>
        /// UF, name in upper case with its accents, and 7-digit IBGE code, a line each, tab-separated.
        /// </summary>
        private static IEnumerable<object[]> Municipios()
        {
            using (var leitor = new StreamReader(typeof(Dados).Assembly.GetManifestResourceStream("Municipios.txt")))
                for (var linha = leitor.ReadLine(); linha != null; linha = leitor.ReadLine())
                    yield return linha.Split('\t');
        }
    }
}
