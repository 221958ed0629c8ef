namespace RAT4.Views.SettingsTabs
{
    using System.Windows.Controls;

    using Pr0fileEditorForms;

    using Zalvazo.CustomArgs;
    using Zalvazo.Interfaces;
    using Zalvazo.ProfileEvents;

    /// <summary>
    /// this is the view for adjusting the lighting LED brightness
    /// </summary>
    public partial class LedPropertiesView : UserControl
    {
        /// <summary>
        /// initializes a new instance of the <see cref="LedPropertiesView"/> class.
        /// </summary>
        public LedPropertiesView()
        {
            InitializeComponent();
            // Keeps the labels in step with later language switches. The handler ignores its
            // argument, so the calls below can pass null.
            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
        }

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Fills the labels on first display, using the language current at that point.
            Event_LanguageChanged(null);
        }

        /// <summary>
        /// updates the text inside the checkbox depending on its state
        /// </summary>
        private void UpdateCheckboxText()
        {
            // IsChecked is a nullable bool, and Value expects the box never to hold the null
            // (indeterminate) state.
            if (w_ledStateCheckBox.IsChecked.Value)
            {
                w_ledStateCheckBox.Content = Localize.On.ToUpper();
            }
            else
            {
                w_ledStateCheckBox.Content = Localize.Off.ToUpper();
            }
        }

        /// <summary>
        /// invoked when the language is changed by the user
        /// to repopulate the text on the screen
        /// </summary>
        /// <param name="argument">unused calback info</param>
        private void Event_LanguageChanged(NoArgs argument)
        {
            w_settingsContainer.ApplyContent = Localize.Apply.ToUpper();
            w_settingsContainer.SettingDescription = Localize.LightingOnOff;
            w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
            // The On/Off text is also language dependent, so it is rebuilt here along with the
            // container labels.
            UpdateCheckboxText();
        }

        /// <summary>
        /// called when the led status checkbox has changed
        /// updates the text in the box
        /// </summary>
        /// <param name="sender">unused info</param>
        /// <param name="e">unused info</param>
        private void Event_CheckboxCheckedChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            UpdateCheckboxText();
        }
    }
}
