#region Using Directives

using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

#endregion

namespace RAT6.Views
{
    /// <summary>
    /// Contains the view for editing the colour of the Led.
    /// </summary>
    public partial class ColourEditorView : UserControl
    {
        public ColourEditorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Turns the colour off on the Led.
        /// </summary>
        /// <param name="sender">Sender as Object</param>
        /// <param name="e">Event arguments as RoutedEventArgs</param>
        private void Event_LedOff( object sender, RoutedEventArgs e )
        {
            w_redTextBox.Text = 0.ToString();
            w_blueTextBox.Text = 0.ToString();
            w_greenTextBox.Text = 0.ToString();
        }

        /// <summary>
        /// Picks an appropriate Led colour.
        /// </summary>
        /// <param name="sender">Sender as Object (Light)</param>
        /// <param name="e">Event arguments as RoutedEventArgs</param>
        private void Event_LedPicker( object sender, RoutedEventArgs e )
        {
            Button light = sender as Button;
            // Only a Button with a solid-colour background is used; anything else leaves the three
            // boxes unchanged.
            if( light == null )
            {
                return;
            }

            SolidColorBrush brush = light.Background as SolidColorBrush;
            if( brush == null )
            {
                return;
            }

            w_redTextBox.Text = brush.Color.R.ToString();
            w_blueTextBox.Text = brush.Color.B.ToString();
            w_greenTextBox.Text = brush.Color.G.ToString();
        }
    }
}
