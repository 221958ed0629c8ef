using RAT4.ViewModels.Settings;

namespace RAT4.Views.SettingsTabs
{
    using System.Windows;
    using System.Windows.Controls;

    using Pr0fileEditorForms;

    using Zalvazo.CustomArgs;
    using Zalvazo.Interfaces;
    using Zalvazo.ProfileEvents;

    /// <summary>
    /// this is the MultiplicationView pertaining to the angle snap
    /// </summary>
    public partial class MultiplicationView : UserControl
    {
        /// <summary>
        /// Defaults to 1. The cast is required because WPF rejects a metadata default whose type
        /// differs from the registered ushort, and a plain int literal would throw at registration.
        /// </summary>
        public static readonly DependencyProperty MultiplicationProperty =
            DependencyProperty.Register("Multiplication", typeof(ushort), typeof(MultiplicationView), new FrameworkPropertyMetadata((ushort)1));

        /// <summary>
        /// AffectsRender makes assigning a new view model trigger a re-render. The default is null,
        /// so readers must allow for no settings being set.
        /// </summary>
        public static readonly DependencyProperty MouseResponseSettingsProperty =
            DependencyProperty.Register("MouseResponseSettings", typeof(MouseResponseItemViewModel), typeof(MultiplicationView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiplicationView"/> class.
        /// </summary>
        public MultiplicationView()
        {
            InitializeComponent();
            // The labels are filled here and again whenever the language changes.
            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            Event_LanguageChanged(null);
        }

        public ushort Multiplication
        {
            get { 
                // This unboxing cast only succeeds if the stored value is a ushort.
                return (ushort)GetValue(MultiplicationProperty); 
            }
            set { 
                SetValue(MultiplicationProperty, value); 
            }
        }

        public MouseResponseItemViewModel MouseResponseSettings
        {
            get { 
                return (MouseResponseItemViewModel)GetValue(MouseResponseSettingsProperty); 
            }
            set { 
                SetValue(MouseResponseSettingsProperty, value); 
            }
        }

        /// <summary>
        /// invoked when the language is changed by the user
        /// to repopulate the text on the screen
        /// </summary>
        /// <param name="argument">unused calback info</param>
        private void Event_LanguageChanged(NoArgs argument)
        {
            // Unlike the DPI label, these two strings do not come from Localize, so they stay the
            // same in every language.
            w_currentLabel.Text = "Current";
            w_multipliedLabel.Text = "Multiplied";
            w_dpiModeLabel.Text = Localize.DpiLevel.ToUpper();
        }
    }
}
