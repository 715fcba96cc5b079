/*
 * Plain data holder for an on-screen message: image, title, text, integer key and a bindable
 * collection of buttons.
 */
using System.Windows.Media;
using System.Collections.ObjectModel;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
	public class MensagemTela
	{
		public ImageSource Imagem { get; set; }

		public string Titulo { get; set; }

		public string Texto { get; set; }

		public int Chave { get; set; }

		public ObservableCollection<TitaniumButton> Botoes { get; set; }
	}
}
