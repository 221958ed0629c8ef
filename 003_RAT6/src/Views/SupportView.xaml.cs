using System.Windows.Controls;
using Pr0fileEditorForms;
using Zalvazo.CustomArgs;

namespace RAT6.Views
{
    /// <summary>
    /// The support links; each button opens its SupportViewModel address.
    /// </summary>
    public partial class SupportView : UserControl
    {
        public SupportView()
        {
            InitializeComponent();
            Zalvazo.ProfileEvents.EventsInstance.Events.LanguageChanged.Register(Event_Localization);
            Event_Localization(null);
        }

        private void Event_Localization(NoArgs argument)
        {
            w_manual.Content = Localize.ReadProgrammingManual;
            w_qsg.Content = Localize.QuickStartGuide;
            w_driversAndSoftware.Content = Localize.DownloadDriversAndSoftware;
            w_profiles.Content = Localize.DownloadProfiles;
            w_knowledgebase.Content = Localize.Knowledgebase;
            w_ticket.Content = Localize.SubmitATicket;
            w_contact.Content = Localize.ContactUs;
        }
    }
}
