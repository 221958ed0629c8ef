/*
 * Supplies support page addresses, each built by appending a fixed path segment to the
 * SupportBaseUrl resource, and passes either a default URL launcher or a caller-supplied one to
 * the base view model.
 */
using Zalvazo.Branding.Mainstream.Services.UrlLauncher;
using Zalvazo.Branding.Mainstream.ViewModels;
using RAT6.Properties;

namespace RAT6.ViewModels
{
    public class SupportViewModel : SupportViewModelBase
    {
        public SupportViewModel()
            : base(new SaitekUrlLauncher())
        {
        }

        public SupportViewModel(IUrlLauncher launcher)
            : base(launcher)
        {
        }
        
        public string ProgManualUri
        {
            // Segments are appended with no separator, so the base address has to end with any
            // separator it needs.
            get { return Resources.SupportBaseUrl + "progmanual"; }
        }

        public string QsgSupportUri
        {
            get { return Resources.SupportBaseUrl + "qsg"; }
        }

        public string SoftwareSupportUri
        {
            get { return Resources.SupportBaseUrl + "software"; }
        }

        public string ProfilesSupportUri
        {
            get { return Resources.SupportBaseUrl + "profiles"; }
        }

        public string KnowledgebaseSupportUri
        {
            get { return Resources.SupportBaseUrl + "knowledgebase"; }
        }

        public string TicketSupportUri
        {
            get { return Resources.SupportBaseUrl + "ticket"; }
        }

        public string ContactSupportUri
        {
            get { return Resources.SupportBaseUrl + "contact"; }
        }
    }
}
