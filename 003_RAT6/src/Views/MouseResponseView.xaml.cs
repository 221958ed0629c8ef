/*
 * Shows the DPI setting through four DpiControl instances, one for each DPI level, and keeps their
 * labels in the current language. Localization runs in the constructor, again when the template is
 * applied, and on every language change. The On/Off link label is also refreshed whenever a
 * control's linked state changes, because that text depends on the state.
 */
using System.Windows;

using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.CustomArgs;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for MouseResponseView.xaml
    /// </summary>
    public partial class MouseResponseView
    {
        public MouseResponseView()
        {
            InitializeComponent();
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            ApplyLocalization();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyLocalization();
        }     

        private void ApplyLocalization()
        {
            w_container.SettingDescription = Localize.DpiControlDescription;
            w_container.ResetContent = Localize.Undo.ToUpper();
            w_dpiTabs.Header = Localize.DpiLevel.ToUpper();

            
            DpiControlLocalization(w_dpiControlMode1);
            DpiControlLocalization(w_dpiControlMode2);
            DpiControlLocalization(w_dpiControlMode3);
            DpiControlLocalization(w_dpiControlMode4);

        }

        

        /// <summary>
        /// Sets one control's labels in upper case. The link label reads On or Off from the
        /// control's current IsLinked value, so it goes stale unless this is called again after the
        /// link is toggled.
        /// </summary>
        private void DpiControlLocalization(Zalvazo.WPF_ControlLib.Mice.DpiControl control)
        {
            control.AxesLabel = Localize.Axes.ToUpper();
            control.AxisLabel = Localize.Axis.ToUpper();
            control.LinkAxisLabel = Localize.LinkAxis.ToUpper();
            control.IsLinkedLabel = control.IsLinked ? Localize.On.ToUpper() : Localize.Off.ToUpper();
        }

        private void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }

        /// <summary>
        /// Refreshes all four controls rather than only the sender, so the label is correct
        /// whichever control was toggled.
        /// </summary>
        private void Event_LinkedItemChanged(object sender, RoutedEventArgs e)
        {
            DpiControlLocalization(w_dpiControlMode1);
            DpiControlLocalization(w_dpiControlMode2);
            DpiControlLocalization(w_dpiControlMode3);
            DpiControlLocalization(w_dpiControlMode4);
        }        
    }
}
