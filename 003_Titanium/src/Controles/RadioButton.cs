/*
 * A WPF radio button used as a form control that always reports itself valid, restyles itself when
 * focus changes, and moves focus with Enter, Up and Down. The constructor wires the key and focus
 * handlers. On Loaded it turns an indeterminate IsChecked into false and swaps any IsChecked
 * binding for an equivalent one. defineEditavel sets IsEnabled and a matching background, and the
 * focus handlers leave that background alone while the button is disabled and unchecked.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
	public class RadioButton : System.Windows.Controls.RadioButton, IControleValrazo
	{
		// No rule of its own: it never refuses the form.
		private bool isValid = true;
		private string mensagemErro;
		private string nomeCampo;
		public bool IsValid
		{
			get { return isValid; }
			set { isValid = value; }
		}

		public string InvalidMessage
		{
			get { return "O valor digitado não é válido."; }
		}

		public string MensagemErro
		{
			get { return mensagemErro; }
			set { mensagemErro = value; }
		}
		public string NomeCampo
		{
			get { return nomeCampo; }
			set { nomeCampo = value; }
		}
		public bool SobrescreveTabulacao { get; set; }

		public RadioButton()
		{
			FlowDirection = System.Windows.FlowDirection.LeftToRight;
			PreviewKeyDown += new KeyEventHandler(efetuaTabulacao);
			Margin = new Thickness(3);
			GotFocus += new RoutedEventHandler(RadioButton_GotFocus);
			LostFocus += new RoutedEventHandler(RadioButton_LostFocus);

			VerticalAlignment = System.Windows.VerticalAlignment.Center;

            FontSize = 13;
            RenderSize = new System.Windows.Size(35, 35);

			BorderThickness = new Thickness(1);
			BorderBrush = Brushes.DarkBlue;
			Foreground = Brushes.Black;
			IsChecked = false;

			// Runs once the control is in the tree and a binding from markup is in place; a null
			// IsChecked is set to false before any rebinding.
			Loaded += (sender, args) =>
			{
				if (!IsChecked.HasValue) this.SetValue(IsCheckedProperty, false);

				var be = GetBindingExpression(IsCheckedProperty);
				if (be == null)
					return;
				// This rebinds IsChecked using the original path, so TargetUpdated fires and
				// a null pushed from the source becomes false. The converter, mode and explicit
				// source of the original binding are carried over.
				var binding = new Binding();
				var original = be.ParentBinding;
				// Only one source kind is copied, checked in the order Source, ElementName,
				// RelativeSource; with none of them set, the new binding resolves against the
				// DataContext as the original did.
				if (original.Source != null) binding.Source = original.Source;
				else if (original.ElementName != null) binding.ElementName = original.ElementName;
				else if (original.RelativeSource != null) binding.RelativeSource = original.RelativeSource;
				binding.Converter = original.Converter;
				binding.ConverterParameter = original.ConverterParameter;
				binding.ConverterCulture = original.ConverterCulture;
				binding.Mode = original.Mode;
				binding.UpdateSourceTrigger = original.UpdateSourceTrigger;

				binding.NotifyOnSourceUpdated = true;
				binding.NotifyOnTargetUpdated = true;
				binding.Path = be.ParentBinding.Path;
				// A source value such as a null bool? leaves IsChecked null after the transfer and
				// is reset here; true and false pass through untouched.
				TargetUpdated += delegate(object o1, DataTransferEventArgs e)
				{
					if (!IsChecked.HasValue)
						this.SetValue(IsCheckedProperty, false);
				};
				SetBinding(IsCheckedProperty, binding);
			};
		}

		private void RadioButton_LostFocus(object sender, RoutedEventArgs e)
		{
			BorderThickness = new Thickness(1);
			BorderBrush = Brushes.Gray;

			// A disabled, unchecked button keeps the Transparent background that defineEditavel
			// gave it; every other case goes back to white.
			if (IsEnabled || IsChecked.GetValueOrDefault())
			    Background = Brushes.White;
		}

		private void RadioButton_GotFocus(object sender, RoutedEventArgs e)
		{
			BorderThickness = new Thickness(3);
			BorderBrush = new BrushConverter().ConvertFromString("#856BEF6B") as Brush;

			if (IsEnabled || IsChecked.GetValueOrDefault())
				Background = new BrushConverter().ConvertFromString("#856BEF6B") as Brush;
		}

		/// <summary>
		/// Disabled means a transparent background and enabled means white; the focus handlers test
		/// IsEnabled so they don't repaint a disabled, unchecked button.
		/// </summary>
		public void defineEditavel(bool isEditavel)
		{
			this.IsEnabled = isEditavel;
			if (!IsEnabled)
				Background = Brushes.Transparent;
			else
				Background = Brushes.White;
		}

		public bool getValid()
		{
			return isValid;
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
			// When SobrescreveTabulacao is set, Enter falls through every branch unhandled and
			// reaches the button itself.
			if (e.Key == Key.Return && !SobrescreveTabulacao)
			{
				e.Handled = true;
				elemento.MoveFocus(new System.Windows.Input.TraversalRequest(FocusNavigationDirection.Next));
			}
			else if (e.Key == Key.Up)
			{
				e.Handled = true;
				elemento.MoveFocus(new System.Windows.Input.TraversalRequest(FocusNavigationDirection.Previous));

				// Up also raises the shared Principal.TeclaUpPressionada flag, which this class
				// never clears.
				Principal.TeclaUpPressionada = true;

				e.Handled = true;
			}
			else if (e.Key == Key.Down)
			{
				e.Handled = true;
				elemento.MoveFocus(new System.Windows.Input.TraversalRequest(FocusNavigationDirection.Next));
				e.Handled = true;
			}
		
		}
	}
}
