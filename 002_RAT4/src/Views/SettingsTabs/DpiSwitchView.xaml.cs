/*
 * DPI switch settings page that localizes its texts on a language change and when its template is
 * applied. It also keeps the check box caption reading ON or OFF to match the box's state.
 */
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.CustomArgs;

namespace RAT4.Views.SettingsTabs
{
	/// <summary>
	/// Interaction logic for DpiSwitchView.xaml
	/// </summary>
	public partial class DpiSwitchView : UserControl
	{
		#region Public Methods
		public DpiSwitchView()
		{
			InitializeComponent();
			Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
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
			w_settingsContainer.SettingDescription = Localize.DpiButtonsDescription;
			w_settingsContainer.ApplyContent = Localize.Apply.ToUpper();
			w_dpiSwitchLabel.Text = Localize.DpiSwitch.ToUpper();
			w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
			UpdateCheckboxText();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Reads IsChecked.Value, so the box must never be in the null (indeterminate) state, which
		/// would throw.
		/// </summary>
		private void UpdateCheckboxText()
		{
			if (w_switchCheckBox.IsChecked.Value)
			{
				w_switchCheckBox.Content = Localize.On.ToUpper();
			}
			else
			{
				w_switchCheckBox.Content = Localize.Off.ToUpper();
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Keeps the caption in step with the box each time this handler runs.
		/// </summary>
		private void Event_CheckBoxIsCheckedChanged(object sender, RoutedEventArgs e)
		{
			UpdateCheckboxText();
		}

		#endregion
	}
}
