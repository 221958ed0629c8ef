/*
 * Settings page for the DPI multiplier. Like the other settings pages it refreshes its texts on a
 * language change, and it also fills them once in the constructor and again when its template is
 * applied.
 */
using System;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.CustomArgs;
using Zalvazo.WPF_ControlLib;

namespace RAT4.Views.SettingsTabs
{
	/// <summary>
	/// Interaction logic for DpiMultiplyView.xaml
	/// </summary>
	public partial class DpiMultiplyView : UserControl
	{
		#region Public Methods

		public DpiMultiplyView()
		{
			InitializeComponent();
			this.Name = "DpiMultiplier";
			Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);

			Event_LanguageChanged(null);
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			Event_LanguageChanged(null);
		}
		#endregion

		#region Event Handlers
		private void Event_LanguageChanged(NoArgs argument)
		{
			w_settingsContainer.SettingDescription = Localize.DpiMultiplierDescription;
			w_settingsContainer.ApplyContent = Localize.Apply.ToUpper();
			// This is a fixed string, so the label reads the same in every language.
			w_multiplierLabel.Text = "Multiplier";

			w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
		}
		#endregion
	}
}
