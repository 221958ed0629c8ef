namespace RAT4.Views.SettingsTabs
{
    using System.Windows.Controls;

    using Pr0fileEditorForms;

    using Zalvazo.CustomArgs;
    using Zalvazo.Interfaces;
    using Zalvazo.ProfileEvents;

    /// <summary>
    /// this is the PrecisionAimView pertaining to the mouse precision aim e.g. sensitivity
    /// </summary>
    public partial class PrecisionAimView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrecisionAimView"/> class.
        /// </summary>
        public PrecisionAimView()
        {
            InitializeComponent();
            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
        }

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The constructor only registers the handler, so the text first appears here.
            Event_LanguageChanged(null);
        }

        /// <summary>
        /// invoked when the language is changed by the user
        /// to repopulate the text on the screen
        /// </summary>
        /// <param name="argument">unused calback info</param>
        private void Event_LanguageChanged(NoArgs argument)
        {
            w_settingsContainer.SettingDescription = Localize.PrecisionAimDescription;
            w_settingsContainer.ApplyContent = Localize.Apply.ToUpper();
            w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
            // Min and Max keep their localized case, while the button captions are upper-cased.
            w_maxLabel.Text = Localize.Max;
            w_minLabel.Text = Localize.Min;
        }
    }
}
