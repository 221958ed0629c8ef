/*
 * Fills the text of a DPI-multiplier settings panel from localized strings, at construction and
 * after each language change, with the language handler only delegating so both paths set the same
 * three values.
 */
using System;
using System.Windows.Controls;
using Zalvazo.RATPro;
using Pr0fileEditorForms;
using Zalvazo.ProfileEvents;
using Zalvazo.Interfaces;
using Zalvazo.CustomArgs;

namespace RAT6.Views
{
    /// <summary>
    /// Interaction logic for DpiMultiplyView.xaml
    /// </summary>
    public partial class DpiMultiplyView : UserControl
    {
        public DpiMultiplyView()
        {
            InitializeComponent();

            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            ApplyLocalization();
        }

        void ApplyLocalization()
        {
            w_settingsContainer.SettingDescription = Localize.DpiMultiplierDescription;
            // Only the reset caption is upper-cased; the description and label keep their
            // localized casing.
            w_settingsContainer.ResetToFactoryDefaultsContent = Localize.Undo.ToUpper();
            w_multiplierLabel.Text = Localize.DpiMultiplier;
        }

        void Event_LanguageChanged(NoArgs argument)
        {
            ApplyLocalization();
        }
    }
}
