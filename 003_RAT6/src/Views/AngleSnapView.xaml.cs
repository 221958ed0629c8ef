/*
 * Shows the angle snap setting with its on/off labels, description and undo button text taken from
 * the current language's strings, and re-applies those strings whenever the profile events report
 * a language change.
 */
using System.Windows.Controls;
using Pr0fileEditorForms;
using Zalvazo.CustomArgs;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for AngleSnapView.xaml
    /// </summary>
    public partial class AngleSnapView : UserControl
    {
        public AngleSnapView()
        {
            InitializeComponent();
            // The handler is registered before the first ApplyLocalization, so a language change
            // after construction updates the text without any extra call.
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            ApplyLocalization();
        }

        private void ApplyLocalization()
        {
            w_angleSnap.OnLabel = Localize.On.ToUpper();
            w_angleSnap.OffLabel = Localize.Off.ToUpper();
            w_container.SettingDescription = Localize.AngleSnapDescription;
            w_container.ResetToFactoryDefaultsContent = Localize.Undo.ToUpper();
        }

        private void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }
    }
}
