using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Titanium.Utilitarios.Impressoras
{
    /// <summary>
    /// Elgin E1_Impressora01.dll (vendor printer library). Each call returns 0 for success and a
    /// negative code for failure (-6: printer not found).
    /// </summary>
    public static class Elgin
    {
        private const string Dll = "E1_Impressora01.dll";

        /// <summary>
        /// tipo: 1 USB, 2 serial, 3 TCP/IP, 4 Bluetooth, 5 built-in (Android); modelo as "i9";
        /// conexao is the port or address; parametro the baud rate or TCP port.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int AbreConexaoImpressora(int tipo, string modelo, string conexao, int parametro);

        /// <summary>posicao: 0 left, 1 centre, 2 right; estilo and tamanho are bit flags.</summary>
        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int ImpressaoTexto(string dados, int posicao, int estilo, int tamanho);

        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int AvancaPapel(int linhas);

        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int Corte(int avanco);

        [DllImport(Dll, CallingConvention = CallingConvention.StdCall)]
        public static extern int AbreGavetaElgin();

        /// <summary>
        /// ImpressaoTexto with the accents removed, since the printer's code page would print
        /// other characters in their place. Unlike TrataString.RemoveAcentos it does not trim,
        /// so the line feeds the callers end their text with are kept.
        /// </summary>
        public static int ImpressaoSemAcentos(string dados, int posicao, int estilo, int tamanho)
        {
            var semAcentos = dados.Normalize(NormalizationForm.FormD).Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark);
            return ImpressaoTexto(new string(semAcentos.ToArray()), posicao, estilo, tamanho);
        }
    }
}
