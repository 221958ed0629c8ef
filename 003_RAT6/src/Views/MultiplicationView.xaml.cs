/*
 * Displays current and multiplied DPI values for four DPI levels. Each level and the multiplier
 * are WPF dependency properties, so XAML can bind to them. The constructor registers for language
 * changes and calls the handler once with null to set the initial labels.
 */
using System.Windows;
using System.Windows.Controls;
using Zalvazo;
using Pr0fileEditorForms;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.CustomArgs;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for MultiplicationView.xaml
    /// </summary>
    public partial class MultiplicationView
    {
        public MultiplicationView()
        {
            InitializeComponent();          
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            // Passing null is harmless because the handler never reads its argument.
            Event_LanguageChanged(null);
            
        }



        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. WPF bindings and styles set the
        /// dependency property directly and bypass them, so logic added to a setter would not run
        /// for those updates.
        /// </summary>
        public ObservableDpiValue ModeOneDpiValue
        {
            get { return (ObservableDpiValue)GetValue(ModeOneDpiValueProperty); }
            set
            {
                SetValue(ModeOneDpiValueProperty, value);
            }
        }

        public ObservableDpiValue ModeTwoValue
        {
            get { return (ObservableDpiValue)GetValue(ModeTwoValueProperty); }
            set
            {
                SetValue(ModeTwoValueProperty, value);
            }
        }

        public ObservableDpiValue ModeThreeValue
        {
            get { return (ObservableDpiValue)GetValue(ModeThreeValueProperty); }
            set
            {
                SetValue(ModeThreeValueProperty, value);
            }
        }

        public ObservableDpiValue ModeFourValue
        {
            get { return (ObservableDpiValue)GetValue(ModeFourValueProperty); }
            set
            {
                SetValue(ModeFourValueProperty, value);
            }
        }

        /// <summary>
        /// The multiplier factor, 1 by default. The getter's cast relies on the property being
        /// registered as ushort.
        /// </summary>
        public ushort Multiplication
        {
            get { return (ushort) GetValue(MultiplicationProperty); }
            set
            {
                SetValue(MultiplicationProperty, value);
            }
        }


        private void Event_LanguageChanged(NoArgs argument)
        {
            // These two labels are literal text, so only the DPI level label changes with the
            // language.
            w_currentLabel.Text = "Current";
            w_multipliedLabel.Text = "Multiplied";
            w_dpiModeLabel.Text = Localize.DpiLevel.ToUpper();
        }

        /// <summary>
        /// The default is cast to ushort because WPF requires the metadata default to match the
        /// registered type exactly. A plain int 1 would make registration throw.
        /// </summary>
        public static readonly DependencyProperty MultiplicationProperty = DependencyProperty.Register(
            "Multiplication", typeof (ushort), typeof (MultiplicationView), new FrameworkPropertyMetadata( (ushort)1 ));

        /// <summary>
        /// The defaults for the four levels are 800, 1600, 3200 and 8200, each given for both axes
        /// with true as the third argument. Each default is a single object shared by every view
        /// that doesn't set its own value.
        /// </summary>
        public static readonly DependencyProperty ModeOneDpiValueProperty = DependencyProperty.Register(
            "ModeOneDpiValue", typeof (ObservableDpiValue), typeof (MultiplicationView),
            new FrameworkPropertyMetadata(new ObservableDpiValue(800, 800, true)));

        public static readonly DependencyProperty ModeTwoValueProperty = DependencyProperty.Register(
            "ModeTwoValue", typeof(ObservableDpiValue), typeof(MultiplicationView), new FrameworkPropertyMetadata(new ObservableDpiValue(1600, 1600, true)));

        public static readonly DependencyProperty ModeThreeValueProperty = DependencyProperty.Register(
            "ModeThreeValue", typeof(ObservableDpiValue), typeof(MultiplicationView), new FrameworkPropertyMetadata(new ObservableDpiValue(3200, 3200, true)));

        public static readonly DependencyProperty ModeFourValueProperty = DependencyProperty.Register(
            "ModeFourValue", typeof(ObservableDpiValue), typeof(MultiplicationView), new FrameworkPropertyMetadata(new ObservableDpiValue(8200, 8200, true)));      
    }
}
