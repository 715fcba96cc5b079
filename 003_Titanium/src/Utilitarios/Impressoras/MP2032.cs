using System.Runtime.InteropServices;

namespace Titanium.Utilitarios.Impressoras
{
    /// <summary>
    /// Bematech MP2032.dll (32-bit build of the vendor printer library). Each call returns the
    /// vendor code: 1 for success, 0 or less for failure.
    /// </summary>
    public static class MP2032
    {
        private const string Dll = "MP2032.dll";

        /// <summary>Opens the port ("COM1", "USB", "LPT1" or an IP address).</summary>
        [DllImport(Dll)]
        public static extern int IniciaPorta(string porta);

        [DllImport(Dll)]
        public static extern int FechaPorta();

        /// <summary>
        /// Prints formatted text. tipoLetra: 1 condensed, 2 normal, 3 elite; the others are 0 or 1 flags.
        /// </summary>
        [DllImport(Dll)]
        public static extern int FormataTX(string texto, int tipoLetra, int italico, int sublinhado, int expandido, int enfatizado);

        /// <summary>Sends raw ESC/POS bytes; tamanho is the number of characters sent.</summary>
        [DllImport(Dll)]
        public static extern int ComandoTX(string comando, int tamanho);

        /// <summary>Selects the model before IniciaPorta (0 MP-20/2000/2100, 5 MP-4000, 7 MP-4200, 8 MP-2500).</summary>
        [DllImport(Dll)]
        public static extern int ConfiguraModeloImpressora(int modelo);

        /// <summary>Cuts the paper; modo picks a partial or a full cut.</summary>
        [DllImport(Dll)]
        public static extern int AcionaGuilhotina(int modo);

        /// <summary>Prints a monochrome bitmap file with the given scales and angle.</summary>
        [DllImport(Dll)]
        public static extern int ImprimeBmpEspecial(string arquivo, int escalaX, int escalaY, int angulo);
    }
}
