/*
 * Support page whose link captions follow the current language.
 */
using System.Windows.Controls;
using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.CustomArgs;

namespace RAT4.Views
{
	public partial class SupportView : UserControl
	{
		public SupportView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Registers for language changes here rather than in the constructor, then fills the
		/// captions at once so they show before any language change happens.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_Localization);
			Event_Localization(null);
		}

		private void Event_Localization(NoArgs argument)
		{
			w_manualLabel.Content = Localize.ReadProgrammingManual;
			w_qsgLabel.Content = Localize.QuickStartGuide;
			w_driversAndSoftware.Content = Localize.DownloadDriversAndSoftware;
			w_profiles.Content = Localize.DownloadProfiles;
			w_knowledgebase.Content = Localize.Knowledgebase;
			w_ticket.Content = Localize.SubmitATicket;
			w_contact.Content = Localize.ContactUs;
		}
	}
}
