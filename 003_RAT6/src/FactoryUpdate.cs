using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using Microsoft.Win32;

namespace RAT6
{
    /// <summary>
    /// Interaction logic for FactoryUpdate.xaml
    /// </summary>
    public partial class FactoryUpdate : UserControl
    {
		/// <summary>
		/// Constructor
		/// </summary>
		public FactoryUpdate()
		{
			// Builds the buttons from FactoryUpdate.xaml and attaches their Click handlers;
			// without it neither handler below is ever reached.
			InitializeComponent();
        }


        //==================================================
        // Event_ResetMouse
        //
        // Sets Mouse back to factory settings
        //
        //==================================================

        private void Event_ResetMouse( object sender, RoutedEventArgs e )
        {
            // Runs on the UI thread on every click, with no confirmation step.
            Rat6Interface.Instance.ResetToFactoryDefaults();
         }

        //==================================================
        // Event_SnowWhite
        //
        // Sets Mouse to snow white
        //
        //==================================================

        private void Event_SnowWhite(object sender, RoutedEventArgs e)
        {
            // The 5000 is the snow white duration in milliseconds, so five seconds.
            Rat6Interface.Instance.SetSnowWhite(5000);
        }
	}


}
