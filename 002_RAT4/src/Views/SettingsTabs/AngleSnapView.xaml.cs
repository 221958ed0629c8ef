/*
 * Angle snap settings page whose labels and container texts follow the current language. It
 * registers for language changes when constructed and fills the texts when its template is
 * applied.
 */
using System.Windows.Controls;
using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.CustomArgs;

namespace RAT4.Views.SettingsTabs
{
	/// <summary>
	/// Interaction logic for AngleSnapView.xaml
	/// </summary>
	public partial class AngleSnapView : UserControl
	{
		#region Public Methods

		public AngleSnapView()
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
		/// <summary>
		/// The On/Off and button texts are upper-cased, while the description keeps its localized
		/// case.
		/// </summary>
		private void Event_LanguageChanged(NoArgs argument)
		{
			w_angleSnap.OffLabel = Localize.Off.ToUpper();
			w_settingsContainer.ApplyContent = Localize.Apply.ToUpper();
			w_settingsContainer.SettingDescription = Localize.AngleSnapDescription;
			w_angleSnap.OnLabel = Localize.On.ToUpper();
			w_settingsContainer.ResetContent = Localize.Undo.ToUpper();
		}
		#endregion
	}
}
