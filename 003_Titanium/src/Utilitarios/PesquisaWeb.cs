/*
 * Looks up address and company data from public web services and maps the answers onto
 * RetornoPesquisaWeb. Postal-code lookups query ViaCEP, either for one CEP (XML, resolved to a
 * local sistema_municipio by IBGE code) or for the list of CEPs of a city (JSON reduced to plain
 * text). The CNPJ lookup queries ReceitaWS and reads fields out of a flattened JSON text. Every
 * request has a 5-second timeout, and municipality matching uses the shared
 * Login.ContextoTitanium; failure shows as null from the CEP lookups and through StatusErro from
 * the CNPJ lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;

namespace Titanium.Utilitarios
{
    public class PesquisaWeb
    {
        /// <summary>
        /// Returns street, district and municipality for a CEP. It returns null when the code is
        /// not 8 characters after removing dots and hyphens ("12.345-678" becomes "12345678"), when
        /// the request fails, or when the IBGE code matches no local municipality.
        /// </summary>
        public static RetornoPesquisaWeb CEP(string numeroCep)
        {
            // A cleared CEP (null, from ConversorDesmascara) is not looked up, like any other incomplete one.
            numeroCep = (numeroCep ?? "").Replace(".", "").Replace("-", "");
            
            if (numeroCep.Length != 8)
                return null;
            
            HttpWebRequest request = System.Net.WebRequest.Create("http://viacep.com.br/ws/@cep/xml/".Replace("@cep", numeroCep)) as HttpWebRequest;
            // Timeout is in milliseconds; a timeout surfaces as an exception from GetResponse and
            // gives null.
            request.Timeout = 5000;

            HttpWebResponse response;
            try
            {
                response = request.GetResponse() as HttpWebResponse;
            }
            catch (Exception)
            {
                return null;
            }

            XmlTextReader reader = new XmlTextReader(response.GetResponseStream());
            // With no resolver the reader does not fetch external DTDs or entities named in the
            // response.
            reader.XmlResolver = null;

            var xmlDoc = new XmlDocument();
            xmlDoc.Load(reader);

            RetornoPesquisaWeb retorno = new RetornoPesquisaWeb();
            retorno.Bairro = GerenciadorXml.TryGetElementValue("xmlcep", "bairro", xmlDoc).ToUpper();
            retorno.Logradouro = GerenciadorXml.TryGetElementValue("xmlcep", "logradouro", xmlDoc).ToUpper();
            var ibge = GerenciadorXml.TryGetElementValue("xmlcep", "ibge", xmlDoc);
            retorno.Municipio = Login.ContextoTitanium.sistema_municipio.FirstOrDefault(p => p.codi_ibge == ibge);

            // A result is only returned with its Municipio set, so any non-null value carries a
            // municipality.
            if (retorno.Municipio == null)
                return null;

            return retorno;
        }

        /// <summary>
        /// Lists the CEPs of a city, hyphens removed and sorted as text. A first query with a fixed
        /// street term is tried, and if it yields exactly one CEP that result is returned.
        /// Otherwise a second query searching for Rua replaces the list, and any failure in either
        /// request returns null.
        /// </summary>
        public static RetornoPesquisaWeb CEP(string uf, string cidade)
        {
            HttpWebRequest request = System.Net.WebRequest.Create("http://viacep.com.br/ws/" + uf + "/" + TrataString.RemoveAcentos(cidade, null) + "/AJFLDJLASKFJKLASD/json/") as HttpWebRequest;
            request.Timeout = 5000;

            var retorno = new RetornoPesquisaWeb();

            try
            {
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                // The JSON is not parsed: braces, quotes, brackets, newlines and spaces are
                // removed and the text is split on commas, so "cep": "12345-678" becomes the item
                // cep:12345-678 and then 12345678.
                string[] resultado = new StreamReader(response.GetResponseStream()).ReadToEnd().Replace("{", "").Replace("}", "").Replace("\"", "").Replace("[","").Replace("]", "").Replace("\n", "").Replace(" ", "").Split(',');
                retorno.ListaCep = new List<string>();
                // Sorting the whole cep:... items orders them by their digits, since all share the
                // same prefix.
                resultado.Where(p => p.Contains("cep:")).OrderBy(q => q).ToList().ForEach(p => retorno.ListaCep.Add(p.Replace("cep:", "").Replace("-", "")));
            }
            catch (Exception e)
            {
                retorno.StatusErro = e.Message;
                return null;
            }

            // Zero results and several results from the first query both lead to the second query.
            if (retorno.ListaCep.Count == 1)
                return retorno;

            request = System.Net.WebRequest.Create("http://viacep.com.br/ws/" + uf + "/" + cidade + "/Rua/json/") as HttpWebRequest;
            request.Timeout = 5000;

            try
            {
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                string[] resultado = new StreamReader(response.GetResponseStream()).ReadToEnd().Replace("{", "").Replace("}", "").Replace("\"", "").Replace("[", "").Replace("]", "").Replace("\n", "").Replace(" ", "").Split(',');
                retorno.ListaCep = new List<string>();
                resultado.Where(p => p.Contains("cep:")).OrderBy(q => q).ToList().ForEach(p => retorno.ListaCep.Add(p.Replace("cep:", "").Replace("-", "")));
            }
            catch (Exception e)
            {
                retorno.StatusErro = e.Message;
                return null;
            }

            return retorno;
        }

        /// <summary>
        /// Fetches company registration data for a CNPJ; input is reduced to digits and must have
        /// 14 of them, else null is returned. Known error answers and an extinct registration come
        /// back as a result holding only StatusErro. Other exceptions also set StatusErro but keep
        /// whatever fields were already read.
        /// </summary>
        public static RetornoPesquisaWeb CNPJ(string cnpjPesquisar)
        {
            cnpjPesquisar = TrataString.RemoveNaoNumeros(cnpjPesquisar);

            if (cnpjPesquisar.Length != 14)
                return null;

            // ServicePointManager settings are process-wide, so they also apply to later
            // HttpWebRequest connections elsewhere in the application.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            HttpWebRequest request = System.Net.WebRequest.Create($"https://www.receitaws.com.br/v1/cnpj/{ cnpjPesquisar }") as HttpWebRequest;
            request.Timeout = 5000;

            RetornoPesquisaWeb retorno = new RetornoPesquisaWeb();

            try
            {
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                string resultado = new StreamReader(response.GetResponseStream()).ReadToEnd().Replace("{", "").Replace("}", "").Replace("\"", "");

                // Braces and quotes are stripped first, so these checks look for the flattened
                // key:value form of the service's status and message.
                if (resultado.Contains("status:ERROR,message:CNPJ inválido"))
                {
                    retorno.StatusErro = "esse CNPJ é inválido.";
                    return retorno;
                }

                if (resultado.Contains("status:ERROR,message:CNPJ rejeitado pela Receita Federal"))
                {
                    retorno.StatusErro = "esse CNPJ NÃO ESTÁ CADASTRADO na Receita Federal.";
                    return retorno;
                }

                if (resultado.Contains("motivo_situacao:EXTINÇÃO"))
                {
                    retorno.StatusErro = "ess CNPJ está INATIVO ou foi EXTINTO na Receita Federal.";
                    return retorno;
                }

                var uf = "";
                var municipio = "";

                // Each comma-separated piece is matched by key with Contains in this order, so the
                // first matching branch wins and continue skips the rest.
                foreach (var item in resultado.Split(','))
                {
                    var dados = item.Replace("\n", "");

                    // Only the first nome: piece is kept; later pieces with the same key do not
                    // overwrite it.
                    if (dados.Contains("nome:") && string.IsNullOrEmpty(retorno.RazaoSocial))
                    {
                        retorno.RazaoSocial = dados.Replace("nome:", "").Trim();
                        continue;
                    }
                    if (dados.Contains("fantasia:"))
                    {
                        retorno.NomeFantasia = dados.Replace("fantasia:", "").Trim();
                        continue;
                    }
                    if (dados.Contains("logradouro:"))
                    {
                        retorno.Logradouro = dados.Replace("logradouro:", "").Trim();
                        continue;
                    }
                    if (dados.Contains("numero:"))
                    {
                        retorno.Numero = dados.Replace("numero:", "").Trim();
                        continue;
                    }
                    if (dados.Contains("complemento:"))
                    {
                        retorno.Complemento = dados.Replace("complemento:", "").Trim();
                        continue;
                    }
                    if (dados.Contains("bairro:"))
                    {
                        retorno.Bairro = dados.Replace("bairro:", "").Trim();
                        continue;
                    }
                    if (dados.Contains("municipio:") || dados.Contains("uf:"))
                    {
                        // municipio and uf can arrive in either order; the match is attempted once
                        // both are known and is no longer tried after a municipality is found.
                        if (retorno.Municipio == null)
                        {
                            if (dados.Contains("municipio:"))
                                municipio = TrataString.RemoveAcentos(dados.Replace("municipio:", "").ToUpper(), null).Trim();

                            if (dados.Contains("uf:"))
                                uf = dados.Replace("uf:", "").ToUpper().Trim();

                            if (!string.IsNullOrEmpty(uf) && !string.IsNullOrEmpty(municipio))
                            {
                                var municpios = Login.ContextoTitanium.sistema_municipio.Where(p => p.esta_municipio == uf).ToList();

                                foreach (var item1 in municpios)
                                    if (TrataString.RemoveAcentos(item1.nome_municipio.ToUpper(), null) == municipio)
                                    {
                                        retorno.Municipio = item1;
                                        break;
                                    }
                            }
                        }

                        continue;
                    }
                    if (dados.Contains("telefone:"))
                    {
                        var telefone = TrataString.FormataTelefone(TrataString.RemoveNaoNumeros(dados.Replace("telefone:", "")));

                        // A formatted number 14 characters long is stored as mobile, any other
                        // length as landline.
                        if (telefone.Length == 14)
                            retorno.TelefoneCelular = telefone;
                        else
                            retorno.TelefoneFixo = telefone;

                        continue;
                    }
                    if (dados.Contains("email:"))
                    {
                        retorno.Email = dados.Replace("email:", "").Trim();
                        continue;
                    }
                    if (dados.Contains("abertura:"))
                    {
                        DateTime data;
                        // A date that fails to parse leaves DateTime.MinValue in Abertura.
                        DateTime.TryParse(dados.Replace("abertura:", "").Trim(), out data);
                        retorno.Abertura = data;
                        continue;
                    }
                    if (dados.Contains("cep:"))
                    {
                        retorno.Cep = dados.Replace("cep:", "").Trim();
                        continue;
                    }
                    // Only the first code: piece becomes Cnae, kept as digits only.
                    if (dados.Contains("code:") && string.IsNullOrEmpty(retorno.Cnae))
                    {
                        retorno.Cnae = TrataString.RemoveNaoNumeros(dados.Replace("code:", ""));
                        continue;
                    }
                }
            }
            catch (Exception e)
            {
                // The partly filled result is still returned, so callers must check StatusErro.
                retorno.StatusErro = e.Message;
            }

            return retorno;
        }

        /// <summary>
        /// Returns an empty result without making any request.
        /// </summary>
        public static RetornoPesquisaWeb IPINTERNET()
        {
            return new RetornoPesquisaWeb();
        }
    }

    /// <summary>
    /// Shared result of all lookups; each lookup fills only the properties it reads from its
    /// service, and the rest stay null or default.
    /// </summary>
    public class RetornoPesquisaWeb
    {
        public string RazaoSocial { get; set; }

        public string NomeFantasia { get; set; }

        public string Logradouro { get; set; }

        public string Numero { get; set; }

        public string Complemento { get; set; }

        public string Bairro { get; set; }

        public sistema_municipio Municipio { get; set; }

        public string Ibge { get; set; }

        public string TelefoneFixo { get; set; }

        public string TelefoneCelular { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// DateTime.MinValue when not set or when the service gave no parsable opening date.
        /// </summary>
        public DateTime Abertura { get; set; }

        public string Nascimento { get; set; }

        public string Cep { get; set; }

        public string Cnae { get; set; }

        public string StatusErro { get; set; }

        public string IpInternet { get; set; }

        /// <summary>
        /// Filled only by the city CEP lookup, as digit strings without hyphens.
        /// </summary>
        public List<string> ListaCep { get; set; }

        public string TextoBruto { get; set; }
    }
}
