/*
 * Control that sets itself as its own DataContext, so its XAML can bind to IdentificacaoMesa and
 * CorFundo. The auto-property setters do not raise PropertyChanged, so bindings do not see values
 * changed later.
 */
namespace Titanium.Controles
{
    using System.ComponentModel;
    using System.Windows.Media;

    public partial class GourmetButton : INotifyPropertyChanged
    {
        #region Constructor

        public GourmetButton()
        {
            InitializeComponent();
            DataContext = this;
        }

        #endregion

        #region Properties

        public string IdentificacaoMesa { get; set; }
        public SolidColorBrush CorFundo { get; set; }

        #endregion

        #region Event Handlers

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
