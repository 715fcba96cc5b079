/*
 * Holds one report line's text and group label, swapping the "@emBranco" marker for a fixed string
 * of pipe separators.
 */
using System;
using System.Windows;
using Titanium.Controles;
using System.Data.Entity;

namespace Titanium.Utilitarios
{
    public class LinhaRelatorio
    {
        public String Conteudo { get; set; }
        public String Grupo { get; set; }

        public LinhaRelatorio(String conteudo, String grupo = "")
        {
            // Only an exact match is replaced; any other content, null included, is stored
            // unchanged.
            if (conteudo == "@emBranco")
            {
                conteudo = " | | | | | | | | | |";
            }
            Conteudo = conteudo;
            Grupo = grupo;
        }

    }
}
