/*
 * Sets the upper-case localized captions of a settings panel's buttons and headers, once at
 * construction and again each time the shared language-changed event fires.
 */
using System;
using System.Windows.Controls;
using Zalvazo.Branding.Mainstream.Components.SettingsTabControl;
using Zalvazo.CustomArgs;
using Zalvazo.Interfaces;
using Zalvazo.ProfileEvents;
using Pr0fileEditorForms;
using System.Windows.Threading;

namespace RAT6.Views
{
   /// <summary>
   /// Interaction logic for CommonSettingsView.xaml
   /// </summary>
    public partial class CommonSettingsView : UserControl
    {
        public CommonSettingsView()
        {
            InitializeComponent();

            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            // Called directly with null so the captions are filled in at construction; the handler
            // never reads its argument, so null is harmless.
            Event_LanguageChanged(null);
        }

        private void Event_LanguageChanged(NoArgs argument)
        {
            w_resetFactory.Content = Localize.ResetToFactoryDefaults.ToUpper();
            w_windowsSettings.Content = Localize.WindowsMouseSettings.ToUpper();
            w_applyAll.Content = Localize.ApplyAll.ToUpper();
            w_liftHeight.Header = Localize.LiftOffHeight.ToUpper();
            w_ledBrightness.Header = Localize.IndicatorBrightness.ToUpper();
        }
    }
}
