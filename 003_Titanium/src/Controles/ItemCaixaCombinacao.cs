/*
 * Holds one ComboBox entry: texto is what is shown and matched, an entry with figura set keeps its
 * Text on LostFocus, and the typed chave properties carry its key.
 */
using System;
using System.Windows.Media;

namespace Titanium.Controles
{
    public class ItemCaixaCombinacao
    {
        public string chaveCaractere { get; set; }
        public sbyte chaveSbyte { get; set; }
        public short chaveNumerica { get; set; }
        public int chaveInteira { get; set; }
        public decimal chaveDecimal { get; set; }
        public DateTime chaveData { get; set; }

        public string texto { get; set; }
        public ImageSource figura { get; set; }
        public object chaveObjeto { get; set; }

        public ItemCaixaCombinacao()
        {
        }

        /// <summary>
        /// A null texto becomes an empty string, so the ComboBox's text matching always gets a
        /// string; the parameterless constructor leaves texto null.
        /// </summary>
        public ItemCaixaCombinacao(string chaveCaractere, short chaveNumerica, string texto)
        {
            this.chaveCaractere = chaveCaractere;
            this.chaveNumerica = chaveNumerica;
            this.texto = texto ?? "";
        }
    }
}
