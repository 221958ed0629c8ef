using System;
using System.Windows;
using System.Windows.Controls;
using Zalvazo.CustomArgs;
using Zalvazo.Interfaces;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for the Precision Aim view
    /// </summary>
    public partial class PrecisionAimView : UserControl
    {
        public PrecisionAimView()
        {
            InitializeComponent();
            // Labels are set in code, not bound, so any new label must also be added to
            // ApplyLocalization to follow language changes.
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(new Handler<NoArgs>(Event_LanguageChanged));
            ApplyLocalization();
        }

        /// <summary>
        /// Used to apply localization once the control is up and running.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyLocalization();
        }

        /// <summary>
        /// Applies localization to the visual elements.
        /// </summary>
        private void ApplyLocalization()
        {
            w_container.SettingDescription = Pr0fileEditorForms.Localize.FeatureMappingPrecisionAim;
            w_butttonSelection.ApplyLocalizationStrings();

            // ToUpper uses the current culture's casing rules.
            w_container.ResetContent = Pr0fileEditorForms.Localize.Undo.ToUpper();
            w_dpiControl.AxesLabel = Pr0fileEditorForms.Localize.Axes.ToUpper();
            w_dpiControl.AxisLabel = Pr0fileEditorForms.Localize.Axis.ToUpper();
            w_dpiControl.LinkAxisLabel = Pr0fileEditorForms.Localize.LinkAxis.ToUpper();
            // This label depends on both the language and the link state. Event_IsLinkedChanged
            // repeats the same expression, so keep the two in step.
            w_dpiControl.IsLinkedLabel = w_dpiControl.IsLinked ? Pr0fileEditorForms.Localize.On.ToUpper() : Pr0fileEditorForms.Localize.Off.ToUpper();
        }

        /// <summary>
        /// Update text when the language is changed
        /// </summary>
        /// <param name="argument"></param>
        private void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }

        /// <summary>
        /// Update the image when the button binding has been changed.
        /// </summary>
        private void Event_ButtonSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection can change while InitializeComponent is still building the tree, before
            // these named fields are assigned, so the image is only updated once both exist.
            if (w_butttonSelection != null && w_precisionButtonImage != null)
            {
                w_butttonSelection.SetImage(w_precisionButtonImage);
            }
        }

        /// <summary>
        /// Update the localized text when the 'isLinked' property has changed.
        /// </summary>
        private void Event_IsLinkedChanged(object sender, RoutedEventArgs e)
        {
            w_dpiControl.IsLinkedLabel = w_dpiControl.IsLinked ? Pr0fileEditorForms.Localize.On.ToUpper() : Pr0fileEditorForms.Localize.Off.ToUpper();
        }
    }
}
