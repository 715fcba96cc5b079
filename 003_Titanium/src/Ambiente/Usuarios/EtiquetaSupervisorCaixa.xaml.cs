/*
 * Prints a caller-supplied supervisor name and password as a label on a thermal label printer. On
 * load, the window lists only installed printers whose names contain one of a few brand or model
 * markers, and it alerts and closes if none match. On confirm, the chosen printer's name selects
 * EPL or ZPL command text. That text is built from the name, the password and the first words of
 * the registered company's trade name, then sent raw to the printer. F9 and Escape reach the same
 * handlers as the buttons, and every finishing path ends in cancelarButton_Click, which closes the
 * window.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Usuarios
{
    public partial class EtiquetaSupervisorCaixa : Window
    {
        /// <summary>
        /// Printed as the barcode content in both label formats; set only by the constructor here.
        /// </summary>
        public string SenhaSupervisor;

        public EtiquetaSupervisorCaixa(string nomeSupervisor, string senhaSupervisor)
        {
            InitializeComponent();
            nomeSupervisorTextBox.Text = nomeSupervisor;
            SenhaSupervisor = senhaSupervisor;
        }

        private void EtiquetaSupervisorCaixa_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Collects every installed printer name, one per line, so the alert can show what was
            // found when nothing matches.
            var impresosrasEncontradas = "";
            var impressoraPadrao = new PrinterSettings().PrinterName;

            impressoraComboBox.Items.Clear();

            foreach (string impresora in PrinterSettings.InstalledPrinters)
            {
                var impresoraUpper = impresora.ToUpper().Trim();

                impresosrasEncontradas += (impresora + "\n");
                
                // Matching uses the trimmed uppercase name, so "Zebra ZD220" qualifies through
                // ZEBRA. Every name kept here also passes one of the language tests in
                // confirmarButton_Click: ARGOX selects EPL, and ZEBRA, ZDESIGNER, 2844 and TLP
                // select ZPL, so a listed printer always gets a language.
                if (impresoraUpper.Contains("ARGOX")
                    || impresoraUpper.Contains("ZEBRA")
                    || impresoraUpper.Contains("2844")
                    || impresoraUpper.Contains("TLP")
                    || impresoraUpper.Contains("ZDESIGNER"))
                {
                    impressoraComboBox.Items.Add(impresora);
                }
            }

            // With no match, the user sees the full printer list instead of an empty choice, and
            // the window closes.
            if (impressoraComboBox.Items.Count == 0)
            {
                MensagemAlerta.Exibe("Seu COMPUTADOR NÃO POSSUI uma IMPRESSORA\ncompatível com ZEBRA ou ARGOX.\nAbaixo as Impressoras encontradas:\n" + impresosrasEncontradas, CorFundo.AZUL);
                cancelarButton_Click(null, null);
                return;
            }

            // Preselects the first match so confirm has a value even if the user never opens the
            // list.
            impressoraComboBox.SelectedIndex = 0;
            impressoraComboBox.Focus();
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // With no printer selected, confirm only returns focus to the combo and prints
            // nothing.
            if (impressoraComboBox.SelectedValue == null)
            {
                impressoraComboBox.Focus();
                return;
            }

            var impressoraSelecionada = impressoraComboBox.SelectedValue.ToString();
            var linguagemImpressora = "";

            // ARGOX and L42 are tested first, so a name that contains both ARGOX and ZEBRA gets
            // EPL.
            if (impressoraSelecionada.ToUpper().Contains("ARGOX") || impressoraSelecionada.ToUpper().Contains("L42"))
            {
                linguagemImpressora = "EPL";
            }
            else if (impressoraSelecionada.ToUpper().Contains("ZEBRA") || impressoraSelecionada.ToUpper().Contains("ZDESIGNER") ||
                     impressoraSelecionada.ToUpper().Contains("2844") || impressoraSelecionada.ToUpper().Contains("TLP") ||
                     impressoraSelecionada.ToUpper().Contains("ZD220") || impressoraSelecionada.ToUpper().Contains("HONEYWELL"))
            {
                linguagemImpressora = "ZPL";
            }

            // Splits the trade name on single spaces: word one goes to nomeFantasia1, words two
            // and three, joined by a space, go to nomeFantasia2, and any later words are dropped.
            // For "LOJA CENTRAL DO NORTE" this gives "LOJA" and "CENTRAL DO".
            var nomeFantasia1 = Login.EmpresaRegistrada.nome_fantasia.Split(' ')[0];
            var nomeFantasia2 = Login.EmpresaRegistrada.nome_fantasia.Contains(' ') ? Login.EmpresaRegistrada.nome_fantasia.Split(' ')[1] : "";
            if (Login.EmpresaRegistrada.nome_fantasia.Split(' ').Count() > 2)
            {
                nomeFantasia2 += " " + Login.EmpresaRegistrada.nome_fantasia.Split(' ')[2];
            }
            var etiquetaEpl = new StringBuilder();
            string pacote = "";
            var nomeSupervisor = nomeSupervisorTextBox.Text;

            #region Codigo da Etiqueta

            // Each line is a fixed command prefix followed by text: two trade-name lines, the
            // supervisor name, and the password line, whose prefix includes pacote.
            if (linguagemImpressora == "EPL")
            {
                pacote = "D";
                etiquetaEpl.AppendLine("\x02L");
                etiquetaEpl.AppendLine("H14");//Densidade de impresão - 0 a 30
                etiquetaEpl.AppendLine("D11");

                etiquetaEpl.AppendLine("101200000700160" + nomeFantasia1);
                etiquetaEpl.AppendLine("101200000600160" + nomeFantasia2);
                // Names under 15 characters get the "0190" fragment and longer ones get "0160".
                // Names over 23 characters are cut to 23 before accents are removed, so a
                // 10-character name gets "0190" and is printed whole.
                var sizoft = nomeSupervisor.Length < 15 ? "0190" : "0160";
                etiquetaEpl.AppendLine("19120000040" + sizoft + (nomeSupervisor.Length > 23 ? nomeSupervisor.Substring(0,23).RemoveAcentos() : nomeSupervisor.RemoveAcentos()));
                etiquetaEpl.AppendLine("1" + pacote + "4202000" + "000160" + SenhaSupervisor);

                etiquetaEpl.AppendLine("\"E\"");
            }

            // Writes the name, a barcode of the password and both trade-name parts as quoted
            // fields; unlike the EPL branch, the name here is neither cut nor stripped of accents.
            if (linguagemImpressora == "ZPL")
            {
                pacote = "1";
                etiquetaEpl.AppendLine("CHR(10)");
                etiquetaEpl.AppendLine("S4");//Intensidade da Impressão
                etiquetaEpl.AppendLine("N");
                
                etiquetaEpl.AppendLine("A315,005,0,1,1,1,N,\"" + nomeSupervisor + "\"");
                etiquetaEpl.AppendLine("B290,050,0," + pacote + ",2,2,52,N,\"" + SenhaSupervisor + "\"");
                etiquetaEpl.AppendLine("A300,128,0,2,1,1,N,\"" + nomeFantasia1 + " " + nomeFantasia2 + "\"");
                etiquetaEpl.AppendLine("P1");
                etiquetaEpl.AppendLine("CHR(10)");
            }
            #endregion
            // Sends the built text unchanged to the printer by name, then closes the window.
            RawPrinterHelper.SendStringToPrinter(impressoraSelecionada, etiquetaEpl.ToString());
            cancelarButton_Click(null, null);
        }

        /// <summary>
        /// Escape cancels and F9 confirms; marking the key handled keeps it from reaching the
        /// focused control. The handlers get null arguments, which they never read.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_Click(null, null);
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Moves focus to the confirm button each time the window is activated.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            confirmarButton.Focus();
        }
    }
}
