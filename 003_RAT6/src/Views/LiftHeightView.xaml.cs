/*
 * Shows the lift-off height setting and moves an image upward as the slider moves. Localized texts
 * are set in the constructor and on every language change.
 */
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.CustomArgs;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for LiftHeightView.xaml
    /// </summary>
    public partial class LiftHeightView
    {
        /// <summary>
        /// Bottom margin per slider unit; for example, a slider value of 0.5 gives a bottom margin
        /// of 15 and lifts the image by that much.
        /// </summary>
        private const double LIFT_MULTIPLIER = 30;
        public LiftHeightView()
        {
            InitializeComponent();
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            
            ApplyLocalization();
        }

        private void ApplyLocalization()
        {
            w_container.ApplyContent = Localize.Apply.ToUpper();
            // The format receives the fixed numbers 0.3, 0.6 and 0.6 as its arguments 0, 1 and 2.
            w_container.SettingDescription = string.Format(Localize.LiftOffHeightDescription, 0.3, 0.6, 0.6);
            w_container.ResetContent = Localize.Undo.ToUpper();
        }

        private void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }

        private void Event_Slider_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider can raise this event while the XAML is still loading, before both fields
            // are assigned, so the handler does nothing until they exist.
            if (w_slider == null || w_liftImage == null)
            {
                return;
            }
            
            Thickness thick = new Thickness(0, 0, 0, w_slider.Value * LIFT_MULTIPLIER);

            w_liftImage.Margin = thick;
        }
    }
}
