using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using MySql.Data.MySqlClient;
using Xunit;
using Xunit.Abstractions;

namespace Titanium.Tests
{
    public class EstruturaTests
    {
        private readonly ITestOutputHelper saida;

        public EstruturaTests(ITestOutputHelper saida) => this.saida = saida;

        internal static string Estrutura(string arquivo, [CallerFilePath] string teste = "") =>
            Path.Combine(Path.GetDirectoryName(teste), "..", "..", "003_Titanium", "Estrutura", arquivo);

        // The calls of EstruturaBase.VerificaEstrutura (which needs Login and Settings): same procedures, parameter
        // names and values; returns its error text.
        private static string VerificaEstrutura(MySqlConnection conn, string esquema, IEnumerable<Tabela> tabelas)
        {
            string erros = "";
            foreach (var tbl in tabelas)
            {
                void Chama(string procedimento, params string[] nomesValores)
                {
                    var cmd = new MySqlCommand(procedimento, conn) { CommandType = CommandType.StoredProcedure };
                    for (int i = 0; i < nomesValores.Length; i += 2)
                        cmd.Parameters.AddWithValue(nomesValores[i], nomesValores[i + 1]);
                    try { cmd.ExecuteNonQuery(); }
                    catch (Exception ex) { erros += tbl.Nome + ": " + ex.Message + "\n"; }
                }
                var chave = tbl.Campos.First(p => p.Chave == true);
                Chama("CriaTabela", "@nomeSchema", esquema, "@nomeTabela", tbl.Nome, "@nomeChave", chave.Nome, "@definicaoChave", chave.Atributos);
                foreach (var campo in tbl.Campos)
                    Chama("AdicionaColuna", "@nomeSchema", esquema, "@nomeTabela", tbl.Nome, "@nomeCampo", campo.Nome, "@definicaoCampo", campo.Atributos);
                Chama("RemoveColunasInexistentes", "@nomeSchema", esquema, "@nomeTabela", tbl.Nome, "@nomeCampos", string.Concat(tbl.Campos.Select(c => c.Nome + ";")));
            }
            return erros;
        }

        [Fact]
        public void ProcedimentosCriamEAtualizamAsTabelasDasDuasEstruturas()
        {
            string conexao = Environment.GetEnvironmentVariable("TITANIUM_TESTE_MYSQL");
            if (string.IsNullOrEmpty(conexao)) { saida.WriteLine("TITANIUM_TESTE_MYSQL not set: structure test not run"); return; }
            var servidor = new MySqlConnectionStringBuilder(conexao);
            string esquema = "titanium_teste_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var tabelas = new Estrutura().Tabelas.Concat(new SyvoVio.Estrutura().Tabelas).ToList();
            using (var conn = new MySqlConnection(conexao))
            {
                conn.Open();
                new MySqlCommand("CREATE DATABASE " + esquema, conn).ExecuteNonQuery();
                try
                {
                    // Loaded the way the README says, through the mysql client.
                    var inicio = new ProcessStartInfo("mysql", $"--protocol=TCP -h {servidor.Server} -P {servidor.Port} -u {servidor.UserID} {esquema}")
                        { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
                    inicio.EnvironmentVariables["MYSQL_PWD"] = servidor.Password;
                    using (var cliente = Process.Start(inicio))
                    {
                        cliente.StandardInput.Write(File.ReadAllText(Estrutura("ProcedimentosEstrutura.sql")));
                        cliente.StandardInput.Close();
                        string erro = cliente.StandardError.ReadToEnd();
                        cliente.WaitForExit();
                        Assert.True(cliente.ExitCode == 0, erro);
                    }
                    conn.ChangeDatabase(esquema);
                    string banco = new MySqlConnectionStringBuilder(conexao) { Database = esquema }.ConnectionString;
                    new Dados(banco);
                    Assert.Contains("sistema_clientepacto", EstruturaBase.ErroDadosFixos);

                    Assert.Equal("", VerificaEstrutura(conn, esquema, tabelas));
                    Assert.Equal("", VerificaEstrutura(conn, esquema, tabelas));
                    new MySqlCommand("ALTER TABLE syvovio_plantao ADD coluna_antiga int", conn).ExecuteNonQuery();
                    Assert.Equal("", VerificaEstrutura(conn, esquema, tabelas.Where(t => t.Nome == "syvovio_plantao")));

                    var colunas = new List<string>();
                    var consulta = new MySqlCommand("SELECT TABLE_NAME, COLUMN_NAME, COLUMN_KEY FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = @esquema", conn);
                    consulta.Parameters.AddWithValue("@esquema", esquema);
                    using (var leitor = consulta.ExecuteReader())
                        while (leitor.Read())
                            colunas.Add(leitor.GetString(0) + "." + leitor.GetString(1) + (leitor.GetString(2) == "PRI" ? " PRI" : ""));
                    var esperadas = tabelas.SelectMany(t => t.Campos.Select(c => t.Nome + "." + c.Nome + (c.Chave ? " PRI" : "")));
                    Assert.Equal(esperadas.Distinct().OrderBy(c => c), colunas.OrderBy(c => c));

                    // Initial data, as the structure job creates it afterwards (twice: once more beside the structures):
                    // one blank licensee and one blank active company of that licensee, which the login needs, the
                    // municipalities and the company's first-level account groups, each once.
                    new Dados(banco);
                    new Dados(banco);
                    Assert.Equal("", EstruturaBase.ErroDadosFixos);
                    var linhas = new MySqlCommand("SELECT (SELECT COUNT(*) FROM sistema_clientepacto), (SELECT COUNT(*) FROM sistema_empresa), " +
                        "(SELECT COUNT(*) FROM sistema_empresa e JOIN sistema_clientepacto c ON c.codi_clientepacto = e.codi_clientepacto " +
                        "WHERE e.stat_ativa AND e.nome_fantasia IS NULL)", conn).ExecuteReader();
                    using (linhas)
                    {
                        linhas.Read();
                        Assert.Equal(new long[] { 1, 1, 1 }, new[] { linhas.GetInt64(0), linhas.GetInt64(1), linhas.GetInt64(2) });
                    }
                    Assert.Equal("5570 5570 CUIABÁ", new MySqlCommand("SELECT CONCAT(COUNT(*), ' ', COUNT(DISTINCT codi_ibge), ' ', " +
                        "(SELECT nome_municipio FROM sistema_municipio WHERE esta_municipio = 'MT' AND codi_ibge = '5103403')) FROM sistema_municipio", conn).ExecuteScalar());
                    var grupos = new List<string>();
                    using (var leitor = new MySqlCommand("SELECT CONCAT(nume_codigo_extendido, '. ', nome_conta_operacional, ' ', tipo_natureza_conta) " +
                        "FROM cash_conta_operacional c JOIN sistema_empresa e ON e.codi_empresa = c.codi_empresa WHERE c.nume_nivel_primeiro = " +
                        "c.nume_codigo_extendido AND c.nume_nivel_segundo IS NULL AND c.nume_nivel_quarto = 0 AND NOT c.esta_inativo " +
                        "ORDER BY c.codi_conta_operacional", conn).ExecuteReader())
                        while (leitor.Read())
                            grupos.Add(leitor.GetString(0));
                    Assert.Equal(new[] { "1. ATIVO A", "2. PASSIVO P", "3. RECEITAS R", "4. CUSTOS C", "5. DESPESAS D", "6. RESULTADO T",
                        "7. PATRIMÔNIO LÍQUIDO L" }, grupos);
                }
                finally
                {
                    new MySqlCommand("DROP DATABASE " + esquema, conn).ExecuteNonQuery();
                }
            }
        }
    }
}
