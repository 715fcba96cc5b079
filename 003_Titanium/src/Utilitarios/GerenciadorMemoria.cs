/*
 * Forces a full garbage collection and, on Windows NT platforms, asks the operating system to trim
 * this process's working set.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Titanium.Utilitarios {
    public class GerenciadorMemoria {
        #region GESTÃO MEMÓRIA

        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        private static extern int SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);

        public static void LimpaLixo() {
        }
        public static void ColetaLixo() {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
                // Passing -1 for both sizes asks Windows to remove as many pages as it can from
                // the working set.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        #endregion
    }
}
