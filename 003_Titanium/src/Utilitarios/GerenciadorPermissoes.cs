/*
 * Checks and maintains per-user, per-company permission matrices stored encrypted in the
 * sistema_permissao table. Each record covers one system, which is the text before the first '_'
 * in a permission enum member's name. It holds a string of digit characters where position N
 * belongs to the enum member whose value is N. Reads go through MatrizPermissoes, which decrypts
 * the record with a ValrazoCrypto built from the user and company codes. Checks compare the stored
 * digit with the requested TipoPermissao digit and may show a denial or administrator-login
 * dialog, while writers decrypt, change or pad the string and encrypt it again before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Titanium.Ambiente.Usuarios;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Static helpers only; the methods that touch the database each open their own
    /// TitaniumEntidades context from Login.ConexaoStringTitanium, and the current-user check reads
    /// the logged-in user and company from Login.
    /// </summary>
    public class GerenciadorPermissoes
    {
        /// <summary>
        /// Decides whether the logged-in user in the logged-in company holds at least the given
        /// level for operacao. The enum value is the 1-based position in the matrix: for a value of
        /// 5 the digit at index 4 is read, and a stored '2' against a required '1' gives 2 &gt;= 1,
        /// granted. On denial it opens the administrator login dialog when solicitaAdministrador is
        /// set, or the restricted-access message when exibeAviso is set; otherwise it returns false
        /// without any dialog.
        /// </summary>
        public static bool UsuarioAtualPossui(Enum operacao, TipoPermissao permissao = TipoPermissao.Sim, Window origem = null, bool solicitaAdministrador = false, bool exibeAviso = false)
        {
            // The literal login TPS skips the matrix entirely and is granted every operation,
            // including ones never registered.
            if (Login.UsuarioRegistrado.logi_usuario == "TPS")
                return true;

            // An empty array comes back when the user has no record for this system, which makes
            // ElementAt below throw and lands in the catch.
            var pesquisa = MatrizPermissoes(Login.EmpresaRegistrada.codi_empresa, Login.UsuarioRegistrado, ObterSistema(operacao));

            try
            {
                // Unboxing to int succeeds only for enums whose underlying type is int; any other
                // type throws InvalidCastException, handled by the catch like a missing
                // permission.
                int index = (int)(object)operacao - 1;

                int valorBanco = Int32.Parse(pesquisa.ElementAt(index).ToString());
                // The TipoPermissao value is taken as a character and read as a digit, so only
                // digit-valued members can be compared; a non-digit stored or requested character
                // makes Parse throw.
                int valorTela = Int32.Parse(((Char)permissao).ToString());

                var resultado = valorBanco >= valorTela;
                
                if (resultado == false)
                {
                    if (solicitaAdministrador)
                    {
                        var permissaoLogin = new PermissaoLogin(operacao);

                        // An inactive or null origin leaves the dialog without an owner.
                        if (origem != null && origem.IsActive)
                            permissaoLogin.Owner = origem;
                        
                        // ShowDialog blocks until the dialog closes, so the handler has already
                        // run by the time resultado is returned; the dialog can only turn a denial
                        // into true, never the reverse.
                        permissaoLogin.SelecaoSucesso += (s, e) => resultado = true;
                        permissaoLogin.ShowDialog();
                    }
                    else
                    {
                        if (exibeAviso)
                        {
                            var mensagem = new AcessoRestritoMessageBox(operacao, permissao);

                            if (origem != null && origem.IsActive)
                                mensagem.Owner = origem;

                            mensagem.ShowDialog();
                        }
                    }
                }

                return resultado;
            }
            catch
            {
                // Reached for a missing record, a position past the end of the matrix, a non-digit
                // character or a non-int enum. The alert and the restricted-access dialog are
                // shown here even when exibeAviso is false or solicitaAdministrador is true, and
                // access is denied.
                MensagemAlerta.Exibe("Esta Permissão ainda não foi definida para usuário.", CorFundo.VERMELHO, 0);
                var mensagem = new AcessoRestritoMessageBox(operacao, permissao);

                if (origem != null && origem.IsActive)
                    mensagem.Owner = origem;

                mensagem.ShowDialog();
                return false;
            }
        }

        /// <summary>
        /// Same comparison as UsuarioAtualPossui but for an explicit company and user, with no
        /// administrator fallback: any denial or failure shows the restricted-access dialog before
        /// returning false.
        /// </summary>
        public static bool UsuarioPossui(Int16 codigoEmpresa, sistema_usuario usuario, Enum operacao, TipoPermissao tipoPermissao, Window origem)
        {
            if (usuario.logi_usuario == "TPS")
                return true;

            var pesquisa = MatrizPermissoes(codigoEmpresa, usuario, ObterSistema(operacao));

            try
            {
                int index = (int)(object)operacao - 1;
                
                var resultado = Int32.Parse(pesquisa.ElementAt(index).ToString()) >= Int32.Parse(((Char)tipoPermissao).ToString());
                if (!resultado)
                {
                    var mensagem = new AcessoRestritoMessageBox(operacao, tipoPermissao);

                    if (origem != null && origem.IsActive)
                        mensagem.Owner = origem;

                    mensagem.ShowDialog();
                }

                return resultado;
            }
            catch
            {
                var mensagem = new AcessoRestritoMessageBox(operacao, tipoPermissao);

                if (origem != null && origem.IsActive)
                    mensagem.Owner = origem;

                mensagem.ShowDialog();
                return false;
            }
        }

        public static bool DonwloadBoletoValrazo()
        {
            try
            {
                // True only for a user holding Sim who is not the bypass login and whose Wi-Fi
                // network name does not contain the given text; no Wi-Fi network (null) is not the
                // vendor's network. Any exception gives false.
                return UsuarioAtualPossui(Permissoes.Titanium_Ferramentas_AcessarBoletoValrazoSN, TipoPermissao.Sim) && Login.UsuarioRegistrado.logi_usuario != "TPS" && !(GerenciadorHttp.NomeDaRedeWiFi() ?? "").Contains("VALRAZO");
            }
            catch (Exception)
            { }

            // Reached only when the check above throws.
            return false;
        }

        /// <summary>
        /// Reports whether the matrix has a digit at the operation's position, whatever its value:
        /// a '0' still counts as registered, while no record, a short matrix or a non-digit
        /// character gives false.
        /// </summary>
        public static bool PermissaoRegistrada(short codigoEmpresa, sistema_usuario usuario, Enum operacao, TipoPermissao permissao)
        {
            var pesquisa = MatrizPermissoes(codigoEmpresa, usuario, ObterSistema(operacao));

            try
            {
                int index = (int)(object)operacao - 1;
                Int32.Parse(pesquisa.ElementAt(index).ToString());

                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Resolves the enum member's name and numeric value and delegates to the string overload;
        /// TPS is reported as success without writing anything, and a non-int enum gives false.
        /// </summary>
        public static bool RegistraPermissao(short codigoEmpresa, sistema_usuario usuario, Enum permissao, TipoPermissao tipoPermissao)
        {
            if (usuario.logi_usuario == "TPS")
                return true;

            string nomePermissao = permissao.ToString();

            try
            {
                int posicaoPermissao = (int)(object)permissao;
                return RegistraPermissao(codigoEmpresa, usuario, nomePermissao, posicaoPermissao, tipoPermissao);
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Writes one level into the stored matrix of the system named by the prefix of
        /// nomePermissao, growing the matrix with '0' when posicao lies beyond its end. For
        /// example, a decrypted "12" with posicao 4 gets "00" appended, becomes "1200", and index 3
        /// is then set. A missing record (First throws), a posicao below 1 or a save failure
        /// returns false with nothing stored.
        /// </summary>
        public static bool RegistraPermissao(short codigoEmpresa, sistema_usuario usuario, string nomePermissao, int posicao, TipoPermissao tipoPermissao)
        {
            char[] matrizPermissoes = new char[] { };
            string tipoSistema = nomePermissao.Split('_')[0];

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                try
                {
                    //Consulta o registro de acordo com o Usuario, empresa e sigla do sistema
                    var permissaoUsuario = contexto.sistema_permissao.First(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == codigoEmpresa && p.nome_sistema == tipoSistema);
                    //Cria um crypto para descriptografar a matriz
                    var valrazoCrypto = new ValrazoCrypto(usuario.codi_usuario, codigoEmpresa);
                    //Descriptografa a matriz
                    matrizPermissoes = valrazoCrypto.Descriptografa(permissaoUsuario.matriz_permissoes).ToCharArray();

                    //Verifica se a posição da matriz está menos que o valor recebido, caso sim, ele completa a matriz com 0 
                    if (matrizPermissoes.Count() < posicao)
                    {
                        var campo = "".PadRight(posicao - matrizPermissoes.Length, '0');
                        matrizPermissoes = (valrazoCrypto.Descriptografa(permissaoUsuario.matriz_permissoes) + campo).ToCharArray();
                    }

                    //Atualiza o valor da posição 
                    matrizPermissoes[posicao - 1] = (Char)tipoPermissao;
                    //Insere a nova matriz na tabela de permissões
                    permissaoUsuario.matriz_permissoes = valrazoCrypto.Criptografa(new string(matrizPermissoes));
                    contexto.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Applies a batch of PermissaoItem values grouped by the system prefix of each
        /// NomePermissao, saving after each group, so groups handled before a failure stay stored.
        /// Exceptions are not caught here and reach the caller.
        /// </summary>
        public static void RegistraPermissao(short codigoEmpresa, sistema_usuario usuario, List<PermissaoItem> listaPermissoes)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                //Cria um crypto para descriptografar a matriz
                var valrazoCrypto = new ValrazoCrypto(usuario.codi_usuario, codigoEmpresa);

                foreach (var sistema in listaPermissoes.GroupBy(p => p.NomePermissao.Split('_')[0]))
                {
                    //Consulta o registro de acordo com o Usuario, empresa e nome do sistema
                    var permissaoUsuario = contexto.sistema_permissao.FirstOrDefault(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == codigoEmpresa && p.nome_sistema == sistema.Key);

                    if (permissaoUsuario != null)
                    {
                        var matrizPermissoes = valrazoCrypto.Descriptografa(permissaoUsuario.matriz_permissoes).ToCharArray();

                        // Posicao is 1-based like the enum values; an existing matrix is not
                        // padded here, so a Posicao past its end throws.
                        foreach (var item in sistema)
                            matrizPermissoes[item.Posicao - 1] = item.Valor.ToString()[0];

                        contexto.sistema_permissao.First(p => p.codi_permissao == permissaoUsuario.codi_permissao).matriz_permissoes = valrazoCrypto.Criptografa(new string(matrizPermissoes));
                    }
                    else
                    {
                        permissaoUsuario = new sistema_permissao()
                        {
                            codi_empresa = codigoEmpresa,
                            codi_usuario = usuario.codi_usuario,
                            nome_sistema = sistema.Key
                        };

                        // A new matrix is exactly as long as the number of items in the group, so
                        // their positions must run from 1 up to that count.
                        var matriz = Enumerable.Repeat('0', sistema.Count()).ToList();

                        foreach (var item in sistema)
                            matriz[item.Posicao - 1] = ((TipoPermissao)Enum.Parse(typeof(TipoPermissao), item.Valor.ToString())).ToString()[0];
                        
                        string novaMatriz = new string(matriz.ToArray());

                        permissaoUsuario.matriz_permissoes = valrazoCrypto.Criptografa(novaMatriz);
                        contexto.sistema_permissao.AddObject(permissaoUsuario);
                    }

                    contexto.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Makes sure the user has a record for the system of the given permission enum type and
        /// that its matrix covers every member. A missing record is created with one '0' per
        /// member, and a shorter matrix is padded with '0': for a four-member enum, a stored "12"
        /// becomes "1200". Existing levels are never changed, and an enum with no members does
        /// nothing.
        /// </summary>
        public static bool InicializaPermissoes(short codigoEmpresa, sistema_usuario usuario, Type permissoesSistema)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var tamanhoMatriz = Enum.GetNames(permissoesSistema).Length;
                if (tamanhoMatriz == 0)
                    return true;

                // The system name comes from the first member only, so all members of the type are
                // taken to share the same prefix.
                var nomeSistema = Enum.GetNames(permissoesSistema)[0].Split('_')[0];
                
                sistema_permissao permissaoUsuario = contexto.sistema_permissao.FirstOrDefault(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == codigoEmpresa && p.nome_sistema == nomeSistema);
                var valrazoCrypto = new ValrazoCrypto(usuario.codi_usuario, codigoEmpresa);

                // Used only for its length, the number of enum values.
                char[] matrizPermissoes = new char[Enum.GetValues(permissoesSistema).Length];

                if (permissaoUsuario == null)
                {
                    string matrizPermissaoTexto = "";
                    for (int i = 0; i < matrizPermissoes.Length; i++)
                        matrizPermissaoTexto += "0";

                    var novaPermissao = new sistema_permissao() 
                    { 
                        codi_usuario = usuario.codi_usuario, 
                        nome_sistema = nomeSistema, 
                        codi_empresa = codigoEmpresa, 
                        matriz_permissoes = valrazoCrypto.Criptografa(matrizPermissaoTexto) 
                    };

                    contexto.sistema_permissao.AddObject(novaPermissao);
                    contexto.SaveChanges();
                    return true;
                }
                else
                {
                    var matriz = valrazoCrypto.Descriptografa(permissaoUsuario.matriz_permissoes);

                    // Equal lengths need no write.
                    if (matrizPermissoes.Length == matriz.Count())
                        return true;

                    // When the stored matrix is already longer than the enum this loop adds
                    // nothing, and the same text is encrypted and saved again.
                    for (int i = matriz.Length; i < matrizPermissoes.Length; i++)
                        matriz = $"{ matriz }{ "0" }";

                    contexto.sistema_permissao.FirstOrDefault(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == codigoEmpresa && p.nome_sistema == nomeSistema).matriz_permissoes = valrazoCrypto.Criptografa(matriz);
                    contexto.SaveChanges();
                    return true;
                }
            }
        }

        /// <summary>
        /// Copies every permission record of the source user and company to the destination user
        /// and company, one record per system. Destination records of the same system are
        /// overwritten and missing ones are added, while destination systems absent from the source
        /// are left alone. All changes go out in one SaveChanges at the end; it returns true, and
        /// exceptions propagate.
        /// </summary>
        public static bool ClonaPermissoes(sistema_usuario usuarioOrigem, sistema_usuario usuarioDestino, short codigoEmpresaOrigem, short codigoEmpresaDestino)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var listaPermissaoUsuario = contexto.sistema_permissao.Where(p => p.codi_usuario == usuarioOrigem.codi_usuario && p.codi_empresa == codigoEmpresaOrigem).ToList();

                foreach(var permissaoExistente in listaPermissaoUsuario)
                {
                    // Each ValrazoCrypto is built from a user and company code, so the matrix is
                    // decrypted with the source pair and encrypted again with the destination
                    // pair.
                    var valrazoCrypto = new ValrazoCrypto(usuarioOrigem.codi_usuario, codigoEmpresaOrigem);
                    var matrizPermissoes = valrazoCrypto.Descriptografa(permissaoExistente.matriz_permissoes);

                    var permissaoUsuario = contexto.sistema_permissao.FirstOrDefault(p => p.codi_usuario == usuarioDestino.codi_usuario && p.nome_sistema == permissaoExistente.nome_sistema && p.codi_empresa == codigoEmpresaDestino);

                    if (permissaoUsuario == null)
                    {
                        permissaoUsuario = new sistema_permissao();
                        permissaoUsuario.codi_empresa = codigoEmpresaDestino;
                        permissaoUsuario.codi_usuario = usuarioDestino.codi_usuario;
                        permissaoUsuario.nome_sistema = permissaoExistente.nome_sistema;
                        contexto.sistema_permissao.AddObject(permissaoUsuario);
                    }

                    //Cria um crypto para criptografar a matriz
                    var valrazoCriptoAtual = new ValrazoCrypto(usuarioDestino.codi_usuario, codigoEmpresaDestino);
                    //Criptografa a matriz
                    permissaoUsuario.matriz_permissoes = valrazoCriptoAtual.Criptografa(matrizPermissoes);
                }

                contexto.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// Deletes the first record found for the user in the logged-in company; with records for
        /// several systems only one is removed per call. No record makes First throw and returns
        /// false.
        /// </summary>
        public static bool ExcluiPermissao(sistema_usuario usuario)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                try
                {
                    var permissao = contexto.sistema_permissao.First(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa);
                    contexto.sistema_permissao.DeleteObject(permissao);
                    contexto.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the decrypted matrix for one user, company and system, or an empty array when
        /// there is none. A caller can pass already loaded records in permissoesBanco to skip the
        /// query; a non-empty list must then contain a matching record, or First throws out of this
        /// method.
        /// </summary>
        public static char[] MatrizPermissoes(short codigoEmpresa, sistema_usuario usuario, string tipoSistema, List<sistema_permissao> permissoesBanco = null)
        {
            char[] matrizPermissoes = new char[] { };

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                //Se a lista não for inicializada, faz a consulta no banco 
                var lista = permissoesBanco == null ? contexto.sistema_permissao.Where(p => p.codi_usuario == usuario.codi_usuario && p.nome_sistema == tipoSistema && p.codi_empresa == codigoEmpresa).ToList() : permissoesBanco;

                if (lista.Any())
                {
                    //Consulta o registro de acordo com o Usuario, empresa e sigla do sistema
                    string permissaoUsuario = lista.First(p => p.codi_usuario == usuario.codi_usuario && p.nome_sistema == tipoSistema && p.codi_empresa == codigoEmpresa).matriz_permissoes;
                    //Cria um crypto para descriptografar a matriz
                    var valrazoCrypto = new ValrazoCrypto(usuario.codi_usuario, codigoEmpresa);
                    //Descriptografa a matriz
                    matrizPermissoes = valrazoCrypto.Descriptografa(permissaoUsuario).ToCharArray();
                    return matrizPermissoes;
                }
            }

            return matrizPermissoes;
        }

        /// <summary>
        /// Takes the text before the first underscore, so
        /// Titanium_Ferramentas_AcessarBoletoValrazoSN gives Titanium; a name without underscores
        /// is returned whole.
        /// </summary>
        public static string ObterSistema(Enum permissao)
        {
            return permissao.ToString().Split('_')[0];
        }

        /// <summary>
        /// Returns the stored digit for the permission as a number with no fallback: a missing
        /// record, short matrix, non-digit character or non-int enum throws to the caller.
        /// </summary>
        public static short ObterNivelDaPermissao(Int16 codigoEmpresa, sistema_usuario usuario, Enum permissao)
        {
            var pesquisa = MatrizPermissoes(codigoEmpresa, usuario, ObterSistema(permissao));

            int index = (int)(object)permissao - 1;

            return short.Parse(pesquisa.ElementAt(index).ToString());
        }
    }
}
