using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Titanium.Controles;
using System.Data.Entity;

namespace Titanium.Utilitarios
{
    public class MunicipiosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        /// <summary>
        /// Cria uma lista de itens de com todos os municípios 
        /// </summary>
        public MunicipiosItem() : this(null) { }

        /// <summary>
        /// Cria uma lista de itens de com os municipios de determinada UF
        /// </summary>
        /// <param name="uf">Unidade federal para filtrar</param>
        public MunicipiosItem(String uf)
        {
            // "**" stands for all states and becomes the same as no filter.
            if (!String.IsNullOrEmpty(uf) && uf == "**")
            {
                uf = "";
            }
            // monta SQL conforme UF
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var consulta = contexto.sistema_municipio.AsNoTracking();
                if (!String.IsNullOrEmpty(uf))
                {
                    consulta = consulta.Where(p => p.esta_municipio == uf);
                }
                // For a single state, the rows are loaded first and then sorted in memory with
                // pt-BR, case-insensitive rules. The database cannot translate this culture
                // comparer. Each item keeps the whole municipality entity in chaveObjeto.
                if (!String.IsNullOrEmpty(uf))
                {
                    CultureInfo culturainfo = new CultureInfo("pt-BR");
                    // obtém domínio de valores apenas com o nome do município
                    ListaItens = consulta
                    .ToList()
                    .OrderBy(p => p.nome_municipio, StringComparer.Create(culturainfo, true))
                    .Select(p => new ItemCaixaCombinacao() { chaveNumerica = p.codi_municipio, texto = p.nome_municipio.ToUpper(), chaveObjeto = p })
                    .ToList();
                }
                else
                {
                    // obtém domínio de valores juntando município e UF
                    ListaItens = consulta
                    .OrderBy(p => p.nome_municipio)
                    .Select(p => new ItemCaixaCombinacao        {
                        chaveNumerica = p.codi_municipio, 
                        texto = p.nome_municipio.ToUpper() + " - " + p.esta_municipio, 
                        chaveObjeto = p
                    }).ToList();
                }
            }
        }
    }
}
