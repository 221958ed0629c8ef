using System.Windows;
using System.Windows.Controls;

using Pr0fileEditorForms;

using Zalvazo.CustomArgs;
using Zalvazo.Interfaces;
using Zalvazo.ProfileEvents;

namespace RAT4.Views.SettingsTabs
{
    /// <summary>
    /// this is the view for adjusting Rotax
    /// </summary>
    public partial class RotaxView : UserControl
    {
        

        /// <summary>
        /// Initializes a new instance of the <see cref="RotaxView"/> class.
        /// </summary>
        public RotaxView()
        {
            InitializeComponent();
            // Only registers the handler. The first fill happens in OnApplyTemplate.
            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
        }

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Populates the description and button captions once the template is applied.
            Event_LanguageChanged(null);
        }

        /// <summary>
        /// invoked when the language is changed by the user
        /// to repopulate the text on the screen
        /// </summary>
        /// <param name="argument">unused calback info</param>
        private void Event_LanguageChanged(NoArgs argument)
        {
            w_settingsContainer.SettingDescription = Localize.Rotax_Description;
            w_settingsContainer.ApplyContent = Localize.Apply.ToUpper();
            w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
        }
    }
}
