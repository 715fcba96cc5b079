/*
 * Builds the lists that fill combo boxes. Each class's constructor opens its own TitaniumEntidades
 * context on Login.ConexaoStringTitanium, reads one table, sorts it, and turns each row into an
 * ItemCaixaCombinacao with a key and display text, leaving the result in ListaItens. Overloads
 * that take an Expression filter have the database apply it, while those that take a Func read the
 * table and filter in memory. When a non-empty primeiroItem is given, a placeholder with key 0
 * ends up at index 0. A few classes add fixed entries or build their whole list from constants.
 * The context is disposed before each constructor returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    
    public class PontoAcessoItem
    {
        /// <summary>
        /// Filled once by the constructor; the public setter lets callers replace the list, and
        /// nothing in this class reloads it.
        /// </summary>
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        /// <summary>
        /// Loads every access point ordered by name, with no placeholder entry.
        /// </summary>
        public PontoAcessoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            // The context lives only for this block, so every read must finish inside it.
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // ToList runs the query and buffers all rows before the loop starts; AsNoTracking
                // keeps the context from tracking rows that are only displayed.
                foreach (sistema_ponto_de_acesso item in (geralContext.sistema_ponto_de_acesso).AsNoTracking().OrderBy(p => p.nome_ponto_de_acesso).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_ponto_de_acesso, texto = item.nome_ponto_de_acesso });
                }
            }
        }

        /// <summary>
        /// The filter is an expression tree, so Where turns it into part of the database query and
        /// it may use only members the provider can translate. A null or empty primeiroItem adds no
        /// placeholder.
        /// </summary>
        public PontoAcessoItem(Expression<Func<sistema_ponto_de_acesso, bool>> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (sistema_ponto_de_acesso item in (geralContext.sistema_ponto_de_acesso).AsNoTracking().Where(filtro).OrderBy(p => p.nome_ponto_de_acesso).ToList())
                {
                    var nome = item.nome_ponto_de_acesso;
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_ponto_de_acesso, texto = nome });
                }
            }

            if (!string.IsNullOrEmpty(primeiroItem))
            {
                ListaItens.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = primeiroItem });
            }
        }
    }

    public class FuncionariosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public FuncionariosItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            // Company separation is on unless the parameter reads exactly "S". Any other value,
            // including an empty one, keeps only employees of the logged-in company.
            bool separaPorEmpresa = GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) == "S" ? false : true;

            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Rows with the same name are ordered by dismissal date. The company check below
                // runs in memory, after every employee has been read.
                foreach (geral_funcionario item in (geralContext.geral_funcionario).AsNoTracking().OrderBy(p => p.nome_funcionario).ThenBy(q => q.data_desligamento).ToList())
                {
                    if (separaPorEmpresa)
                    {
                        // Read on each row while separation is on, so Login.EmpresaRegistrada must
                        // be set before this constructor runs.
                        if (item.codi_empresa != Login.EmpresaRegistrada.codi_empresa)
                        {
                            continue;
                        }
                    }
                    // A name with a dismissal date gets " (Deslig.", the date in the current
                    // culture's short format, and ")". When GerenciadorObjetos.EstaNullOuMinValue
                    // reports the date, nothing is appended, so the plain name is shown.
                    string nome = item.nome_funcionario + (GerenciadorObjetos.EstaNullOuMinValue(item.data_desligamento) ? "" : " (Deslig." + item.data_desligamento.Value.ToShortDateString() + ")");
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_funcionario, texto = nome });
                }
            }
        }

        /// <summary>
        /// Unlike the parameterless overload, separation here comes from the argument, which
        /// defaults to true, and the system parameter is not read. The expression filter runs in
        /// the database, and the company check runs afterwards in memory.
        /// </summary>
        public FuncionariosItem(Expression<Func<geral_funcionario, bool>> filtro, string primeiroItem, bool separaPorEmpresa = true)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_funcionario item in (geralContext.geral_funcionario).AsNoTracking().Where(filtro).OrderBy(p => p.nome_funcionario).ThenBy(q => q.data_desligamento).ToList())
                {
                    if (separaPorEmpresa)
                    {
                        if (item.codi_empresa != Login.EmpresaRegistrada.codi_empresa)
                        {
                            continue;
                        }
                    }
                    string nome = item.nome_funcionario + (GerenciadorObjetos.EstaNullOuMinValue(item.data_desligamento) ? "" : " (Deslig." + item.data_desligamento.Value.ToShortDateString() + ")");
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_funcionario, texto = nome });
                }
            }
            // Added after the load, so the placeholder precedes the sorted employees.
            if (!string.IsNullOrEmpty(primeiroItem))
            {
                ListaItens.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = primeiroItem });
            }
        }
    }

    public class UsuarioItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        /// <summary>
        /// Loads every user by name. This class has no filtered overload and no placeholder.
        /// </summary>
        public UsuarioItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (sistema_usuario item in (geralContext.sistema_usuario).AsNoTracking().OrderBy(p => p.nome_usuario).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_usuario, texto = item.nome_usuario });
                }
            }
        }
    }

    public class VeiculoMaquinaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public VeiculoMaquinaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_veiculo_maquina item in (geralContext.geral_veiculo_maquina).AsNoTracking().OrderBy(p => p.desc_veiculo_maquina).ToList())
                {
                    // The text joins the description and the asset code with one space, so
                    // vehicles with equal descriptions stay apart in the list when their codes
                    // differ.
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_veiculo_maquina, texto = item.desc_veiculo_maquina + " " + item.codi_patrimonio });
                }
            }
        }

        public VeiculoMaquinaItem(Expression<Func<geral_veiculo_maquina, bool>> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The filter still runs in the database; AsNoTracking applied after Where covers
                // the same query.
                foreach (geral_veiculo_maquina item in (geralContext.geral_veiculo_maquina).Where(filtro).AsNoTracking().OrderBy(p => p.desc_veiculo_maquina).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_veiculo_maquina, texto = item.desc_veiculo_maquina + " " + item.codi_patrimonio });
                }
            }
            if (!string.IsNullOrEmpty(primeiroItem))
            {
                // Inserted after the load, keeping the placeholder ahead of the sorted vehicles.
                ListaItens.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = primeiroItem });
            }
        }
    }

    public class VeiculoMaquinaRateioItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        /// <summary>
        /// Always starts with a "NENHUM(A)" entry keyed -1, ahead of every vehicle, and shows
        /// descriptions without the asset code.
        /// </summary>
        public VeiculoMaquinaRateioItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = -1, texto = "NENHUM(A)" });
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_veiculo_maquina item in (geralContext.geral_veiculo_maquina).AsNoTracking().OrderBy(p => p.desc_veiculo_maquina).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_veiculo_maquina, texto = item.desc_veiculo_maquina });
                }
            }
        }

        /// <summary>
        /// With a Func, Where is LINQ to Objects: the whole table is read with tracking and
        /// filtered in memory. There is no ToList, so rows stream while the loop runs. This works
        /// only because the loop stays inside the using block.
        /// </summary>
        public VeiculoMaquinaRateioItem(Func<geral_veiculo_maquina, bool> filtro)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = -1, texto = "NENHUM(A)" });
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_veiculo_maquina item in (geralContext.geral_veiculo_maquina).Where(filtro).OrderBy(p => p.desc_veiculo_maquina))
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_veiculo_maquina, texto = item.desc_veiculo_maquina });
                }
            }
        }

        /// <summary>
        /// Gives the same list as the Func overload, but the filter is sent to the database and
        /// rows are read untracked.
        /// </summary>
        public VeiculoMaquinaRateioItem(Expression<Func<geral_veiculo_maquina, bool>> filtro)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = -1, texto = "NENHUM(A)" });
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_veiculo_maquina item in (geralContext.geral_veiculo_maquina).AsNoTracking().Where(filtro).OrderBy(p => p.desc_veiculo_maquina).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_veiculo_maquina, texto = item.desc_veiculo_maquina });
                }
            }
        }
    }

    public class TransportadorasItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TransportadorasItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_transportadora item in (geralContext.geral_transportadora).AsNoTracking().OrderBy(p => p.nome_transportadora).ToList())
                {
                    // Only this overload stores the row itself in chaveObjeto. The row was read
                    // untracked and the context is disposed afterwards, so it is detached from any
                    // context.
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_transportadora, texto = item.nome_transportadora, chaveObjeto = item });
                }
            }
        }

        public TransportadorasItem(Expression<Func<geral_transportadora, bool>> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            // Here the placeholder goes in before the query. The list is still empty at that
            // point, so the placeholder still ends up at index 0.
            if (!string.IsNullOrEmpty(primeiroItem))
            {
                ListaItens.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = primeiroItem });
            }
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_transportadora item in (geralContext.geral_transportadora).AsNoTracking().Where(filtro).OrderBy(p => p.nome_transportadora).ToList())
                {
                    // chaveObjeto is not set here, so it keeps its default value for callers of
                    // this overload.
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_transportadora, texto = item.nome_transportadora });
                }
            }
        }
    }

    public class TransportadoresItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TransportadoresItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_transportador item in (geralContext.geral_transportador).AsNoTracking().OrderBy(p => p.nome_transportador).ToList())
                {
                    // The text is the name, " - ", the vehicle model, "  Placa:" and the plate as
                    // returned by TrataString.FormataPlacaVeiculo.
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_transportador, 
                        texto = item.nome_transportador + " - " + item.mode_veiculo + "  Placa:" + TrataString.FormataPlacaVeiculo(item.plac_veiculo)
                    });
                }
            }
        }

        public TransportadoresItem(Expression<Func<geral_transportador, bool>> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_transportador item in (geralContext.geral_transportador).AsNoTracking().Where(filtro).OrderBy(p => p.nome_transportador).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = item.codi_transportador,
                        texto = item.nome_transportador + " - " + item.mode_veiculo + "  Placa:" + TrataString.FormataPlacaVeiculo(item.plac_veiculo)
                    });
                }
            }
            // Added after the load, ahead of the sorted carriers.
            if (!string.IsNullOrEmpty(primeiroItem))
            {
                ListaItens.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = primeiroItem });
            }
        }
    }

    public class BancosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }
        public BancosItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            // The fixed "Nenhum " entry keyed 0 always comes first, ahead of every bank, so key 0
            // selects it.
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 0, texto = "Nenhum " });
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Ordered by the stored compensation code, not by the padded text built below.
                foreach (sistema_banco item in (geralContext.sistema_banco).AsNoTracking().OrderBy(p => p.nume_codigo_compensacao).ToList())
                {
                    // The code is left-padded with zeros to three characters and the bank name is
                    // upper-cased: code "1" with name "abc" gives "001.ABC". Codes of three or
                    // more characters stay as they are.
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_banco, texto = item.nume_codigo_compensacao.PadLeft(3, '0') + "." + item.nome_banco.ToUpper() });
                }
            }
        }
    }

    public class MotoristaPilotoOperadorItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        /// <summary>
        /// Loads every operator ordered by name, with no placeholder.
        /// </summary>
        public MotoristaPilotoOperadorItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_motorista_operador item in (geralContext.geral_motorista_operador).AsNoTracking().OrderBy(p => p.nome_motorista_operador).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_motorista_operador, texto = item.nome_motorista_operador });
                }
            }
        }

        /// <summary>
        /// The Func filter runs in memory over the whole table, read with tracking. Rows stream
        /// inside the using block because there is no ToList.
        /// </summary>
        public MotoristaPilotoOperadorItem(Func<geral_motorista_operador, bool> filtro)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_motorista_operador item in (geralContext.geral_motorista_operador).Where(filtro).OrderBy(p => p.nome_motorista_operador))
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_motorista_operador, texto = item.nome_motorista_operador });
                }
            }
        }

        /// <summary>
        /// The expression filter runs in the database, and the placeholder is inserted before the
        /// query so it heads the list.
        /// </summary>
        public MotoristaPilotoOperadorItem(Expression<Func<geral_motorista_operador, bool>> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            if (!string.IsNullOrEmpty(primeiroItem))
            {
                ListaItens.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = primeiroItem });
            }
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_motorista_operador item in (geralContext.geral_motorista_operador).AsNoTracking().Where(filtro).OrderBy(p => p.nome_motorista_operador).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_motorista_operador, texto = item.nome_motorista_operador });
                }
            }
        }
    }

    public class CategoriaImobilizadoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public CategoriaImobilizadoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_categoria_imobilizado item in (geralContext.geral_categoria_imobilizado).AsNoTracking().OrderBy(p => p.nome_categoria_imobilizado).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_categoria_imobilizado, texto = item.nome_categoria_imobilizado });
                }
            }
        }

        /// <summary>
        /// Although it calls ToList, Where takes a Func, so the whole table is still read and
        /// filtered locally before sorting. The placeholder is added first and stays at index 0.
        /// </summary>
        public CategoriaImobilizadoItem(Func<geral_categoria_imobilizado, bool> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            if (!string.IsNullOrEmpty(primeiroItem))
            {
                ListaItens.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = primeiroItem });
            }
            using (TitaniumEntidades geralContext = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (geral_categoria_imobilizado item in (geralContext.geral_categoria_imobilizado).Where(filtro).OrderBy(p => p.nome_categoria_imobilizado).ToList())
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_categoria_imobilizado, texto = item.nome_categoria_imobilizado });
                }
            }
        }
    }

    public class TipoVendedorRepresentanteItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoVendedorRepresentanteItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            // Keys here are characters in chaveCaractere, and chaveNumerica keeps its default
            // value. The order is fixed as written, not sorted.
            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "V", texto = "Vendedor" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "R", texto = "Representante" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "A", texto = "Ambos" });
        }
    }

    public class NivelPermissaoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public NivelPermissaoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            // Keys are 0, 2, 3, 4 and 5 in that order, and no entry uses key 1.
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 0, texto = "SEM PERMISSÃO" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 2, texto = "Apenas Visualizar" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 3, texto = "Incluir" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 4, texto = "Incluir e Alterar" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = 5, texto = "Visualizar,Incluir,Alterar,Excluir" });
        }
    }
}
