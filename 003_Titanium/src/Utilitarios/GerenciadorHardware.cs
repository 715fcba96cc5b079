using System;
using System.Management;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using Titanium.Utilitarios;
using System.Windows;

namespace Titanium.Utilitarios
{
    public static class GerenciadorHardware
    {
        public class HardDisk
        {
            public string Model { get; set; }
            public string InterfaceType { get; set; }
            public string Caption { get; set; }
            public string SerialNo { get; set; }
        }

        /// <summary>
        /// Retorna uma lista de objeto HardDisk com informações do um 
        /// segmento do disco rigido
        /// </summary>
        /// <returns></returns>
        public static List<HardDisk> HardDiskInfo()
        {
            // One entry per Win32_DiskDrive instance, in the order WMI returns them.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            List<HardDisk> lista = new List<HardDisk>();

            foreach (ManagementObject wmi_HD in searcher.Get())
            {
                HardDisk hd = new HardDisk();
                hd.Model = wmi_HD["Model"].ToString();
                hd.InterfaceType = wmi_HD["InterfaceType"].ToString();
                hd.Caption = wmi_HD["Caption"].ToString();
                hd.SerialNo = wmi_HD.GetPropertyValue("SerialNumber").ToString(); ;

                lista.Add(hd);
            }
            return lista;
        }
        /// <summary>
        /// Pega os MacAddress das interfaces de rede do pc,
        /// ignorando endereços vazios ou sem uso para validar a maquina.
        /// </summary>
        /// <returns></returns>
        public static List<string> MacAddressInfo()
        {
            List<string> lista = new List<string>();

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())//percorre todas as interfaces de rede
            {
                // The address comes as hex digits with no separators. Interfaces without one give
                // an empty string and are skipped.
                var mac = nic.GetPhysicalAddress().ToString().ToUpper();
                if (!string.IsNullOrEmpty(mac) && mac != "00000000000000E0")//verificação de segurança
                {
                    // Only the first twelve characters are paired: "001A2B3C4D5E" becomes
                    // "00-1A-2B-3C-4D-5E". Any longer tail is appended unformatted.
                    lista.Add(Regex.Replace(mac, "(.{2})(.{2})(.{2})(.{2})(.{2})(.{2})", "$1-$2-$3-$4-$5-$6"));
                }

            }
            return lista;
        }
        /// <summary>
        /// Uses the virtual screen, which spans all monitors. Two 1920x1080 screens side by side
        /// give "3840x1080", which maps to 15. Sizes not listed get 20.
        /// </summary>
        public static short ResolucaoTela()
        {
            // Dicionário de resoluções e tamanhos de fonte
            var resolucaoFonte = new Dictionary<string, short>
    {
        { "800x600", 21 },
        { "1024x768", 19 },
        { "1280x720", 13 },
        { "1280x768", 13 },
        { "1280x1024", 22 },
        { "1360x768", 13 },
        { "1366x768", 13 },
        { "1400x1050", 22 },
        { "1440x900", 16 },
        { "1600x900", 14 },
        { "1920x1080", 14 },
        { "2560x1080", 27 },
        { "2944x1080", 15 },
        { "3286x1080", 16 },
        { "3708x960", 17 },
        { "3840x1080", 15 },
        { "4929x1152", 14 }
    };

            // Obter resolução atual do sistema
            string resolucaoAtual = System.Windows.Forms.SystemInformation.VirtualScreen.Width + "x" + System.Windows.Forms.SystemInformation.VirtualScreen.Height;

           
            // Verificar se a resolução está no dicionário
            var fonteEncontrada = resolucaoFonte.FirstOrDefault(p => p.Key == resolucaoAtual);
            // FirstOrDefault yields a pair with a null Key when nothing matches, which selects the
            // default.
            return fonteEncontrada.Key != null ? fonteEncontrada.Value : (short)20;
        }

    }
}
