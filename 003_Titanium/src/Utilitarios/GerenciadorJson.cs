/*
 * Pulls a value out of JSON text by plain string search, without parsing it.
 */
using System;

namespace Titanium.Utilitarios
{
    public class GerenciadorJson
    {
        /// <summary>
        /// Example: on {"id": 5} with chave "id": and delimiter ",", no comma is found, so " 5}"
        /// becomes "5".
        /// </summary>
        public static string ExtrairValor(string json, string chave, string delimitadorFinal)
        {
            int indiceChave = json.IndexOf(chave);
            if (indiceChave == -1)
                return "";  

            indiceChave += chave.Length; 

            int indiceFim = json.IndexOf(delimitadorFinal, indiceChave);
            if (indiceFim == -1)
                indiceFim = json.Length; 

            return json.Substring(indiceChave, indiceFim - indiceChave).Trim().Replace("}","");
        }
    }
}
