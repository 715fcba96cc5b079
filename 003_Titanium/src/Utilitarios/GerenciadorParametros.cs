/*
 * Reads and writes named settings for four kinds of owner, each told apart by a one-letter type
 * code: "E" for empresa, "U" for usuario, "C" for clientepacto and "P" for ponto de acesso. Reads
 * search only the in-memory list Login.ListaParametros, matching on owner code, parameter name and
 * type code, and return an empty string when nothing matches. Writes insert or update a
 * sistema_ambiente row through a new database context and then call Login.CarregaListaParametros,
 * so later reads see the new value. Enum parameters are keyed by the enum member's name.
 */
using System;
using System.Linq;

namespace Titanium.Utilitarios {
    public class GerenciadorParametros {
        /// <summary>
        /// Returns an empty string when the parameter list has not been loaded yet or no row
        /// matches this company, name and type "E".
        /// </summary>
        public static String ObterParametro(sistema_empresa empresa, Enum parametro) {
            if(Login.ListaParametros == null)
                return "";
            // Enum ToString yields the member name, so
            // Parametros.U_DATA_NAO_EXIBIR_TELA_AVISO_AO_LOGAR is looked up as
            // "U_DATA_NAO_EXIBIR_TELA_AVISO_AO_LOGAR".
            var nomeParametro = parametro.ToString();
            var parametroLista = Login.ListaParametros.FirstOrDefault(p => p.codigoEmpresa == empresa.codi_empresa && (p.nomeParametro == nomeParametro) && (p.tipoParametro == "E"));
            if(parametroLista != null)
                return parametroLista.valorParametro;
            return "";
        }

        /// <summary>
        /// Takes the parameter name as a raw string instead of an enum and does not check whether
        /// Login.ListaParametros has been loaded.
        /// </summary>
        public static String ObterParametroString(sistema_empresa empresa, String parametro) {
            var parametroLista = Login.ListaParametros.FirstOrDefault(p => p.codigoEmpresa == empresa.codi_empresa && p.nomeParametro == parametro && p.tipoParametro == "E");
            if(parametroLista != null)
                return parametroLista.valorParametro;
            return "";
        }

        /// <summary>
        /// Inserts or updates the company's row and returns false only for a null company. A failed
        /// save shows an error but still returns true.
        /// </summary>
        public static bool DefineParametro(sistema_empresa empresa, Enum parametro, String valor) {
            if(empresa == null)
                return false;
            using(TitaniumEntidades dbTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium)) {
                String nomeParametro = parametro.ToString();
                var ambiente = dbTitanium.sistema_ambiente.FirstOrDefault(p => p.codi_empresa == empresa.codi_empresa && p.nome_parametro == nomeParametro && p.tipo_parametro == "E");
                if(ambiente == null) {
                    ambiente = new sistema_ambiente();
                    ambiente.codi_empresa = empresa.codi_empresa;
                    ambiente.tipo_parametro = "E";
                    ambiente.nome_parametro = nomeParametro;
                    ambiente.desc_parametro = valor;
                    dbTitanium.sistema_ambiente.AddObject(ambiente);
                }
                // Also applies to rows found by the query, which is how existing values get
                // updated; for new rows it repeats the initializer.
                ambiente.desc_parametro = valor;
                try {
                    dbTitanium.SaveChanges();
                    // Reloads the shared list from the same context so ObterParametro sees the new
                    // value; this is skipped when SaveChanges throws.
                    Login.CarregaListaParametros(dbTitanium);
                }
                catch(Exception e) {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu na atribuição do Parâmetro:\n "+ parametro.ToString(), null, e, false);
                }
            }
            return true;
        }

        /// <summary>
        /// No null check on the user or on the list, unlike the company and access-point overloads.
        /// </summary>
        public static String ObterParametro(sistema_usuario usuario, Enum parametro) {
            var nomeParametro = parametro.ToString();
            var parametroLista = Login.ListaParametros.FirstOrDefault(p => p.codigoUsuario == usuario.codi_usuario && (p.nomeParametro == nomeParametro) && (p.tipoParametro == "U"));
            if(parametroLista != null)
                return parametroLista.valorParametro;
            return "";
        }

        /// <summary>
        /// Same insert-or-update as the company overload, but the reload sits in its own try block,
        /// so the list is reloaded even when the save fails, and each failure shows its own
        /// message.
        /// </summary>
        public static bool DefineParametro(sistema_usuario usuario, Enum parametro, String valor) {
            if(usuario == null)
                return false;
            using(TitaniumEntidades dbTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium)) {
                String nomeParametro = parametro.ToString();
                var ambiente = dbTitanium.sistema_ambiente.FirstOrDefault(p => p.codi_usuario == usuario.codi_usuario && p.nome_parametro == nomeParametro && p.tipo_parametro == "U");
                if(ambiente == null) {
                    ambiente = new sistema_ambiente {
                        codi_usuario = usuario.codi_usuario,
                        tipo_parametro = "U",
                        nome_parametro = parametro.ToString(),
                        desc_parametro = valor
                    };
                    dbTitanium.sistema_ambiente.AddObject(ambiente);
                }
                ambiente.desc_parametro = valor;
                try {
                    dbTitanium.SaveChanges();
                }
                catch(Exception e) {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu na atribuição do Parâmetro:\n " + parametro.ToString(), null, e, false);
                }
                try {
                    Login.CarregaListaParametros(dbTitanium);
                }
                catch(Exception ex) {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu na carga dos Parâmetros ativos\n " + 
                        parametro.ToString(), null, ex, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string for a null client or an unloaded list before searching with type
        /// code "C".
        /// </summary>
        public static String ObterParametro(sistema_clientepacto clienteValrazo, Enum parametro) {
            if ((clienteValrazo == null) || (Login.ListaParametros == null)) return "";
            var nomeParametro = parametro.ToString();
            var parametroLista = Login.ListaParametros.FirstOrDefault(p => p.codigoClienteValrazo == clienteValrazo.codi_clientepacto && (p.nomeParametro == nomeParametro) && (p.tipoParametro == "C"));
            if(parametroLista != null)
                return parametroLista.valorParametro;
            return "";
        }

        /// <summary>
        /// String-named variant for type "C"; it checks neither the client nor the list for null.
        /// </summary>
        public static String ObterParametroString(sistema_clientepacto clienteValrazo, String parametro) {
            var parametroLista = Login.ListaParametros.FirstOrDefault(p => p.codigoClienteValrazo == clienteValrazo.codi_clientepacto && p.nomeParametro == parametro && p.tipoParametro == "C");
            if(parametroLista != null)
                return parametroLista.valorParametro;
            return "";
        }

        /// <summary>
        /// Has no null guard, unlike the other DefineParametro overloads, and returns true even
        /// when the save fails.
        /// </summary>
        public static bool DefineParametro(sistema_clientepacto clienteValrazo, Enum parametro, String valor) {
            using(TitaniumEntidades dbTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium)) {
                String nomeParametro = parametro.ToString();
                var ambiente = dbTitanium.sistema_ambiente.FirstOrDefault(p =>
                                                                          (p.codi_clientepacto == clienteValrazo.codi_clientepacto) &&
                                                                          (p.nome_parametro == nomeParametro) &&
                                                                          (p.tipo_parametro == "C"));
                if(ambiente == null) {
                    ambiente = new sistema_ambiente() {
                        codi_clientepacto = clienteValrazo.codi_clientepacto,
                        tipo_parametro = "C",
                        nome_parametro = nomeParametro,
                        desc_parametro = valor
                    };
                    dbTitanium.sistema_ambiente.AddObject(ambiente);
                }
                ambiente.desc_parametro = valor;
                try {
                    dbTitanium.SaveChanges();
                    Login.CarregaListaParametros(dbTitanium);
                }
                catch(Exception e) {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu na atribuição do Parâmetro:\n " + parametro.ToString(), null, e, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string for a null access point or an unloaded list; otherwise it
        /// matches type "P".
        /// </summary>
        public static String ObterParametro(sistema_ponto_de_acesso pontoDeAcesso, Enum parametro) {
            if ((pontoDeAcesso == null) || (Login.ListaParametros == null)) 
                return "";
            var nomeParametro = parametro.ToString();
            var parametroLista =
                Login.ListaParametros.FirstOrDefault(
                    p => p.codigoPontoDeAcesso == pontoDeAcesso.codi_ponto_de_acesso && (p.nomeParametro == nomeParametro) && (p.tipoParametro == "P"));
            if(parametroLista != null)
                return parametroLista.valorParametro;
            return "";
        }

        /// <summary>
        /// Unlike the other setters, a failed save or reload shows a MessageBox with the inner
        /// exception's source and stack trace and returns false.
        /// </summary>
        public static bool DefineParametro(sistema_ponto_de_acesso pontoDeAcesso, Enum parametro, String valor) {
            if(pontoDeAcesso == null)
                return false;
            using(TitaniumEntidades dbTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium)) {
                String nomeParametro = parametro.ToString();
                var ambiente = dbTitanium.sistema_ambiente.FirstOrDefault(p => p.codi_ponto_de_acesso == pontoDeAcesso.codi_ponto_de_acesso && p.nome_parametro == nomeParametro && p.tipo_parametro == "P");
                if(ambiente == null) {
                    ambiente = new sistema_ambiente();
                    ambiente.codi_ponto_de_acesso = pontoDeAcesso.codi_ponto_de_acesso;
                    ambiente.tipo_parametro = "P";
                    ambiente.nome_parametro = nomeParametro;
                    ambiente.desc_parametro = valor;
                    dbTitanium.sistema_ambiente.AddObject(ambiente);
                }
                ambiente.desc_parametro = valor;
                try {
                    dbTitanium.SaveChanges();
                    Login.CarregaListaParametros(dbTitanium);
                }
                catch(Exception e) {
                    System.Windows.MessageBox.Show("Ocorreu na definicao do Parametro " + parametro.ToString() + "  "+ e.Message
                        + (e.InnerException != null ? e.InnerException.Source + e.InnerException.StackTrace : ""));
                    return false;
                }
            }
            return true;
        }
    }
}
