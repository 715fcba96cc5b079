using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
	/// <summary>
	/// Enter and the arrow keys move focus, as in RadioButton. Texto binds the check to an "S"/"N"
	/// column.
	/// </summary>
	public class CheckBox : System.Windows.Controls.CheckBox, IControleValrazo
	{
		public static readonly DependencyProperty TextoProperty = DependencyProperty.Register("Texto", typeof(string), typeof(CheckBox),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
				(o, e) => ((CheckBox)o).IsChecked = (string)e.NewValue == "S"));

		public string Texto
		{
			get { return (string)GetValue(TextoProperty); }
			set { SetValue(TextoProperty, value); }
		}

		public string MensagemErro { get; set; }
		public string NomeCampo { get; set; }
		public bool SobrescreveTabulacao { get; set; }

		public CheckBox()
		{
			FlowDirection = FlowDirection.LeftToRight;
			PreviewKeyDown += efetuaTabulacao;
			Margin = new Thickness(3);
			VerticalAlignment = VerticalAlignment.Center;
			FontSize = 13;
			BorderThickness = new Thickness(1);
			BorderBrush = Brushes.DarkBlue;
			Foreground = Brushes.Black;

			GotFocus += (sender, e) =>
			{
				BorderThickness = new Thickness(3);
				BorderBrush = new BrushConverter().ConvertFromString("#856BEF6B") as Brush;
			};
			LostFocus += (sender, e) =>
			{
				BorderThickness = new Thickness(1);
				BorderBrush = Brushes.Gray;
			};
			Checked += (sender, e) => Texto = "S";
			Unchecked += (sender, e) => Texto = "N";
		}

		public void defineEditavel(bool isEditavel)
		{
			IsEnabled = isEditavel;
			Background = isEditavel ? Brushes.White : Brushes.Transparent;
		}

		public bool getValid()
		{
			return true;
		}

		public void ModificaBordas(object sender, RoutedEventArgs e)
		{
		}

		public String getMensagemErro()
		{
			return MensagemErro;
		}

		void efetuaTabulacao(object sender, KeyEventArgs e)
		{
			UIElement elemento = e.OriginalSource as UIElement;
			if (e.Key == Key.Return && !SobrescreveTabulacao || e.Key == Key.Down)
			{
				e.Handled = true;
				elemento.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}
			else if (e.Key == Key.Up)
			{
				e.Handled = true;
				elemento.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
				// Records that Up moved focus backwards.
				Principal.TeclaUpPressionada = true;
			}
		}
	}
}
