/*
 * Builds WPF Style objects for filter labels, data-grid cells and data-grid column headers. Each
 * getter creates a new Style, and for headers a new brush, on every read, so no two callers share
 * an instance. The cell styles set the text alignment and add a trigger that changes the look of a
 * selected cell. The header styles set a white foreground, side borders, padding and a vertical
 * two-color gradient background.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Titanium.Utilitarios {
	public class Estilos {
		/// <summary>
		/// The font size is written as 14.0 because the property is a double, and WPF rejects a
		/// Setter whose value does not match the property type. The margin of 20 applies only on
		/// the left.
		/// </summary>
		public static Style EstiloLabelFiltro
		{
			get
			{
				return new Style()
				{
					Setters = {
						new Setter(Label.FontSizeProperty, 14.0),
						new Setter(Label.FontWeightProperty, FontWeights.Bold),
						new Setter(Label.MarginProperty, new Thickness(20, 0, 0, 0))
					}
				};
			}
		}

		/// <summary>
		/// Sets only a background, with no selection trigger, unlike the alignment styles below.
		/// </summary>
		public static Style EstiloColunaFundoVerde
		{
			get
			{
				return new Style()
				{
					Setters = {
						new Setter(TextBlock.BackgroundProperty, Brushes.GreenYellow)
					}
				};
			}
		}

		/// <summary>
		/// Thickness(0,0,1,0) leaves a 1-unit gap on the right edge only.
		/// </summary>
		public static Style EstiloColunaAlinhadaDireita
		{
			get
			{
				Style style = new Style()
				{
					Setters = {
						new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Right),
						new Setter(TextBlock.MarginProperty, new Thickness(0,0,1,0))
					}
				};

				// The trigger's setters override the base setters only while IsSelected is true.
				// The cell returns to its base look when it is deselected.
				Trigger trigger = new Trigger();
				trigger.Property = DataGridCell.IsSelectedProperty;
				trigger.Value = true;

				trigger.Setters.Add(new Setter(TextBlock.BackgroundProperty, Brushes.Black));
				trigger.Setters.Add(new Setter(TextBlock.ForegroundProperty, Brushes.Yellow));
				trigger.Setters.Add(new Setter(TextBlock.FontWeightProperty, FontWeights.Normal));
				// Control.BorderBrushProperty is targeted rather than a TextBlock property. The
				// transparent brush hides the cell border while the cell is selected.
				trigger.Setters.Add(new Setter(Control.BorderBrushProperty, Brushes.Transparent));

				style.Triggers.Add(trigger);

				return style;
			}
		}

		/// <summary>
		/// Same selection trigger as the right-aligned style; only the alignment differs.
		/// </summary>
		public static Style EstiloColunaAlinhadaCentro
		{
			get
			{
				Style style = new Style()
				{
					Setters = {
						new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Center),
						new Setter(TextBlock.MarginProperty, new Thickness(0,0,1,0))
					}
				};

				Trigger trigger = new Trigger();
				trigger.Property = DataGridCell.IsSelectedProperty;
				trigger.Value = true;

				trigger.Setters.Add(new Setter(TextBlock.BackgroundProperty, Brushes.Black));
				trigger.Setters.Add(new Setter(TextBlock.ForegroundProperty, Brushes.Yellow));
				trigger.Setters.Add(new Setter(TextBlock.FontWeightProperty, FontWeights.Normal));
				trigger.Setters.Add(new Setter(Control.BorderBrushProperty, Brushes.Transparent));

				style.Triggers.Add(trigger);

				return style;
			}
		}

		/// <summary>
		/// Same selection trigger as the right-aligned style; only the alignment differs.
		/// </summary>
		public static Style EstiloColunaAlinhadaEsquerda
		{
			get
			{
				Style style = new Style()
				{
					Setters = {
						new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Left),
						new Setter(TextBlock.MarginProperty, new Thickness(0,0,1,0))
					}
				};

				Trigger trigger = new Trigger();
				trigger.Property = DataGridCell.IsSelectedProperty;
				trigger.Value = true;

				trigger.Setters.Add(new Setter(TextBlock.BackgroundProperty, Brushes.Black));
				trigger.Setters.Add(new Setter(TextBlock.ForegroundProperty, Brushes.Yellow));
				trigger.Setters.Add(new Setter(TextBlock.FontWeightProperty, FontWeights.Normal));
				trigger.Setters.Add(new Setter(Control.BorderBrushProperty, Brushes.Transparent));

				style.Triggers.Add(trigger);

				return style;
			}
		}

		/// <summary>
		/// Unlike the centered and right-aligned headers, this style sets no
		/// HorizontalContentAlignment, so the header keeps its default alignment.
		/// </summary>
		public static Style EstiloCabecalhoAlinhadoEsquerda
		{
			get
			{
				Style style = new Style()
				{
					Setters = {
						new Setter(Button.ForegroundProperty, Brushes.White),
						new Setter(Button.BorderThicknessProperty, new Thickness(1,0,1,0)),
						new Setter(Button.PaddingProperty, new Thickness(5,0,2,0))
					}
				};

				// StartPoint (0.5,0) to EndPoint (0.5,1), in relative coordinates, runs the
				// gradient straight down. The stop at offset 0 is at the top and the stop at
				// offset 1 is at the bottom.
				LinearGradientBrush brush = new LinearGradientBrush();
				brush.StartPoint = new Point(0.5, 0);
				brush.EndPoint = new Point(0.5, 1);
				brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#538309"), 0));
				brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#72933F"), 1));
				style.Setters.Add(new Setter(Button.BackgroundProperty, brush));
				return style;
			}
		}

		public static Style EstiloCabecalhoAlinhadoCentro
		{
			get
			{
				Style style = new Style()
				{
					Setters = {
						new Setter(Button.HorizontalContentAlignmentProperty, HorizontalAlignment.Center),
						new Setter(Button.ForegroundProperty, Brushes.White),
						new Setter(Button.BorderThicknessProperty, new Thickness(1,0,1,0)),
						new Setter(Button.PaddingProperty, new Thickness(5,0,2,0))
					}
				};

				LinearGradientBrush brush = new LinearGradientBrush();
				brush.StartPoint = new Point(0.5, 0);
				brush.EndPoint = new Point(0.5, 1);
				brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#538309"), 0));
				brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#72933F"), 1));
				style.Setters.Add(new Setter(Button.BackgroundProperty, brush));
				return style;
			}
		}

		public static Style EstiloCabecalhoAlinhadoDireita
		{
			get
			{
				Style style = new Style()
				{
					Setters = {
						new Setter(Button.HorizontalContentAlignmentProperty, HorizontalAlignment.Right),
						new Setter(Button.ForegroundProperty, Brushes.White),
						new Setter(Button.BorderThicknessProperty, new Thickness(1,0,1,0)),
						new Setter(Button.PaddingProperty, new Thickness(5,0,2,0))
					}
				};

				LinearGradientBrush brush = new LinearGradientBrush();
				brush.StartPoint = new Point(0.5, 0);
				brush.EndPoint = new Point(0.5, 1);
				brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#538309"), 0));
				brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#72933F"), 1));
				style.Setters.Add(new Setter(Button.BackgroundProperty, brush));
				return style;
			}
		}
	}
}
