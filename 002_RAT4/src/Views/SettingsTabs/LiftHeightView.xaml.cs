using System.Windows;

namespace RAT4.Views.SettingsTabs
{
    using System.Windows.Controls;

    using Pr0fileEditorForms;

    using Zalvazo.CustomArgs;
    using Zalvazo.Interfaces;
    using Zalvazo.ProfileEvents;

    /// <summary>
    /// this is the view for adjusting the lift height
    /// </summary>
    public partial class LiftHeightView : UserControl
    {
        /// <summary>
        /// Pixels of bottom margin per slider unit.
        /// </summary>
        private const ushort LIFT_MULTIPLIER = 30;

        /// <summary>
        /// initializes a new instance of the <see cref="LiftHeightView"/> class.
        /// </summary>
        public LiftHeightView()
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
            // Labels are first filled here, since the constructor only registers for later
            // language changes.
            Event_LanguageChanged(null);
        }

        /// <summary>
        /// invoked when the language is changed by the user
        /// to repopulate the text on the screen
        /// </summary>
        /// <param name="argument">unused calback info</param>
        private void Event_LanguageChanged(NoArgs argument)
        {
            w_settingsContainer.ApplyContent = Localize.Apply.ToUpper();
            w_settingsContainer.SettingDescription = Localize.LiftHeight_PMW3310_Description;
            w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
            w_calibratedRad.Content = Localize.Calibrated.ToUpper();
            w_dynamicRad.Content = Localize.Dynamic.ToUpper();
        }

        /// <summary>
        /// Called when [slider value changed].
        /// </summary>
        /// <param name="sender">    The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedPropertyChangedEventArgs{T}" /> instance containing the event data.</param>
        private void Slider_OnValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // The image moves with the slider through its bottom margin. For example, a slider
            // value of 2 gives a bottom margin of 60 and 1.5 gives 45. The product is a double, so
            // fractional slider values carry through.
            Thickness curMargin = new Thickness(0, 0, 0, w_slider.Value * LIFT_MULTIPLIER);
            w_liftImage.Margin = curMargin;
        }
    }
}
