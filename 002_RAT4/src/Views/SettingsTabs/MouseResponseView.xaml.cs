namespace RAT4.Views.SettingsTabs
{
    using System.Windows;
    using System.Windows.Controls;

    using Pr0fileEditorForms;

    using Zalvazo.CustomArgs;
    using Zalvazo.Interfaces;
    using Zalvazo.ProfileEvents;
    using Zalvazo.WPF_ControlLib.Mice;

    /// <summary>
    /// this is the MouseResponseView that controls how responsive the mouse is
    /// </summary>
    public partial class MouseResponseView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MouseResponseView"/> class.
        /// </summary>
        public MouseResponseView()
        {
            InitializeComponent();
            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            // Fills the container labels right away. The DPI controls are also relabelled on
            // Loaded and again in OnApplyTemplate, and repeating the assignments does no harm.
            Event_LanguageChanged(null);

            // the control loads lazily, so hook into the loaded event to update labels
            w_mode1DpiControl.Loaded += Event_LoadedComplete;
            w_mode2DpiControl.Loaded += Event_LoadedComplete;
            w_mode3DpiControl.Loaded += Event_LoadedComplete;
            w_mode4DpiControl.Loaded += Event_LoadedComplete;
        }

        /// <summary>
        /// The Loaded event of any one control relabels all four. This is harmless for controls
        /// that are already labelled, because the labels are only reassigned.
        /// </summary>
        private void Event_LoadedComplete(object sender, RoutedEventArgs e)
        {
            UpdateDpiContrLanguage(w_mode1DpiControl);
            UpdateDpiContrLanguage(w_mode2DpiControl);
            UpdateDpiContrLanguage(w_mode3DpiControl);
            UpdateDpiContrLanguage(w_mode4DpiControl);
        }

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Event_LanguageChanged(null);
        }

        /// <summary>
        /// Updates the language of the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        private static void UpdateDpiContrLanguage(DpiControl control)
        {
            // This label follows the IsLinked state as well as the language, so it must be rebuilt
            // whenever linking changes and not only on a language switch.
            control.IsLinkedLabel = control.IsLinked ? Localize.On.ToUpper() : Localize.Off.ToUpper();
            control.LinkAxisLabel = Localize.LinkAxis.ToUpper();
            control.AxesLabel = Localize.Axes.ToUpper();
            control.AxisLabel = Localize.Axis.ToUpper();
        }

        /// <summary>
        /// called when the language is changed by the user
        /// to repopulate the text on the screen
        /// </summary>
        /// <param name="argument">not used</param>
        private void Event_LanguageChanged(NoArgs argument)
        {
            w_settingsContainer.SettingDescription = Localize.DpiControlDescriptionGeneric;
            w_settingsContainer.ApplyContent = Localize.Apply.ToUpper();
            w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
            // The tab header uses the same upper-casing as the Apply and Undo buttons.
            w_modeSelection.Header = Localize.DpiLevel.ToUpper();
            UpdateDpiContrLanguage(w_mode1DpiControl);
            UpdateDpiContrLanguage(w_mode2DpiControl);
            UpdateDpiContrLanguage(w_mode3DpiControl);
            UpdateDpiContrLanguage(w_mode4DpiControl);
        }

        /// <summary>
        /// Handles the IsLinkedChanged event of the dpi controls.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void Event_LinkCheckboxCheckedChanged(object sender, RoutedEventArgs e)
        {
            // Only the sender's link state changed, but all four controls are rebuilt. The result
            // is the same because each control's label is derived from its own IsLinked.
            UpdateDpiContrLanguage(w_mode1DpiControl);
            UpdateDpiContrLanguage(w_mode2DpiControl);
            UpdateDpiContrLanguage(w_mode3DpiControl);
            UpdateDpiContrLanguage(w_mode4DpiControl);
        }
    }
}
