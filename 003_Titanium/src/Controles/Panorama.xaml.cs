/*
 * Lays out the PrincipalButton list in five columns of at most three visible buttons each. Each
 * button's SubMenu items go into the sub panel of the same column. Each button's click is wired to
 * collapse the sub menu items of every other button. Principal starts empty and is read only when
 * StackPanel_Loaded runs, so it must be filled before the panel loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Titanium.Controles
{
    /// <summary>
    ///     Lógica interna para Panorama. Inicializa, e dará funcionalidades de clique para os botões.
    /// </summary>
    public partial class Panorama : System.Windows.Controls.StackPanel
    {
        /// <summary>
        ///     Botões principais mostrados no panorama.
        /// </summary>
        public List<PrincipalButton> Principal { get; set; }

        /// <summary>
        ///     Cria uma nova instância de Panorama, inicializando a lista de botões principais.
        /// </summary>
        public Panorama()
        {
            // The list is created before InitializeComponent, so it exists before any handler
            // wired in XAML can read it.
            Principal = new List<PrincipalButton>();
            InitializeComponent();
        }

        /// <summary>
        ///     Função que configura o panorama quando a janela é carregada.
        /// </summary>
        private void StackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // Principal has a public setter and can be set to null; when it is, the columns keep
            // whatever they held.
            if (Principal == null)
                return;

            // Clearing first detaches elements placed by an earlier Loaded run. A WPF element can
            // belong to only one panel, so adding them again without clearing would fail.
            col1SubStackPanel.Children.Clear();
            col2SubStackPanel.Children.Clear();
            col3SubStackPanel.Children.Clear();
            col4SubStackPanel.Children.Clear();
            col5SubStackPanel.Children.Clear();

            col1StackPanel.Children.Clear();
            col2StackPanel.Children.Clear();
            col3StackPanel.Children.Clear();
            col4StackPanel.Children.Clear();
            col5StackPanel.Children.Clear();
            //Configura o Panorama que será mostrado
            foreach (var botao in Principal)
            {
                // Buttons that are not Visible take no slot, get no sub menu and get no click
                // handler.
                if (botao.Visibility == Visibility.Visible)
                {
                    // Columns fill in order, three to a column. With 8 visible buttons, buttons
                    // 1–3 go to column 1, 4–6 to column 2 and 7–8 to column 3. From the 16th
                    // visible button on, no column has room and the button is not placed.
                    if (col1StackPanel.Children.Count < 3)
                    {
                        col1StackPanel.Children.Add(botao);
                    }
                    else if (col2StackPanel.Children.Count < 3)
                    {
                        col2StackPanel.Children.Add(botao);
                    }
                    else if (col3StackPanel.Children.Count < 3)
                    {
                        col3StackPanel.Children.Add(botao);
                    }
                    else if (col4StackPanel.Children.Count < 3)
                    {
                        col4StackPanel.Children.Add(botao);
                    }
                    else if (col5StackPanel.Children.Count < 3)
                    {
                        col5StackPanel.Children.Add(botao);
                    }

                    // The column is found by looking up the button just placed. An unplaced button
                    // matches no column, so its SubMenu is not shown.
                    if (col1StackPanel.Children.Contains(botao))
                        foreach (var subBotao in botao.SubMenu)
                            col1SubStackPanel.Children.Add(subBotao);
                    else if (col2StackPanel.Children.Contains(botao))
                        foreach (var subBotao in botao.SubMenu)
                            col2SubStackPanel.Children.Add(subBotao);
                    else if (col3StackPanel.Children.Contains(botao))
                        foreach (var subBotao in botao.SubMenu)
                            col3SubStackPanel.Children.Add(subBotao);
                    else if (col4StackPanel.Children.Contains(botao))
                        foreach (var subBotao in botao.SubMenu)
                            col4SubStackPanel.Children.Add(subBotao);
                    else if (col5StackPanel.Children.Contains(botao))
                        foreach (var subBotao in botao.SubMenu)
                            col5SubStackPanel.Children.Add(subBotao);

                    //Configura a função de clique para os botões
                    botao.Click += (o, args) =>
                    {
                        // The clicked button's own sub menu is left as it is. Every other entry in
                        // Principal, including invisible ones, has its items collapsed.
                        var botaoAtual = o as PrincipalButton;

                        foreach (var principalButton in Principal.Where(p => p != botaoAtual))
                            foreach (var subMenu in principalButton.SubMenu)
                                subMenu.Visibility = Visibility.Collapsed;
                    };
                }
            }
        }
    }
}
