/*
 * Shows the poll-rate setting. Its description and upper-case undo text are set in the constructor
 * and set again each time the language changes, through the shared ApplyLocalization method.
 */
using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.CustomArgs;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for PollRateView.xaml
    /// </summary>
    public partial class PollRateView
    {
        public PollRateView()
        {
            InitializeComponent();
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            ApplyLocalization();
        }

        private void ApplyLocalization()
        {
            w_settingsContainer.SettingDescription = Localize.PollRateDescription;
            w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
        }

        private void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }
    }
}
