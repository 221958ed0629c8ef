namespace RAT4.Views.SettingsTabs
{
    using System.Windows.Controls;

    using Pr0fileEditorForms;

    using Zalvazo.CustomArgs;
    using Zalvazo.Interfaces;
    using Zalvazo.ProfileEvents;

    /// <summary>
    /// this is the PollRateView for adjusting the mouse polling rate
    /// </summary>
    public partial class PollRateView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PollRateView"/> class.
        /// </summary>
        public PollRateView()
        {
            InitializeComponent();
            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChecked);
            // Labels are filled in the constructor and again in OnApplyTemplate. Both write the
            // same values, so the repeat is harmless.
            Event_LanguageChecked(null);
        }

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Runs after the template exists, which ensures the container shows the current
            // language.
            Event_LanguageChecked(null);
        }

        /// <summary>
        /// Called when the language is changed
        /// </summary>
        /// <param name="argument">unsued param</param>
        private void Event_LanguageChecked(NoArgs argument)
        {
            w_settingsContainer.SettingDescription = Localize.PollRateDescription;
            w_settingsContainer.ApplyContent = Localize.Apply.ToUpper();
            w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
        }
    }
}
