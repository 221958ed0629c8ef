/*
 * Hosts the profile-settings tabs and action buttons and labels them in upper case from Localize.
 * The labels are first set when the template is applied, not in the constructor, and are refreshed
 * on every language change.
 */
using System.Windows;
using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.CustomArgs;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for ProfileSettingsView.xaml
    /// </summary>
    public partial class ProfileSettingsView
    {
        public ProfileSettingsView()
        {
            InitializeComponent();
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
        }

        /// <summary>
        /// Until WPF applies the template, the tab headers and buttons show whatever text the XAML
        /// gives them, because the constructor only registers for language changes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyLocalization();
        }

        private void ApplyLocalization()
        {
            w_dpiTab.Header = Localize.MouseResponseDpi.ToUpper();
            w_dpiSwitchTab.Header = Localize.DpiSwitch.ToUpper();
            w_dpiMultiplyTab.Header = Localize.DpiMultiplier.ToUpper();
            w_pollRateTab.Header = Localize.PollRate.ToUpper();
            w_angleSnap.Header = Localize.AngleSnap.ToUpper();
            w_precisionAim.Header = Localize.PrecisionAim.ToUpper();
            w_apply.Content = Localize.Apply.ToUpper();
            w_resetProfile.Content = Localize.Reset.ToUpper();
            w_factoryDefaults.Content = Localize.ResetToFactoryDefaults.ToUpper();
        }

        private void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            throw new System.NotSupportedException();
        }
    }
}
