using System;
using System.IO;
using System.Runtime.InteropServices;


namespace Titanium.Utilitarios
{
    /// <summary>  
    /// Biblioteca com métodos para trabalhar com impressora matricial  
    /// </summary>  
    public class RawPrinterHelper
    {
        // Structure and API declarions:  
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA
        {
            /// <summary>
            /// Fields must stay in this order with ANSI strings, because level 1 of StartDocPrinter
            /// reads them as the native DOC_INFO_1 layout: document name, output file, data type.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        /// <summary>  
        /// API para abrir a impressora  
        /// </summary>  
        /// <param name="szPrinter">Nome da impressora</param>  
        /// <param name="hPrinter">Handle da impressora aberta</param>  
        /// <param name="pd">zero</param>  
        /// <returns>bool</returns>  
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

        /// <summary>  
        /// API para fechar a impressora  
        /// </summary>  
        /// <param name="hPrinter">hPrinter</param>  
        /// <returns>bool</returns>  
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// API para iniciar documento de impressora
        /// </summary>
        /// <param name="hPrinter">hPrinter</param>
        /// <param name="level">level</param>
        /// <param name="di">di</param>
        /// <returns>bool</returns>
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        /// <summary>  
        /// API para finalizar documento da impressora  
        /// </summary>  
        /// <param name="hPrinter">hPrinter</param>  
        /// <returns>bool</returns>  
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        /// <summary>  
        /// API para iniciar pagina  
        /// </summary>  
        /// <param name="hPrinter">hPrinter</param>  
        /// <returns>bool</returns>  
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        /// <summary>  
        /// API para finalizar página  
        /// </summary>  
        /// <param name="hPrinter">hPrinter</param>  
        /// <returns>bool</returns>  
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        /// <summary>  
        /// API para escrever na impressora  
        /// </summary>  
        /// <param name="hPrinter">hPrinter</param>  
        /// <param name="pBytes">pBytes</param>  
        /// <param name="dwCount">dwCount</param>  
        /// <param name="dwWritten">dwWritten</param>
        /// <returns>bool</returns>  
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);

        /// <summary>  
        /// Método para enviar instrução para a impressora  
        /// </summary>  
        /// <param name="szPrinterName">Nome da impressora</param>  
        /// <param name="pBytes">Bytes com conteúdo a ser enviado para a impressora</param>  
        /// <param name="dwCount">Número de bytes</param>  
        /// <returns>bool</returns>  
        public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount)
        {
            // Every Start call that succeeds is matched by its End call, and ClosePrinter runs
            // whenever OpenPrinter succeeded, so a failure at any step still releases the job and
            // the handle.
            Int32 dwError = 0, dwWritten = 0;
            IntPtr hPrinter = new IntPtr(0);
            DOCINFOA di = new DOCINFOA();
            bool bSuccess = false;
            di.pDocName = "My C#.NET RAW Document";
            // "RAW" makes the spooler pass the bytes to the device untranslated, so printer
            // control codes in the buffer reach the printer as written. pOutputFile stays null, so
            // the job goes to the printer's port rather than to a file.
            di.pDataType = "RAW";

            // Normalize puts the name in composed form before it is marshalled as ANSI. A zero
            // defaults pointer opens the printer with its default settings.
            if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // Level 1 tells the spooler that di holds the three fields of DOCINFOA.
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        // The result reflects only the write; a document or page that fails to
                        // start leaves it false.
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            if (bSuccess == false)
            {
                dwError = Marshal.GetLastWin32Error();
            }
            return bSuccess;
        }

        /// <summary>
        /// Método para enviar instrução para a impressora
        /// </summary>
        /// <param name="szPrinterName">Nome da impressora</param>
        /// <param name="szFileName">String com conteúdo a ser enviado para a impressora</param>
        /// <returns>bool</returns>
        public static bool SendFileToPrinter(string szPrinterName, string szFileName)
        {
            // Open the file.  
            FileStream fs = new FileStream(szFileName, FileMode.Open, FileAccess.Read);
            // The whole file is read into memory and then copied to unmanaged memory, because
            // WritePrinter takes a raw pointer. A missing file makes the FileStream constructor
            // throw FileNotFoundException.
            BinaryReader br = new BinaryReader(fs);
            Byte[] bytes = new Byte[fs.Length];
            bool success = false;
            IntPtr pUnmanagedBytes = new IntPtr(0);
            // Convert.ToInt32 throws OverflowException for a file longer than Int32.MaxValue
            // bytes.
            int nLength = Convert.ToInt32(fs.Length);

            // Read the contents of the file into the array. 
            bytes = br.ReadBytes(nLength);
            br.Close();
            // Allocate some unmanaged memory for those bytes.  
            pUnmanagedBytes = Marshal.AllocCoTaskMem(nLength);
            // Copy the managed byte array into the unmanaged array.  
            Marshal.Copy(bytes, 0, pUnmanagedBytes, nLength);
            // Send the unmanaged bytes to the printer.  
            success = SendBytesToPrinter(szPrinterName, pUnmanagedBytes, nLength);

            // Free the unmanaged memory that you allocated earlier.  
            Marshal.FreeCoTaskMem(pUnmanagedBytes);
            return success;
        }

        /// <summary>
        /// Método para enviar instrução para a impressora
        /// </summary>
        /// <param name="szPrinterName">Nome da impressora</param>
        /// <param name="szString">String com o código a ser impresso</param>
        /// <returns>bool</returns>
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            IntPtr pBytes;
            Int32 dwCount;

            dwCount = szString.Length;
            // The string is converted with the system ANSI code page and a null terminator is
            // appended. dwCount is the character count, so the terminator is not sent.
            pBytes = Marshal.StringToCoTaskMemAnsi(szString);
            bool bSuccess = SendBytesToPrinter(szPrinterName, pBytes, dwCount);
            Marshal.FreeCoTaskMem(pBytes);
            return bSuccess;
        }


        // Construtor  
        public RawPrinterHelper()
        {

        }
    }
}
