using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using RAT6.Pages.Programming;
using RAT6.ViewModels;
using RAT6.Views;
using Zalvazo.Branding.Mainstream;
using Zalvazo.CustomArgs;
using Zalvazo.Interfaces;
using Zalvazo.RATPro;
using EventsInstance = Zalvazo.ProfileEvents.EventsInstance;

namespace RAT6
{
    /// <summary>
    /// Device plug-in that builds the mouse's application view: programming, settings, lighting,
    /// support and factory pages, plus the hardware service they share.
    /// </summary>
    public class Controller : IProfileDevice
    {
        /// <summary>
        /// Shows an error to the user; the profile settings report load and save errors here.
        /// </summary>
        public static void MessageBox(string title, string message)
        {
            var messageBox = new Zalvazo.Branding.Mainstream.MessageBox();
            messageBox.Title = title;
            messageBox.Text = message;
            messageBox.OkVisibility = Visibility.Visible;
            messageBox.CancelVisibility = Visibility.Collapsed;
            messageBox.ShowDialog();
        }

        public ReadOnlyCollection<IProfileView> Views()
        {
            return null;
        }

        public ReadOnlyCollection<IProfileView> Views(string skinId)
        {
            return null;
        }

        public IApplicationView ApplicationView(string skinId)
        {
            // One hardware service is shared by the profile and the common settings.
            m_hardwareService = new ProfiledDeviceHardwareService();

            m_mainstream = new Mainstream();
            m_mainstream.ViewInitialized += Event_ViewInitialized;
            m_mainstream.ViewUninitialized += Event_ViewUninitialized;

            m_programmingTab = m_mainstream.AddPage((int)Mainstream.Page.ProgrammingIndex);
            m_programming = new Programming();
            m_programming.DeviceProgrammingSection = new Page1();
            m_programmingTab.Content = m_programming;

            m_settingsTab = m_mainstream.AddPage((int)Mainstream.Page.SettingsIndex);
            m_settingsVm = new SettingsViewModel(new ProfileSettingsViewModel(m_hardwareService), new CommonSettingsViewModel(m_hardwareService));
            var settingsPage = new StackPanel();
            settingsPage.Children.Add(new ProfileSettingsView { DataContext = m_settingsVm.ProfileSettingsViewModel });
            settingsPage.Children.Add(new CommonSettingsView { DataContext = m_settingsVm.CommonSettingsViewModel });
            m_settingsTab.Content = settingsPage;

            m_supportTab = m_mainstream.AddPage((int)Mainstream.Page.SupportIndex);
            m_supportTab.Content = new SupportView { DataContext = new SupportViewModel() };

            m_lightingTab = m_mainstream.AddPage((int)Mainstream.Page.LightingIndex);
            m_lightingTab.Content = new KameleonView { DataContext = new KameleonViewModel() };

            m_factoryTab = m_mainstream.AddPage((int)Mainstream.Page.FactoryIndex);
            m_factoryTab.Content = new FactoryUpdate();

            ApplyLocalizationStrings();

            return m_mainstream;
        }

        #region Private Members

        private void ApplyLocalizationStrings()
        {
            m_programmingTab.Header = Localize.Programming.ToUpper();
            m_settingsTab.Header = Localize.Settings.ToUpper();
            m_supportTab.Header = Localize.Support.ToUpper();
            m_lightingTab.Header = Localize.LedColour.ToUpper();
            m_factoryTab.Header = "FACTORY";
        }

        private void Event_ViewInitialized(object sender, System.EventArgs e)
        {
            EventsInstance.Events.LanguageChanged.Register(Event_LanguageChanged);
            Rat6Interface.Instance.Initialize();
            // The lift height needs its settings reference before the first device change reaches it.
            m_settingsVm.CommonSettingsViewModel.Initialize();
            m_hardwareService.Initialize();
            m_programming.Initialize();
        }

        private void Event_ViewUninitialized(object sender, System.EventArgs e)
        {
            EventsInstance.Events.LanguageChanged.Unregister(Event_LanguageChanged);
            Rat6Interface.Instance.Uninitialize();
            m_settingsVm.CommonSettingsViewModel.Uninitialize();
            m_hardwareService.Uninitialize();
            m_programming.Uninitialize();
        }

        private void Event_LanguageChanged(NoArgs args)
        {
            ApplyLocalizationStrings();
        }

        #endregion

        #region Private Fields
        private TabItem m_programmingTab;
        private TabItem m_settingsTab;
        private TabItem m_supportTab;
        private TabItem m_lightingTab;
        private TabItem m_factoryTab;
        private Mainstream m_mainstream;
        private Programming m_programming;
        private SettingsViewModel m_settingsVm;
        private ProfiledDeviceHardwareService m_hardwareService;
        #endregion
    }
}
