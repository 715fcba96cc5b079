/*
 * A panel that stands for one permission entry and is its own binding source. It holds the
 * permission identifier, a position and a short value, and only changes to the value are
 * announced.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Usuarios
{
    /// <summary>
    /// Interação lógica para PermissaoItem.xam
    /// </summary>
    public partial class PermissaoItem : StackPanel, INotifyPropertyChanged
    {
        public string NomePermissao { get; set; }
        public int Posicao { get; set; }
        private short _valor;

        /// <summary>
        /// Each assignment raises Valor on PropertyChanged, even when the new value equals the old
        /// one.
        /// </summary>
        public short Valor
        {
            get { return _valor; }
            set
            {
                _valor = value;
                OnPropertyChanged("Valor");
            }
        }

        public PermissaoItem(string permissaoAtual, int posicao, short valor = 0)
        {
            InitializeComponent();
            NomePermissao = permissaoAtual;
            Posicao = posicao;
            Valor = valor;
            // Bindings in the markup resolve against this panel's own properties.
            this.DataContext = this;
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
