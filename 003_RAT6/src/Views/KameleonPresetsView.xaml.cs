using System.Windows;
using System.Windows.Controls;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for KameleonPresetsView.xaml
    /// </summary>
    public partial class KameleonPresetsView : UserControl
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public KameleonPresetsView()
        {
            // setup controls
            InitializeComponent();
        }
    }
}
