/*
 * Shows the LED brightness setting and colours a rectangle to mark the currently selected profile.
 * The constructor subscribes to language changes and to two Rat6Interface events, then colours the
 * rectangle once. Both Rat6Interface events go to the same handler, which recolours on the UI
 * thread through the Dispatcher. Localized texts are set when the template is applied and again
 * whenever the language changes.
 */
using System.Windows;
using System.Windows.Media;
using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.CustomArgs;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for LedBrightnessView.xaml
    /// </summary>
    public partial class LedBrightnessView
    {
        public LedBrightnessView()
        {
            InitializeComponent();
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);

            Rat6Interface.Instance.SelectedProfileChanged += Event_SelectedProfileChanged;
            Rat6Interface.Instance.ProfileDeviceUpdated += Event_SelectedProfileChanged;

            SwitchProfileColour();
        }

        /// <summary>
        /// Maps the selected profile index to a fill: 0 black, 1 red, 2 blue, 3 magenta, and any
        /// other index black. With no profile device the fill is red whatever the index, so a red
        /// rectangle alone can't tell profile 1 from a missing device.
        /// </summary>
        private void SwitchProfileColour()
        {
            if (Rat6Interface.Instance.ProfileDevice == null)
            {
                w_modeRectangle.Fill = new SolidColorBrush(Colors.Red);
                return;
            }

            switch (Rat6Interface.Instance.SelectedProfile)
            {
                case 0:
                    w_modeRectangle.Fill = new SolidColorBrush(Colors.Black);
                    return;
                case 1:
                    w_modeRectangle.Fill = new SolidColorBrush(Colors.Red);
                    return;
                case 2:
                    w_modeRectangle.Fill = new SolidColorBrush(Colors.Blue);
                    return;
                case 3:
                    w_modeRectangle.Fill = new SolidColorBrush(Colors.Magenta);
                    return;
                default:
                    w_modeRectangle.Fill = new SolidColorBrush(Colors.Black);
                    return;
            }
        }

        /// <summary>
        /// Serves both SelectedProfileChanged and ProfileDeviceUpdated. Dispatcher.Invoke runs the
        /// recolour on this view's UI thread, whichever thread raised the event, and blocks the
        /// caller until it finishes.
        /// </summary>
        private void Event_SelectedProfileChanged(object sender, System.EventArgs e)
        {
            Dispatcher.Invoke(SwitchProfileColour);
        }

        /// <summary>
        /// The constructor doesn't localize this view, so the texts are first set here and later
        /// reset by the language-change handler.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyLocalization();
        }

        private void ApplyLocalization()
        {
            w_container.SettingDescription = Localize.IndicatorBrightnessDescription;
            w_dpiLabel.Text = Localize.DpiLevel;
            w_modeLabel.Text = Localize.Profile;
            w_container.ApplyContent = Localize.Apply.ToUpper();
            w_container.ResetContent = Localize.Undo.ToUpper();

        }

        private void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();            
        }
    }
}
