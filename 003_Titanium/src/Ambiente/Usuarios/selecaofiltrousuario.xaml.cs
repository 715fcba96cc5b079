using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Ambiente.Usuarios
{
	/// <summary>
	/// Interação lógica para SelecaoFiltroUsuario.xam
	/// </summary>
	public partial class SelecaoFiltroUsuario : Window, INotifyPropertyChanged, IPesquisaComposta
	{
		#region Propriedades
		public TitaniumEntidades Contexto;
		public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SelecaoSucesso;

        /// <summary>
        /// Static, so the value outlives any single window and is seen by all instances.
        /// </summary>
        public static string StatusAtual;

        public string StatusUsuario
        {
            get
            {
                return StatusAtual;
            }
            set
            {
                StatusAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("StatusUsuario"));
            }
        }

	    public Func<object, bool> Filtro
	    {
	        // With "A", a user whose data_desligamento is null or DateTime.MinValue passes. With
	        // "D", only users with any other date pass. "T" passes everyone, and any other status,
	        // null included, passes no one.
	        get { return p =>
                (StatusUsuario == "T") || (StatusUsuario == "A" && ((p as sistema_usuario).data_desligamento == null || (p as sistema_usuario).data_desligamento == DateTime.MinValue)) || (StatusUsuario == "D" && (p as sistema_usuario).data_desligamento != null && (p as sistema_usuario).data_desligamento != DateTime.MinValue);
	        }
	    }

	    #endregion

		public SelecaoFiltroUsuario(TitaniumEntidades contexto)
		{
			// Clears any cursor override set by the caller, so the pointer returns to normal in
			// this window.
			Mouse.OverrideCursor = null;

			DataContext = this;
			Contexto = contexto;

			InitializeComponent();

		    var lstStatus = new List<ItemCaixaCombinacao>
		    {
		        new ItemCaixaCombinacao
		        {
                    chaveCaractere = "T",
                    texto = "TODOS"
		        },
                new ItemCaixaCombinacao
                {
                    chaveCaractere = "A",
                    texto = "ATIVOS"
                },
                new ItemCaixaCombinacao
                {
                    chaveCaractere = "D",
                    texto = "DESLIGADOS"
                }
		    };

		    statusUsuarioComboBox.ItemsSource = lstStatus;

		    statusUsuarioComboBox.SelectedIndex = 0;
		}

		private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				e.Handled = true;
				cancelarButton_OnClick(null, null);
			}
			else if (e.Key == Key.F9)
			{
				confirmarButton_OnClick(null, null);
				e.Handled = true;
			}
		}

		private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
		{
			// Hide does not raise Closing, so the owner's opacity is not restored on this path.
			Hide();
		}

		private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
		{
			// Owner may be unset, so opacity is restored only when there is one.
			if (Owner != null)
			{
				Owner.Opacity = 1.0;
			}
		}

		private void Window_Activated(object sender, EventArgs e)
		{
			// Every activation, including re-showing after Hide, puts focus on the confirm button.
			confirmarButton.Focus();
		}

		private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
		{
		    // Subscribers read Filtro or StatusUsuario here, before the window hides.
		    SelecaoSucesso(null, null);
			Hide();
		}
	}
}
