using RAT4.Services;
using Zalvazo.Branding.Mainstream.Services.UrlLauncher;
using Zalvazo.Branding.Mainstream.ViewModels;

namespace RAT4.ViewModels
{
    /// <summary>
    /// provides the support page uris
    /// </summary>
    public sealed class SupportViewModel : SupportViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SupportViewModel" /> class.
        /// </summary>
        public SupportViewModel()
            : this(new SaitekUrlLauncher())
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportViewModel"/> class.
        /// </summary>
        /// <param name="launcher">the launcher to use</param>
        public SupportViewModel(IUrlLauncher launcher): base(launcher)
        {
        }

        /// <summary>
        /// Gets the programming manual uri.
        /// </summary>
        /// <value>The programmers manual URI.</value>
        public string ProgManualUri
        {
            // Each getter reads SupportPageCreator on every access and returns its string form.
            // Nothing is cached here, so bindings always see the current value.
            get { return SupportPageCreator.ProgrammingManualSupportUrl.ToString(); }
        }

        /// <summary>
        /// Gets the qsg URI.
        /// </summary>
        /// <value>The QSG URI.</value>
        public string QsgUri
        {
            // Same pattern as ProgManualUri. Renaming these properties breaks any XAML bindings
            // that refer to them by name.
            get { return SupportPageCreator.QsgSupportUrl.ToString(); }
        }

        /// <summary>
        /// Gets the software URI.
        /// </summary>
        /// <value>The software URI.</value>
        public string SoftwareUri
        {
            get { return SupportPageCreator.SoftwareSupportUrl.ToString(); }
        }

        /// <summary>
        /// Gets the profiles URI.
        /// </summary>
        /// <value>The profiles URI.</value>
        public string ProfilesUri
        {
            get { return SupportPageCreator.ProfilesSupportUrl.ToString(); }
        }

        /// <summary>
        /// Gets the knowledgebase URI.
        /// </summary>
        /// <value>The knowledgebase URI.</value>
        public string KnowledgebaseUri
        {
            get { return SupportPageCreator.KnowledgebaseSupportUrl.ToString(); }
        }

        /// <summary>
        /// Gets the ticket URI.
        /// </summary>
        /// <value>The ticket URI.</value>
        public string TicketUri
        {
            // A null value from SupportPageCreator would make ToString throw inside the getter.
            get { return SupportPageCreator.TicketSupportUrl.ToString(); }
        }

        /// <summary>
        /// Gets the contact URI.
        /// </summary>
        /// <value>The contact URI.</value>
        public string ContactUri
        {
            get { return SupportPageCreator.ContactSupportUrl.ToString(); }
        }
    }
}
